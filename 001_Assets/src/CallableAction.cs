/*
 * Wraps a parameterless or one-argument delegate as a Boo ICallable so it can be handed to code
 * that expects callables, such as event listener lists. Two wrappers compare equal when their
 * delegates do, so a new wrapper built from the same method matches one registered earlier.
 */
using System;

public class CallableAction : Boo.Lang.ICallable
{
	private Action _action;

	public CallableAction(Action action)
	{
		this._action = action;
	}

	public virtual object Call(object[] args)
	{
		this._action();
		return null;
	}

	public override bool Equals(object obj)
	{
		CallableAction other = obj as CallableAction;
		// Delegates are equal when they have the same target object and method, so wrapping
		// this.Foo twice yields equal wrappers.
		return other != null && object.Equals(this._action, other._action);
	}

	public override int GetHashCode()
	{
		return this._action != null ? this._action.GetHashCode() : 0;
	}
}

public class CallableAction<T> : Boo.Lang.ICallable
{
	private Action<T> _action;

	public CallableAction(Action<T> action)
	{
		this._action = action;
	}

	public virtual object Call(object[] args)
	{
		object arg = (args != null && args.Length > 0) ? args[0] : null;
		// A missing first argument, or one that is not a T, becomes default(T).
		this._action(arg is T ? (T)arg : default(T));
		return null;
	}

	public override bool Equals(object obj)
	{
		CallableAction<T> other = obj as CallableAction<T>;
		return other != null && object.Equals(this._action, other._action);
	}

	public override int GetHashCode()
	{
		return this._action != null ? this._action.GetHashCode() : 0;
	}
}
