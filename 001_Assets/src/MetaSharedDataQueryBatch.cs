using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class MetaSharedDataQueryBatch : MetaSharedDataQuery
{
	/*
	 * Constant defining that the error callback will be called only if all of the queries in the batch have failed
	 * 
	 */
	[System.NonSerialized]
	public static int TYPE_CALL_ERROR_IF_ALL_FAIL = 1;
	
	/*
	 * Constant defining that it will call error callback when 1 or more queries in the batch have failed
	 * 
	 */
	[System.NonSerialized]
	public static int TYPE_CALL_ERROR_IF_ONE_FAIL;
	
	
	/// <summary>
	/// The constructor argument replaces this value. When any query has failed, a type other than
	/// the two constants triggers neither callback.
	/// </summary>
	private int _type = -1;
	/*
	 * Contain the batched queries. Use it to verify each query if needed.
	 * 
	 */
	private UnityScript.Lang.Array _queries;
	
	/*
	 * 
	 * @param queries
	 * The queries to be batched together
	 * 
	 * @param type
	 * Determines which callback to call (either error or success), look at constants above to see possible types
	 * 
	 * @param success
	 * success callback called upon resolution
	 * 
	 * @param error
	 * error callback called upon rejection
	 * 
	 * @param debugName
	 * The name of the batch to be used when debugging
	 * 
	 */
	public MetaSharedDataQueryBatch(UnityScript.Lang.Array queries, int type, int timeOut, Callback success, Callback error, String debugName) : base(timeOut, success, error, debugName)
	{
		_queries = queries;
		_type = type;
	}
	
	/// <summary>
	/// This must be called for the batch to resolve, and the batch itself must be pending when the
	/// last query finishes. Queries that finished before this call do not call back, and each extra
	/// call registers another pair of callbacks.
	/// </summary>
	public virtual void WatchQueries()
	{
		for(int i = 0; i < queries.length; i++)
		{
			MetaSharedDataQuery query = (MetaSharedDataQuery)queries[i];
			query.AddSuccessCallback(new Callback(onQueryFinished, this, null));
			query.AddErrorCallback(new Callback(onQueryFinished, this, null));
		}
	}
	
	public virtual int numSuccess
	{
		get
		{
			int numSucceed = 0;
			for(int i = 0; i < queries.length; i++)
			{
				MetaSharedDataQuery query = (MetaSharedDataQuery)queries[i];
				if(query.isSuccess)
					numSucceed++;
			}
			
			return numSucceed;
		}
	}
	
	public virtual int numError
	{
		get
		{
			int numError = 0;
			for(int i = 0; i < queries.length; i++)
			{
				MetaSharedDataQuery query = (MetaSharedDataQuery)queries[i];
				if(query.isError)
					numError++;
			}
			
			return numError;
		}
	}
	
	public virtual int numQueries
	{
		get { return _queries.length; }
	}
	
	/// <summary>
	/// Runs on every child completion but acts only once all children are in success or error.
	/// Example: with three queries and one failed, ONE_FAIL gives error and ALL_FAIL gives success.
	/// </summary>
	private void onQueryFinished()
	{
		if(isAllFinished)
		{
			if(numError > 0)
			{
				if(_type == TYPE_CALL_ERROR_IF_ONE_FAIL)
					TriggerError("One or more queries failed : " + toString());
				
				else if(_type == TYPE_CALL_ERROR_IF_ALL_FAIL)
				{
					if(numError == numQueries)
						TriggerError("All queries failed : " + toString());
					else
						TriggerSuccess(null);
				}
			}
			else
			{
				TriggerSuccess(null);
			}
		}
	}
	
	/// <summary>
	/// Recounts all children on every read. An empty batch counts as finished, but with no children
	/// nothing ever calls onQueryFinished.
	/// </summary>
	public virtual bool isAllFinished
	{
		get { return numError + numSuccess == _queries.length; }
	}
	
	public virtual UnityScript.Lang.Array queries
	{
		get { return _queries; }
	}
	
	/// <summary>
	/// Overrides the base text, so batch error messages list each child as FAILED or SUCCEED.
	/// Children still idle or pending add only a line break.
	/// </summary>
	public override String toString()
	{
		String s = "\n";
		
		for(int i = 0; i < _queries.length; i++)
		{
			MetaSharedDataQuery query = (MetaSharedDataQuery)queries[i];
			if(query.isError)
				s += "FAILED : " + query.toString();
			if(query.isSuccess)
				s += "SUCCEED : " + query.toString();
				
			s += "\n";
		}
		
		return s;
	}
}
