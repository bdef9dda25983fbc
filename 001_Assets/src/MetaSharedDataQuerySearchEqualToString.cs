/*
 * A search query for records whose custom field equals the given string field, with an optional
 * sort.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class MetaSharedDataQuerySearchEqualToString : MetaSharedDataQuery
{
    
    
    private MetaCustomFieldString _metaCustomField;
    
    
    private MetaSharedDataQuerySort _sort;
    
    
    public MetaSharedDataQuerySearchEqualToString(MetaCustomFieldString metaCustomField, int timeOut, Callback success, Callback error, MetaSharedDataQuerySort sort, String debugName) : base(timeOut, success, error, debugName)
    {
        // A null sort means the shared DEFAULT_SORT: ascending, limit 20 and offset 0, unless some
        // code has changed that instance.
        _sort = Boo.Lang.Runtime.RuntimeServices.EqualityOperator(sort, null) ? MetaSharedDataQuerySort.DEFAULT_SORT : sort;
        _metaCustomField = metaCustomField;
    }
    
    public virtual MetaCustomFieldString metaCustomField
    {
        get { return _metaCustomField; }
    }
    
    public virtual MetaSharedDataQuerySort sort
    {
        get { return _sort; }
    }
}
