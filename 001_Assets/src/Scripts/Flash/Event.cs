/*
 * Emulates flash event constants: each MetaFlashEvent pairs a numeric id with a name, and
 * DisplayObject uses the id to index its per-event callback arrays, sized by NUM_EVENTS. Ids are
 * spread over FlashEvent and its subclasses, so each must stay unique across all of them.
 */
using System;
using UnityEngine;

/* just for errors. */
[Serializable]
public class Error : Exception{
	/// <summary>
	/// Logs the message on construction, whether or not the exception is later thrown.
	/// </summary>
	public Error(string s) : base(s){Debug.LogError(s);}
}
/* States emulation of the std flash event classes */
[Serializable]
public class MetaFlashEvent{
    /// <summary>
    /// An id of -1 makes GetEventCallbackArray return null, so listeners for it are ignored.
    /// </summary>
    public int id;
    public string name;
	public MetaFlashEvent(int pId, string pName) {id = pId;name = pName;}
}
/* just like flash Main Event class */
[Serializable]
public class FlashEvent{
	[NonSerialized] public static MetaFlashEvent SOUND_COMPLETE = new MetaFlashEvent(0, "SOUND_COMPLETE");
	[NonSerialized] public static MetaFlashEvent ENTER_FRAME = new MetaFlashEvent(1, "ENTER_FRAME");
	[NonSerialized] public static MetaFlashEvent DEACTIVATE = new MetaFlashEvent(2, "DEACTIVATE");
	[NonSerialized] public static MetaFlashEvent ADDED_TO_STAGE = new MetaFlashEvent(3, "ADDED_TO_STAGE");
	[NonSerialized] public static MetaFlashEvent REMOVED_FROM_STAGE = new MetaFlashEvent(4, "REMOVED_FROM_STAGE");
	[NonSerialized] public static MetaFlashEvent EXIT_FRAME = new MetaFlashEvent(5, "EXIT_FRAME");
	/// <summary>
	/// Length of each DisplayObject's callback array, so every id used with addEventListener must
	/// be below it.
	/// </summary>
	[NonSerialized] public static int NUM_EVENTS = 15;
	public DisplayObject target;
	public DisplayObject currentTarget;
	
}
[Serializable]
public class FocusEvent : FlashEvent{
    [NonSerialized] public static MetaFlashEvent FOCUS_OUT = new MetaFlashEvent(6, "FOCUS_OUT");
}
[Serializable]
public class KeyboardEvent : FlashEvent{
    [NonSerialized] public static MetaFlashEvent KEY_DOWN = new MetaFlashEvent(7, "KEY_DOWN");
    [NonSerialized] public static MetaFlashEvent KEY_UP = new MetaFlashEvent(8, "KEY_UP");
}
[Serializable]
public class MouseEvent : FlashEvent{
    [NonSerialized] public static MetaFlashEvent MOUSE_WHEEL = new MetaFlashEvent(9, "MOUSE_WHEEL");
    [NonSerialized] public static MetaFlashEvent MOUSE_MOVE = new MetaFlashEvent(10, "MOUSE_MOVE");
    /// <summary>
    /// These four ids are the ones CheckIfHasMouseEvent looks at to decide whether an object takes
    /// mouse input.
    /// </summary>
    [NonSerialized] public static MetaFlashEvent MOUSE_UP = new MetaFlashEvent(11, "MOUSE_UP");
    [NonSerialized] public static MetaFlashEvent MOUSE_DOWN = new MetaFlashEvent(12, "MOUSE_DOWN");
    [NonSerialized] public static MetaFlashEvent MOUSE_OVER = new MetaFlashEvent(13, "MOUSE_OVER");
    [NonSerialized] public static MetaFlashEvent MOUSE_OUT = new MetaFlashEvent(14, "MOUSE_OUT");

	public int delta;
}

[Serializable]
public class TimerEvent{
	[NonSerialized] public static MetaFlashEvent TIMER = new MetaFlashEvent(15, "TIMER");
}
