/*
 * Sorting and paging options for search queries: a new instance is ascending with limit 20, and
 * offset is 0 because nothing assigns it.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class MetaSharedDataQuerySort
{
    
    
    /// <summary>
    /// Shared by every search query built with a null sort; change a fresh instance instead, so
    /// other queries are not affected.
    /// </summary>
    [System.NonSerialized]
    public static MetaSharedDataQuerySort DEFAULT_SORT = new MetaSharedDataQuerySort();
    
    
    private bool _ascending;
    
    
    private int _limit;
    
    
    private int _offset;
    
    
    public MetaSharedDataQuerySort()
    {
        _ascending = true;
        _limit = 20;
    }
    
    public virtual bool ascending
    {
        get { return _ascending; }
        set { _ascending = value; }
    }
    
    public virtual int limit
    {
        get { return _limit; }
        set { _limit = value; }
    }
    
    public virtual int offset
    {
        get { return _offset; }
        set { _offset = value; }
    }
}
