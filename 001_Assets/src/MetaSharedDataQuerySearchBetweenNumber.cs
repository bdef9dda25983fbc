/*
 * A search query bounded by a minimum and a maximum number custom field, with a sort that controls
 * order, limit and offset.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class MetaSharedDataQuerySearchBetweenNumber : MetaSharedDataQuery
{
    
    
    private MetaCustomFieldNumber _metaCustomFieldMin;
    
    
    private MetaCustomFieldNumber _metaCustomFieldMax;
    
    
    private MetaSharedDataQuerySort _sort;
    
    
    public MetaSharedDataQuerySearchBetweenNumber(MetaCustomFieldNumber min, MetaCustomFieldNumber max, int timeOut, Callback success, Callback error, MetaSharedDataQuerySort sort, String debugName) : base(timeOut, success, error, debugName)
    {
        // A null sort falls back to the shared DEFAULT_SORT instance, so changing limit or offset
        // through one query's sort changes it for every query that fell back to it.
        _sort = Boo.Lang.Runtime.RuntimeServices.EqualityOperator(sort, null) ? MetaSharedDataQuerySort.DEFAULT_SORT : sort;
        _metaCustomFieldMin = min;
        _metaCustomFieldMax = max;
    }
    
    public virtual MetaCustomFieldNumber metaCustomFieldMin
    {
        get { return _metaCustomFieldMin; }
    }
    
    public virtual MetaCustomFieldNumber metaCustomFieldMax
    {
        get { return _metaCustomFieldMax; }
    }
    
    public virtual MetaSharedDataQuerySort sort
    {
        get { return _sort; }
    }
}
