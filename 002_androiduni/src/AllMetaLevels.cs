/*
 * Builds the one meta level from the parsed level XML on Init.
 */
using System;

[Serializable]
public class AllMetaLevels
{
	[NonSerialized]
	public static MetaLevel A1_Outside;

	public static void Init(Game context)
	{
		A1_Outside = MetaManager.getinstance().CreateMetaLevel(LevelXML.LEVEL_XML, context);
	}
}
