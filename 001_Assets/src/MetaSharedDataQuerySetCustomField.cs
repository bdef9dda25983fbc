/*
 * A query carrying one record and an array of custom fields to set on it; the array is stored as
 * passed, so later changes to it show through customFields.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class MetaSharedDataQuerySetCustomField : MetaSharedDataQuery
{
    
    
    private MetaSharedData _metaSharedData;
    
    
    private UnityScript.Lang.Array _customFields;
    
    
    public MetaSharedDataQuerySetCustomField(MetaSharedData metaSharedData, UnityScript.Lang.Array customFields, int timeOut, Callback success, Callback error, String debugName) : base(timeOut, success, error, debugName)
    {
        _metaSharedData = metaSharedData;
        _customFields = customFields;
    }
    
    public virtual MetaSharedData metaSharedData
    {
        get { return _metaSharedData; }
    }
    
    public virtual UnityScript.Lang.Array customFields
    {
        get { return _customFields; }
    }
}
