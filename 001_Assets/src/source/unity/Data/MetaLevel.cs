/*
 * Parses one level element into start positions, camera limits, a level event id and a list of
 * MetaLayer objects. LoadFromXML reads the first startPos child, whose attributes hold numbers
 * separated by ~. It resolves the level event either as a number or as a class name through the
 * game's level event factory. It then creates one layer per Layer child through MetaManager, in
 * document order. Destroy clears the layer list after the base cleanup.
 */
using System;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class MetaLevel : MetaObject
{
	private String _name;

	private int _levelEventId;

	private String _levelEventStr;

	private Array _metaLayers;

	private String _visualStaticBack;

	private Point _heroPos;

	private Point _camPos;

	private float _camBoundsLeft;

	private float _camBoundsRight;
	
	private float _camBoundsUp;
	
	private float _camBoundsDown;

	public MetaLevel() : base()
	{
		_heroPos = new Point();
		
		_camPos = new Point();
		
		_metaLayers = new Array();
	}

	override public void Destroy()
	{
		base.Destroy();

		Utils.ClearArray(_metaLayers);
	}

	virtual public void LoadFromXML(XML lvlXml, Game context)
	{
		XMLNodeList layers = lvlXml.GetNodeList("Layer");

		XML startPos = (XML)lvlXml.GetNodeList("startPos")[0];

		// hero1 and cameraPos are x~y pairs; cameraBounds holds four values in left~right~up~down
		// order, which are read by index below.
		Array hero1 = (Array)startPos.GetValue("@hero1").Split('~');

		Array cameraPos = (Array)startPos.GetValue("@cameraPos").Split('~');

		Array cameraBounds = (Array)startPos.GetValue("@cameraBounds").Split('~');

		_visualStaticBack = lvlXml.GetValue("@visualStaticBack");

		_levelEventStr = lvlXml.GetValue("@levelEventId");

		_name = lvlXml.GetValue("@Name");

		// A non-numeric levelEventId is a class name; -1 from the factory means it is not
		// registered, and loading stops with an error.
		if (FlashUtils.myIsNan(FlashUtils.myParseFloat(_levelEventStr)))
		{
			_levelEventId = ((LevelEventFactory)context.levelEventManager.factory).FindIdByString(_levelEventStr);
		
			if (_levelEventId == -1)
				throw new Error("Can't find the class : " + _levelEventStr + " Be sure to put it in your LevelEventFactory");	
		}
		else
			_levelEventId = (int)FlashUtils.myParseFloat(lvlXml.GetValue("@levelEventId"));

		_heroPos.x = FlashUtils.myParseFloat((string)hero1[0]);

		_heroPos.y = FlashUtils.myParseFloat((string)hero1[1]);

		_camPos.x = FlashUtils.myParseFloat((string)cameraPos[0]);

		_camPos.y = FlashUtils.myParseFloat((string)cameraPos[1]);

		_camBoundsLeft = FlashUtils.myParseFloat((string)cameraBounds[0]);

		_camBoundsRight = FlashUtils.myParseFloat((string)cameraBounds[1]);

		_camBoundsUp = FlashUtils.myParseFloat((string)cameraBounds[2]);

		_camBoundsDown = FlashUtils.myParseFloat((string)cameraBounds[3]);

		// The layers keep their XML order in _metaLayers.
		for (int i = 0; i<layers.length; i++)
		{
			MetaLayer metaLayer = MetaManager.getinstance().CreateMetaLayer((XML)layers[i], context);

			_metaLayers.push(metaLayer);
		}
	}

	public virtual Array metaLayers { get {return _metaLayers;} }

	public virtual String visualStaticBack { get {return _visualStaticBack;} }

	public virtual Point heroPos { get {return _heroPos;} }

	public virtual Point camPos { get {return _camPos;} }

	public virtual float camBoundsLeft { get {return _camBoundsLeft;} set {_camBoundsLeft = value;} }

	public virtual float camBoundsRight { get {return _camBoundsRight;} set {_camBoundsRight = value;} }

	public virtual float camBoundsUp { get {return _camBoundsUp;} set {_camBoundsUp = value;} }

	public virtual float camBoundsDown { get {return _camBoundsDown;} set {_camBoundsDown = value;} }

	public virtual int levelEventId{ get {return _levelEventId;} set {_levelEventId = value;} }

	public virtual String levelEventStr{ get {return _levelEventStr;} }

	public virtual String name{ get {return _name;} set {_name = value;} }
}
