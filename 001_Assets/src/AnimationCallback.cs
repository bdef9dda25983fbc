/*
 * Callback that also carries a frame number and a repeat flag, both fixed at construction.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class AnimationCallback : Callback
{
	private int _frame;
	
	private bool _repeat;

	/// <summary>
	/// Without a repeat argument, repeat is false.
	/// </summary>
	public AnimationCallback(int frame, Boo.Lang.ICallable fct, object scope, UnityScript.Lang.Array @params) : base(fct, scope, @params)
	{
		_frame = frame;
		_repeat = false;
	}

	public AnimationCallback(int frame, Boo.Lang.ICallable fct, object scope, UnityScript.Lang.Array @params, bool repeat) : base(fct, scope, @params)
	{
		_frame = frame;
		_repeat = repeat;
	}

	public virtual int frame
	{
	    get
	    {
	        return _frame;
	    }
	}
	
	public virtual bool repeat
	{
	    get
	    {
	        return _repeat;
	    }
	}
}
