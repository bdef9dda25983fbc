/*
 * Hooks the game into the debug tree. Init registers a callback that names a child node and a
 * "nocol" debug command whose handler does nothing.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class SK_Debug
{
	public SK_Debug()
	{
	}
	public static void Init(Game context)
	{
		GameTree.AddChildWithCallBack(new TraceDebugCallable(), typeof(SK_Debug), context);
		GameTree.AddDebugCallback(new DebugCallback("nocol", new NoColCallable(), typeof(SK_Debug), new UnityScript.Lang.Array(new Game[]{context})));
	}
	private static void NoCol(string s, Game context)
	{
	}
	private static void TraceDebug(Game context, DebugTree child)
	{
		child.name = "Debug ";
	}
	private class TraceDebugCallable : Boo.Lang.ICallable
	{
		public object Call(object[] args)
		{
			// The arguments arrive untyped and are cast by position, Game first and then
			// DebugTree; a caller passing them in another order causes an InvalidCastException.
			TraceDebug((Game)args[0], (DebugTree)args[1]);
			return null;
		}
	}
	private class NoColCallable : Boo.Lang.ICallable
	{
		public object Call(object[] args)
		{
			NoCol((string)args[0], (Game)args[1]);
			return null;
		}
	}
}
