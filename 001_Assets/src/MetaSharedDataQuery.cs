/*
 * Tracks one asynchronous shared-data request through a small state machine and fires callbacks
 * when it resolves. A query starts idle, becomes pending through TriggerPending, and leaves
 * pending through TriggerSuccess or TriggerError, each of which runs the main callback and then
 * every added callback in the order they were added. Both triggers return early unless the query
 * is pending, so a query resolves at most once per pending period and an idle query ignores them.
 * Subclasses only add request parameters.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class MetaSharedDataQuery
{
    
    
    /// <summary>
    /// State codes; STATE_IDLE has no initializer and is therefore 0.
    /// </summary>
    [System.NonSerialized]
    public static int STATE_NULL = -1;
    
    
    [System.NonSerialized]
    public static int STATE_IDLE;
    
    
    [System.NonSerialized]
    public static int STATE_PENDING = 1;
    
    
    [System.NonSerialized]
    public static int STATE_SUCCEED = 2;
    
    
    [System.NonSerialized]
    public static int STATE_ERROR = 3;
    
    
    private Callback _success;
    
    
    private Callback _errorCallback;
    
    
    private UnityScript.Lang.Array _additionnalSuccess;
    
    
    private UnityScript.Lang.Array _additionnalError;
    
    
    private String _debugName;
    
    
    private int _state;
    
    
    private String _errorMsg;
    
    
    private UnityScript.Lang.Array _resultData;
    
    
    private int _timeOut;
    
    
    public MetaSharedDataQuery(int timeOut, Callback success, Callback error, String debugName)
    {
        _additionnalSuccess = new UnityScript.Lang.Array();
        _additionnalError = new UnityScript.Lang.Array();
        _state = STATE_NULL;
        _success = success;
        _errorCallback = error;
        _debugName = debugName;
        _state = STATE_IDLE;
        _timeOut = timeOut;
    }
    
    /// <summary>
    /// A second call while pending changes nothing, but a call on a succeeded or failed query moves
    /// it back to pending, so it can resolve again.
    /// </summary>
    public virtual void TriggerPending()
    {
        if(_state == STATE_PENDING)
        {
            return;
        }
        _state = STATE_PENDING;
    }
    
    /// <summary>
    /// Sets the error state directly, with no pending check and without calling any callback.
    /// </summary>
    public virtual void SetError(String errorMsg)
    {
        _state = STATE_ERROR;
        _errorMsg = errorMsg;
    }
    
    /// <summary>
    /// The result is stored before the callbacks run, so a callback can read resultData. Example: a
    /// pending query with a success callback and two added ones runs three callbacks, the main one
    /// first.
    /// </summary>
    public virtual void TriggerSuccess(UnityScript.Lang.Array data)
    {
        if(!isPending)
        {
            return;
        }
        _state = STATE_SUCCEED;
        _resultData = data;
        if(_success != null)
        {
            _success.DoCallback();
        }
        for(int i = 0; i < _additionnalSuccess.length; i++)
        {
            Callback callBack = (Callback)_additionnalSuccess[i];
            callBack.DoCallback();
        }
    }
    
    /// <summary>
    /// Cancel goes through this path, so cancelling a query that is not pending does nothing.
    /// </summary>
    public virtual void TriggerError(String error)
    {
        if(!isPending)
        {
            return;
        }
        SetError(error);
        _state = STATE_ERROR;
        if(!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(_errorCallback, null))
        {
            _errorCallback.DoCallback();
        }
        for(int i = 0; i < _additionnalError.length; i++)
        {
            Callback callBack = (Callback)_additionnalError[i];
            callBack.DoCallback();
        }
    }
    
    public virtual void Cancel()
    {
        TriggerError("Query Canceled");
    }
    
    /// <summary>
    /// Null callbacks are ignored here and in AddErrorCallback, so the trigger loops never meet a
    /// null entry added through these methods.
    /// </summary>
    public virtual void AddSuccessCallback(Callback c)
    {
        if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(c, null))
        {
            return;
        }
        _additionnalSuccess.push(c);
    }
    
    public virtual void AddErrorCallback(Callback c)
    {
        if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(c, null))
        {
            return;
        }
        _additionnalError.push(c);
    }
    
    public virtual String errorMsg
    {
        get { return _errorMsg; }
    }
    
    public virtual Callback success
    {
        get { return _success; }
        set { _success = value; }
    }
    
    public virtual Callback error
    {
        get { return _errorCallback; }
        set { _errorCallback = value; }
    }
    
    public virtual String debugName
    {
        get { return _debugName; }
        set { _debugName = value; }
    }
    
    public virtual UnityScript.Lang.Array resultData
    {
        get { return _resultData; }
    }
    
    public virtual UnityScript.Lang.Array additionnalSuccess
    {
        get { return _additionnalSuccess; }
    }
    
    public virtual bool isPending
    {
        get { return _state == STATE_PENDING; }
    }
    
    public virtual bool isSuccess
    {
        get { return _state == STATE_SUCCEED; }
    }
    
    public virtual bool isError
    {
        get { return _state == STATE_ERROR; }
    }
    
    public virtual bool isIdle
    {
        get { return _state == STATE_IDLE; }
    }
    
    /// <summary>
    /// Joins the class name from FlashUtils with debugName; MetaSharedDataQueryBatch overrides it
    /// to list each query's outcome.
    /// </summary>
    public virtual String toString()
    {
        return FlashUtils.myGetQualifiedClassName(this) + " : " + _debugName;
    }
    
    public virtual int timeOut
    {
        get { return _timeOut; }
        set { _timeOut = value; }
    }
}
