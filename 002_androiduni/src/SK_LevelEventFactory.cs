using System;

[Serializable]
public class SK_LevelEventFactory : LevelEventFactory
{
	public SK_LevelEventFactory()
	{
		((ObjectFactory)this).PushClassLink(typeof(LevelEvent1));
	}
}
