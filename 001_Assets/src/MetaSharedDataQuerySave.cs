/*
 * A query carrying the MetaSharedData record to save; SaveSharedData on the data-sharing backend
 * returns this type.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class MetaSharedDataQuerySave : MetaSharedDataQuery
{
    
    
    private MetaSharedData _metaData;
    
    
    public MetaSharedDataQuerySave(MetaSharedData metaData, int timeOut, Callback success, Callback error, String debugName) : base(timeOut, success, error, debugName)
    {
        _metaData = metaData;
    }
    
    public virtual MetaSharedData metaData
    {
        get { return _metaData; }
    }
}
