/*
 * A Callback that also carries a message string. The message is fixed at construction and exposed
 * read-only through msg.
 */
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class DebugCallback : Callback{
	
	private string _msg;

	public DebugCallback(string msg, ICallable fct, object scope, UnityScript.Lang.Array @params):base(fct, scope, @params){
		_msg = msg;
	}
	public virtual void DoCallbackWithMsg(string msg){
	}
	public virtual string msg{
		get{
			return _msg;
		}
	}
		
}
