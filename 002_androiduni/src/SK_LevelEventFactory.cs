/*
 * Registers LevelEvent1 as the one level event class with the factory.
 */
using System;

[Serializable]
public class SK_LevelEventFactory : LevelEventFactory
{
	public SK_LevelEventFactory()
	{
		PushClassLink(typeof(LevelEvent1));
	}
}
