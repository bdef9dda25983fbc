/*
 * Records everything needed to add and later remove one listener on a MovieClip: target, callable,
 * event type, capture flag and priority. Keeping these together lets RemoveEvent pass the same
 * event, callable and capture flag that AddEvent used. The shorter constructors default to no
 * capture and priority 0.
 */
using System;

[Serializable]
public class MetaScreenBtnEvent
{
	private MovieClip _target;
	private Boo.Lang.ICallable _fct;
	private MetaFlashEvent _event;
	private bool _useCapture;
	private int _priority;

	public MetaScreenBtnEvent(MovieClip target, Boo.Lang.ICallable fct, MetaFlashEvent @event)
	{
		this._target = target;
		this._fct = fct;
		this._event = @event;
		this._useCapture = false;
		this._priority = 0;
	}

	public MetaScreenBtnEvent(MovieClip target, Boo.Lang.ICallable fct, MetaFlashEvent @event, bool useCapture)
	{
		this._target = target;
		this._fct = fct;
		this._event = @event;
		this._useCapture = useCapture;
		this._priority = 0;
	}

	public MetaScreenBtnEvent(MovieClip target, Boo.Lang.ICallable fct, MetaFlashEvent @event, bool useCapture, int priority)
	{
		this._target = target;
		this._fct = fct;
		this._event = @event;
		this._useCapture = useCapture;
		this._priority = priority;
	}

	public virtual void Destroy()
	{
		this.RemoveEvent();
	}

	public virtual void AddEvent()
	{
		// The trailing true is passed to addEventListener as its final flag on each registration.
		this._target.addEventListener(this._event, this._fct, this._useCapture, this._priority, true);
	}

	public virtual void RemoveEvent()
	{
		// Removal matches on event, callable and capture only; priority is not passed.
		this._target.removeEventListener(this._event, this._fct, this._useCapture);
	}

	public virtual MovieClip target
	{
		get
		{
			return this._target;
		}
	}

	public virtual Boo.Lang.ICallable fct
	{
		get
		{
			return this._fct;
		}
	}

	public virtual MetaFlashEvent @event
	{
		get
		{
			return this._event;
		}
	}

	public virtual bool useCapture
	{
		get
		{
			return this._useCapture;
		}
	}

	public virtual int priority
	{
		get
		{
			return this._priority;
		}
	}
}
