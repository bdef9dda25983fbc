/*
 * A query carrying the MetaSharedData record to flag; FlagData on the data-sharing backend returns
 * this type, and it adds nothing to the base query.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class MetaSharedDataQueryFlag : MetaSharedDataQuery
{
    
    
    private MetaSharedData _metaData;
    
    
    public MetaSharedDataQueryFlag(MetaSharedData data, int timeOut, Callback success, Callback error, String debugName) : base(timeOut, success, error, debugName)
    {
        _metaData = data;
    }
    
    public virtual MetaSharedData metaData
    {
        get { return _metaData; }
    }
}
