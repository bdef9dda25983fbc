/*
 * A query wrapping an array of queries, plus a stoppedQueueOnError switch that starts false and
 * can be set later; the array is kept by reference, not copied.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class MetaSharedDataQueryQueue : MetaSharedDataQuery
{
    
    
    private UnityScript.Lang.Array _queryQueue;
    
    
    private bool _stoppedQueueOnError;
    
    
    public MetaSharedDataQueryQueue(UnityScript.Lang.Array queryQueue, int timeOut, Callback success, Callback error, String debugName) : base(timeOut, success, error, debugName)
    {
        _queryQueue = queryQueue;
    }
    
    public virtual UnityScript.Lang.Array queryQueue
    {
        get { return _queryQueue; }
    }
    
    public virtual bool stoppedQueueOnError
    {
        get { return _stoppedQueueOnError; }
        set { _stoppedQueueOnError = value; }
    }
}
