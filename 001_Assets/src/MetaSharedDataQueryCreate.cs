/*
 * A query asking to create a new record from a data string and an array of custom fields; both are
 * stored as passed and only exposed through getters.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class MetaSharedDataQueryCreate : MetaSharedDataQuery
{
	private String _dataToCreate;
	private UnityScript.Lang.Array _customFields;
	public MetaSharedDataQueryCreate(String data, UnityScript.Lang.Array customFields, int timeOut, Callback success, Callback error, String debugName) : base(timeOut, success, error, debugName)
	{
		_dataToCreate = data;
		_customFields = customFields;
	}
	
	public virtual String dataToCreate
	{
		get { return _dataToCreate; }
	}
	public virtual UnityScript.Lang.Array customFields
	{
		get { return _customFields; }
	}
}
