using System;
using Boo.Lang;

[Serializable]
public class CallableDelegate : ICallable
{
	private Delegate _method;

	public CallableDelegate(Delegate method)
	{
		this._method = method;
	}

	public object Call(object[] args)
	{
		int count = this._method.Method.GetParameters().Length;
		object[] callArgs = new object[count];
		if (args != null)
		{
			System.Array.Copy(args, callArgs, System.Math.Min(count, args.Length));
		}
		return this._method.DynamicInvoke(callArgs);
	}

	public override bool Equals(object obj)
	{
		CallableDelegate other = obj as CallableDelegate;
		return other != null && object.Equals(this._method, other._method);
	}

	public override int GetHashCode()
	{
		return this._method.GetHashCode();
	}
}
