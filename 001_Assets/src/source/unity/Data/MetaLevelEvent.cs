/*
 * Level event data type that adds nothing of its own to MetaObject.
 */
using System;

[Serializable]
public class MetaLevelEvent : MetaObject
{
	public MetaLevelEvent() : base()
	{
	}
}
