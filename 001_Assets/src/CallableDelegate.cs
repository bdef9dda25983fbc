/*
 * Adapts a .NET delegate to Boo's ICallable. Equality goes by the wrapped delegate, so two
 * wrappers of the same method on the same target compare equal.
 */
using System;
using Boo.Lang;

[Serializable]
public class CallableDelegate : ICallable
{
	private Delegate _method;

	public CallableDelegate(Delegate method)
	{
		_method = method;
	}

	public virtual object Call(object[] args)
	{
		// Arguments are fitted to the delegate's parameter count: extras are dropped and missing
		// ones stay null. For example, two args given to a one-parameter delegate pass only the
		// first, and null args pass all nulls.
		int count = _method.Method.GetParameters().Length;
		object[] callArgs = new object[count];
		if (args != null)
		{
			System.Array.Copy(args, callArgs, System.Math.Min(count, args.Length));
		}
		return _method.DynamicInvoke(callArgs);
	}

	public override bool Equals(object obj)
	{
		CallableDelegate other = obj as CallableDelegate;
		return other != null && Delegate.Equals(other._method, _method);
	}

	public override int GetHashCode()
	{
		return _method == null ? 0 : _method.GetHashCode();
	}
}
