/*
 * A query naming the MetaSharedData record to destroy; it holds the record reference and adds
 * nothing to the base state handling.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class MetaSharedDataQueryDestroy : MetaSharedDataQuery
{
	private MetaSharedData _metaDataToDestroy;
	public MetaSharedDataQueryDestroy(MetaSharedData metaSharedData, int timeOut, Callback success, Callback error, String debugName) : base(timeOut, success, error, debugName)
	{
		_metaDataToDestroy = metaSharedData;
	}
	
	public virtual MetaSharedData metaDataToDestroy
	{
		get { return _metaDataToDestroy; }
	}
}
