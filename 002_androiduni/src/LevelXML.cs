/*
 * Parses a fixed XML string once, in the static constructor, and exposes its first Level node as
 * LEVEL_XML for building the level. The markup holds one level with a start position, camera
 * bounds and one action layer.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class LevelXML
{
	[NonSerialized]
	private static XMLParser _xmlParser;

	[NonSerialized]
	public static XML LEVEL_XML;

	static LevelXML()
	{
		_xmlParser = new XMLParser();
		object obj = ((Array)_xmlParser.Parse("<Level levelEventId=\"com.starterkit.levelEvent.LevelEvent1\" Name=\"MK_Level\" visualStaticBack=\"\"><startPos hero1=\"240~260\" cameraPos=\"370~315~850\" cameraBounds=\"-500000~530000~-46080~80\"/><Layer Name=\"LayerAction1\" z=\"0\" bDrawable=\"true\" bActionLayer=\"true\" compression=\"1\" levelPartWidth=\"256\" levelPartHeight=\"256\" xOffset=\"0\" yOffset=\"0\" fxVisual=\"\" enemyVisual=\"\"><Visual dynamicVisual=\"\"/><Collision/><EventSwitch/></Layer></Level>").GetNodeList("Level"))[0];
		// GetNodeList returns untyped entries, so a non-XML node is coerced before the cast.
		if (!(obj is XML))
		{
			obj = RuntimeServices.Coerce(obj, typeof(XML));
		}
		LEVEL_XML = (XML)obj;
	}
}
