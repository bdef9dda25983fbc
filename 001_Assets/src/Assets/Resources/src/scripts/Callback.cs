/// <summary>
/// Wraps a callable with an optional parameter list so it can be invoked later or as an event
/// listener. The list is converted to an object array when it is set, in the constructor or through
/// params, and DoCallback reuses that array. DoCallbackWithParams converts its own list on each
/// call and leaves the stored one untouched.
/// </summary>
[System.Serializable]
public class Callback
{
	protected Boo.Lang.ICallable _fct;

	protected object _scope;

	protected UnityScript.Lang.Array _params;

	protected object[] _paramsObj;

	public Callback(Boo.Lang.ICallable fct, object scope, UnityScript.Lang.Array @params)
	{
		this._fct = fct;
		this._scope = scope;
		this._params = @params;
		if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(@params, null))
		{
			this._paramsObj = (object[])@params.ToBuiltin(typeof(object));
		}
	}

	/// <summary>
	/// The delegate overload wraps fct in CallableDelegate; scope and params default to null.
	/// </summary>
	public Callback(System.Delegate fct, object scope = null, UnityScript.Lang.Array @params = null) : this(new CallableDelegate(fct), scope, @params) {}

	public virtual  void DoCallback()
	{
		this._fct.Call(this._paramsObj);
	}

	public virtual  void DoCallbackWithParams(UnityScript.Lang.Array @params)
	{
		if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(@params, null))
		{
			this._fct.Call((object[])@params.ToBuiltin(typeof(object)));
		}
		else
		{
			this._fct.Call(null);
		}
	}

	/// <summary>
	/// The event is ignored; this signature lets a Callback serve as an event handler that fires
	/// the stored call.
	/// </summary>
	public virtual  void onEvent(FlashEvent e)
	{
		this.DoCallback();
	}

	public virtual  void Destroy()
	{
		this._fct = null;
		this._scope = null;
		this._params = null;
	}

	public virtual  UnityScript.Lang.Array @params
	{
		get
		{
			return this._params;
		}
		set
		{
			this._params = value;
			this._paramsObj = Boo.Lang.Runtime.RuntimeServices.EqualityOperator(value, null) ? null : (object[])value.ToBuiltin(typeof(object));
		}
	}

	public virtual  Boo.Lang.ICallable fct
	{
		get
		{
			return this._fct;
		}
		set
		{
			this._fct = value;
		}
	}

	public virtual  object scope
	{
		get
		{
			return this._scope;
		}
		set
		{
			this._scope = value;
		}
	}
}
