/*
 * Holds a delay value only; start, stop and both listener methods have empty bodies, so calling
 * them has no effect.
 */
using System;
using UnityEngine;

[Serializable]
public class Timer
{
	private int _delay;
	public Timer(int delay)
	{
		this._delay = delay;
	}
	public virtual void start()
	{
	}
	public virtual void stop()
	{
	}
	public virtual void addEventListener(MetaFlashEvent e, Boo.Lang.ICallable fct)
	{
	}
	public virtual void removeEventListener(MetaFlashEvent e, Boo.Lang.ICallable fct)
	{
	}
}
