/*
 * Counts a wait down by the game speed on each update. When it reaches zero, it runs the wrapped
 * callback and then its own call, whose target is context.RemoveWaitCallback with this object as
 * the argument.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class WaitCallback : Callback, IUpdatable
{
	private float _wait;
	
	private Callback _callback;
	
	private bool _enabled;
	
	private bool _pausable;

	public WaitCallback(Game context, float wait, Callback c, bool pausable) : this(context, wait, c, pausable, new UnityScript.Lang.Array())
	{
	}

	private WaitCallback(Game context, float wait, Callback c, bool pausable, UnityScript.Lang.Array removeParams) : base(new CallableDelegate(new Action<WaitCallback>(context.RemoveWaitCallback)), context, removeParams)
	{
		// This object can't appear in the constructor initializer, so it joins the parameter array
		// here, after the base call.
		removeParams.push(this);
		_enabled = true;
		_wait = wait;
		_callback = c;
		_pausable = pausable;
	}

	public virtual void Update(Game context)
	{
		if ((context.paused && _pausable))
		{
			return;
		}
		// Example: a wait of 30 at speed 0.5 fires on the 60th update. Pausable waits don't count
		// down while the game is paused.
		_wait -= context.speedManager.GetSpeed();
		if (_wait <= 0)
		{
			callback.DoCallback();
			DoCallback();
		}
	}

	public  virtual int wait
	{
		get
		{
			// Truncated toward zero.
			return (int)_wait;
		}
	}
	
	public  virtual Callback callback
	{
		get
		{
			return _callback;
		}
	}

	public virtual void SetEnable(bool b)
	{
		_enabled = b;
	}

	public virtual bool IsEnabled()
	{
		return _enabled;
	}

	public virtual void OnAdd(Game context)
	{
	}

	public virtual void OnRemove(Game context)
	{
	}
}
