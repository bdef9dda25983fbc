/*
 * A query carrying the record to rate and the rating as a float, while RateData on EmptyController
 * takes an int, which converts to float implicitly.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class MetaSharedDataQueryRate : MetaSharedDataQuery
{
    
    
    private MetaSharedData _metaSharedData;
    
    
    private float _rating;
    
    
    public MetaSharedDataQueryRate(MetaSharedData metaSharedData, float rating, int timeOut, Callback success, Callback error, String debugName) : base(timeOut, success, error, debugName)
    {
        _metaSharedData = metaSharedData;
        _rating = rating;
    }
    
    public virtual MetaSharedData metaSharedData
    {
        get { return _metaSharedData; }
    }
    
    public virtual float rating
    {
        get { return _rating; }
    }
}
