/*
 * Parses one layer element of the level XML into collision lines and circles, event switches and a
 * sparse grid of visual part links. LoadFromXml stores the node and runs BuildCollisionFromXml.
 * That method reads the layer attributes, creates shapes through MetaManager, and fills the grid
 * in one of two ways: by slicing one animation into part-sized tiles with repeats, or through
 * ConstructVisualMap from explicit hor/ver cells. It creates the switches last. Both grid paths go
 * through SetLevelPart, which grows _mapBounds and appends every link to _allBmpPath. Destroy
 * resets the bounds, offsets, tiling flags and the shape, switch and path arrays.
 */
using System;
using System.Collections;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class MetaLayer : MetaObject
{
	private XML _xml;

	private int _z;
	
	private bool _isDrawable;

	private bool _isActionLayer;
	
	private bool _isDynamicVisual;
	
	private String _dynamicVisual;
	
	private String _fxVisual;
	
	private String _enemyVisual;
	
	private int _repeatLeft;
	
	private int _repeatRight;
	
	private int _repeatUp;
	
	private int _repeatDown;
	
	private String _name;

	private Array _metaLines;

	private Array _metaCircles;

	private Array _metaSwitch;
	
	/// <summary>
	/// Grid of part links: each key is a column index that maps to a Hashtable of row index to link
	/// string; it is filled only through SetLevelPart.
	/// </summary>
	private Hashtable _tabLevelVisual;

	/// <summary>
	/// Every link passed to SetLevelPart, in call order, so a link placed in several cells appears
	/// once per cell.
	/// </summary>
	private Array _allBmpPath;

	/// <summary>
	/// Bounds of the grid in cell indexes, not pixels; it starts at 0,0,0,0, so the origin cell is
	/// always inside it.
	/// </summary>
	private Rectangle _mapBounds;

	private float _compression;

	private int _levelPartWidth;

	private int _levelPartHeight;

	private int _xOffset;

	private int _yOffset;

	private bool _isTransparent;
	
	private bool _tileHor;
	
	private bool _tileVer;
	
	public MetaLayer() : base()
	{
		// Defaults for a layer whose XML is not yet loaded: 256 by 256 parts and compression 1;
		// BuildCollisionFromXml overwrites all three.
		_compression = 1;

		_levelPartWidth = 256;
		
		_levelPartHeight = 256;

		_mapBounds = new Rectangle();

		_allBmpPath = new Array();
		
		_metaLines = new Array();
		
		_metaCircles = new Array();

		_metaSwitch = new Array();

		_tabLevelVisual = new Hashtable();
	}

	override public void Init(MetaObject metaInfo, Game context)
	{
		base.Init(metaInfo, context);
		
		// The layer counts as transparent until its XML says otherwise; see the bTransparent rule
		// in BuildCollisionFromXml.
		_isTransparent = true;
	}

	override public void Destroy()
	{
		base.Destroy();

		// The bounds return to the empty origin rectangle, so the next load grows them from cell
		// 0,0 again.
		_mapBounds.x = 0;
		_mapBounds.y = 0;
		_mapBounds.width = 0;
		_mapBounds.height = 0;

		_xOffset = 0;

		_yOffset = 0;

		Utils.ClearArray(_metaSwitch);

		Utils.ClearArray(_allBmpPath);

		Utils.ClearArray(_metaLines);

		Utils.ClearArray(_metaCircles);
		
		_tileHor = false;
		
		_tileVer = false;
	}

	virtual public void LoadFromXml(XML xml, Game context)
	{
		_xml = xml;

		// This one call builds the collision shapes, the visual grid and the switches together,
		// all read from _xml, so _xml must be assigned before it.
		BuildCollisionFromXml(context);
	}

	private void BuildCollisionFromXml(Game context)
	{
		// Only the first Visual, Collision and EventSwitch children are used.
		XML visual = (XML)_xml.GetNodeList("Visual")[0];

		XML collision = (XML)_xml.GetNodeList("Collision")[0];

		XML eventSwitch = (XML)_xml.GetNodeList("EventSwitch")[0];

		XMLNodeList lines = collision.GetNodeList("Line");

		XMLNodeList points = collision.GetNodeList("Point");

		XMLNodeList switchs = eventSwitch.GetNodeList("Switch");

		// Numeric attributes are parsed as floats and truncated by the int cast, so a z of 2.7
		// becomes 2.
		_z = (int)FlashUtils.myParseFloat(_xml.GetValue("@z"));

		_isDrawable = _xml.GetValue("@bDrawable") == "true";

		_isActionLayer = _xml.GetValue("@bActionLayer") == "true";

		_name = _xml.GetValue("@Name");

		_compression = FlashUtils.myParseFloat(_xml.GetValue("@compression"));

		// The part size must be read before the dynamic tiling below, which divides the animation
		// size by it.
		_levelPartWidth = (int)FlashUtils.myParseFloat(_xml.GetValue("@levelPartWidth"));

		_levelPartHeight = (int)FlashUtils.myParseFloat(_xml.GetValue("@levelPartHeight"));

		// Any value other than the exact text false, including a missing attribute, leaves the
		// layer transparent.
		_isTransparent = _xml.GetValue("@bTransparent") == "false" ? false : true;

		_tileHor = _xml.GetValue("@tileHor") == "true";

		_tileVer = _xml.GetValue("@tileVer") == "true";

		// The offsets fall back to 0 when the attribute is empty or null.
		_xOffset = (int)(_xml.GetValue("@xOffset") != String.Empty && _xml.GetValue("@xOffset") != null ? FlashUtils.myParseFloat(_xml.GetValue("@xOffset")) : 0);

		_yOffset = (int)(_xml.GetValue("@yOffset") != String.Empty && _xml.GetValue("@yOffset") != null ? FlashUtils.myParseFloat(_xml.GetValue("@yOffset")) : 0);

		if (lines != null)
		{
			for (int i = 0; i<lines.length; i++)
			{
				CreateLineFromNode((XML)lines[i]);
			} 
		}

		if (points != null)
		{
			for (int i = 0; i<points.length; i++)
			{
				CreatePointFromNode((XML)points[i]);
			} 
		}

		_dynamicVisual = visual.GetValue("@dynamicVisual");

		String repeatLeftValue = visual.GetValue("@repeatLeft");

		// A repeat count falls back to 0 only for an empty string; the counts widen the tiled
		// range below, e.g. repeatLeft 1 and repeatRight 2 give copies at k = -1..2.
		_repeatLeft = (int)(repeatLeftValue != String.Empty ? FlashUtils.myParseFloat(repeatLeftValue) : 0);

		String repeatRightValue = visual.GetValue("@repeatRight");

		_repeatRight = (int)(repeatRightValue != String.Empty ? FlashUtils.myParseFloat(repeatRightValue) : 0);

		String repeatUpValue = visual.GetValue("@repeatUp");

		_repeatUp = (int)(repeatUpValue != String.Empty ? FlashUtils.myParseFloat(repeatUpValue) : 0);

		String repeatDownValue = visual.GetValue("@repeatDown");

		_repeatDown = (int)(repeatDownValue != String.Empty ? FlashUtils.myParseFloat(repeatDownValue) : 0);

		_fxVisual = _xml.GetValue("@fxVisual");

		_enemyVisual = _xml.GetValue("@enemyVisual");

		// An empty dynamicVisual becomes "0", so _isDynamicVisual is false only for a null value,
		// and only then is ConstructVisualMap used.
		if (_dynamicVisual == String.Empty)
			_dynamicVisual = "0";

		_isDynamicVisual = _dynamicVisual != null && _dynamicVisual != String.Empty;

		if (_isDynamicVisual)
		{
			int id;

			// A non-numeric value is taken as an animation class name and looked up in the
			// animation factory; -1 means it is not registered, and loading stops with an error.
			if (FlashUtils.myIsNan(FlashUtils.myParseFloat(_dynamicVisual)))
			{
				id = AnimationManager.getfactory().FindIdByString(_dynamicVisual);

				if (id == -1)
					throw new Error("Can't find the class : " + _dynamicVisual + " Be sure to put it in AnimationFactory");
			}
			else
				id = (int)FlashUtils.myParseFloat(_dynamicVisual);

			// The animation is used here only for its size and origin, with caching turned off,
			// and it is destroyed once the loops finish.
			FlashAnimation visualAnim = AnimationManager.getinstance().CreateAnimation(id);

			MovieClip visualMc = (MovieClip)visualAnim;

			Point org = Utils.GetOriginOfMc(visualMc);

			Point move = new Point();

			visualAnim.canBeCached = false;

			// When the origin lies outside the clip, the overhang is added to the size; an origin
			// x of -40 on a clip 600 wide gives move.x 40 and a span of 640.
			if (org.x < 0)
				move.x = -org.x;

			if (org.x > visualMc.width)
				move.x = org.x - visualMc.width;

			if (org.y < 0)
				move.y = -org.y;

			if (org.y > visualMc.height)
				move.y = org.y - visualMc.height;

			// Parts per copy, rounded up: a span of 640 over a part width of 256 is 2.5, which
			// gives 3 columns.
			int totalPartX = (int)System.Math.Ceiling((visualMc.width + move.x) / _levelPartWidth);

			int totalPartY = (int)System.Math.Ceiling((visualMc.height + move.y) / _levelPartHeight);

			for (int k = -repeatLeft; k <= repeatRight; k++)
			{
				for (int j = -repeatUp; j <= repeatDown; j++)
				{
					for (int l = 0; l < totalPartX; l++)
					{
						for (int m = 0; m < totalPartY; m++)
						{
							// Each copy k is shifted by a whole copy width: with 3 columns, copy
							// -1 covers gridX -3..-1 and copy 0 covers 0..2, and every copy reuses
							// the same links built from the visual id and the tile's column and
							// row within one copy.
							int gridX = l + (k * totalPartX);

							int gridY = m + (j * totalPartY);

							string strLink = _dynamicVisual + "~" + l + "~" + m;

							SetLevelPart(strLink, gridX, gridY);
						}
					}
				}
			}

			AnimationManager.getinstance().Destroy(visualAnim);

		}
		else
			ConstructVisualMap();

		// Switches are created last and receive this layer as their first argument.
		if (switchs != null)
		{
			for (int i = 0; i < switchs.length; i++)
			{
				CreateSwitchFromNode((XML)switchs[i], context);
			}
		}
	}

	private void CreateLineFromNode(XML xml)
	{
		// Reads one Line node; only the exact text true turns on canDrop or canWallKick.
		float x1 = FlashUtils.myParseFloat(xml.GetValue("@x1"));

		float y1 = FlashUtils.myParseFloat(xml.GetValue("@y1"));

		float x2 = FlashUtils.myParseFloat(xml.GetValue("@x2"));

		float y2 = FlashUtils.myParseFloat(xml.GetValue("@y2"));

		bool canDrop = xml.GetValue("@canDrop") == "true";

		bool canWallKick = xml.GetValue("@canWallKick") == "true";

		// MetaManager takes the coordinates in x1, x2, y1, y2 order, which is not the order they
		// were read above.
		MetaLine metaLine = MetaManager.getinstance().CreateMetaLine(x1, x2, y1, y2, canDrop, canWallKick);

		_metaLines.push(metaLine);
	}

	private void CreatePointFromNode(XML xml)
	{
		float X1 = FlashUtils.myParseFloat(xml.GetValue("@x"));

		float Y1 = FlashUtils.myParseFloat(xml.GetValue("@y"));

		float rayon = FlashUtils.myParseFloat(xml.GetValue("@rayon"));

		MetaCircle metaCircle = MetaManager.getinstance().CreateMetaCircle(X1, Y1, rayon);

		_metaCircles.Push(metaCircle);
	}

	private void ConstructVisualMap()
	{
		XML visual = (XML)_xml.GetNodeList("Visual")[0];

		XMLNodeList horNodes = visual.GetNodeList("hor");

		XML horNode = null;

		for (int i = 0; i<horNodes.length; i++)
		{
			horNode = (XML)horNodes[i];

			XMLNodeList verNodes = horNode.GetNodeList("ver");

			for (int j = 0; j < verNodes.length; j++)
			{
				string hor = horNode.GetValue("@x");

				string partLink = verNodes[j].ToString();

				string verStr = ((XML)verNodes[j]).GetValue("@y");

				int startHor = -1;

				int startVer = -1;

				int xFrom = -1;

				int xTo = -1;

				int yFrom = -1;

				int yTo = -1;

				// A value that does not parse as a number is read as a range; an x of "2~4" with a
				// y of "1" places the same link at (2,1), (3,1) and (4,1).
				if (FlashUtils.myIsNan(FlashUtils.myParseFloat(hor)))
				{
					if (FlashUtils.myIsNan(FlashUtils.myParseFloat(hor.Split('~')[0])) || FlashUtils.myIsNan(FlashUtils.myParseFloat(hor.Split('~')[1])))
					{
						new Error("ERROR :: LevelLayer_c :: BuildCollisionFromXml : Problem with attribute X Of XML" + i + "/" + hor);
						// A malformed range ends the whole build here: cells placed earlier stay
						// in the grid, and later nodes are skipped.
						return;
					}

					startHor = (int)FlashUtils.myParseFloat(hor.Split('~')[0]);

					xFrom = startHor;

					xTo = (int)FlashUtils.myParseFloat(hor.Split('~')[1]);
				}
				else
				{
					startHor = (int)FlashUtils.myParseFloat(hor);

					xFrom = startHor;

					xTo = startHor;
				}

				if (FlashUtils.myIsNan(FlashUtils.myParseFloat(verStr)))
				{
					if (FlashUtils.myIsNan(FlashUtils.myParseFloat(verStr.Split('~')[0])) || FlashUtils.myIsNan(FlashUtils.myParseFloat(verStr.Split('~')[1])))
					{
						new Error("ERROR :: LevelLayer_c :: BuildCollisionFromXml : Problem with attribute Y Of XML" + j + "/" + verStr);
						return;
					}

					startVer = (int)FlashUtils.myParseFloat(verStr.Split('~')[0]);

					yFrom = startVer;

					yTo = (int)FlashUtils.myParseFloat(verStr.Split('~')[1]);
				}
				else
				{
					startVer = (int)FlashUtils.myParseFloat(verStr);

					yFrom = startVer;

					yTo = startVer;
				}

				// Both ends of a range are inclusive, and a range whose from is greater than its
				// to places nothing.
				for (int k = xFrom; k <= xTo; k++)
				{
					for (int l = yFrom; l <= yTo; l++)
					{
						SetLevelPart(partLink, k, l);
					}
				}
			}
		}
	}

	/// <summary>
	/// Stores strLink at column i, row j and creates the column table on first use; a second call
	/// for the same cell overwrites the link but still appends another entry to _allBmpPath.
	/// </summary>
	private void SetLevelPart(String strLink, int i, int j)
	{
		if (!_tabLevelVisual.Contains(i))
			_tabLevelVisual[i] = new Hashtable();

		// The bounds grow to include the cell. From 0,0,0,0, i = -2 gives x -2 and width 2, then i
		// = 3 gives width 3 - (-2) = 5; rows grow the same way.
		if (i < _mapBounds.x)
		{
			_mapBounds.width += _mapBounds.x - i;
			_mapBounds.x = i;
		}
		else if (i > _mapBounds.x + _mapBounds.width)
		{
			_mapBounds.width = i - _mapBounds.x;
		}

		if (j < _mapBounds.y)
		{
			_mapBounds.height += _mapBounds.y - j;
			_mapBounds.y = j;
		}
		else if (j > _mapBounds.y + _mapBounds.height)
		{
			_mapBounds.height = j - _mapBounds.y;
		}

		Hashtable leveltab = (Hashtable)_tabLevelVisual[i];

		leveltab[j] = strLink;

		_allBmpPath.push(strLink);
	}

	private void CreateSwitchFromNode(XML xml, Game context)
	{
		float x1 = FlashUtils.myParseFloat(xml.GetValue("@x"));

		float y1 = FlashUtils.myParseFloat(xml.GetValue("@y"));

		float rayon = FlashUtils.myParseFloat(xml.GetValue("@nRayon"));

		string switchName = xml.GetValue("@name");

		string team = xml.GetValue("@nTeam");

		string message = xml.GetValue("@message");

		MetaGameEventSwitch metaGameEventSwitch;

		metaGameEventSwitch = MetaManager.getinstance().CreateMetaGameEventSwitch(this, x1, y1, rayon, team);

		metaGameEventSwitch.name = switchName;

		metaGameEventSwitch.message = message;

		// destroyable is false only for the text false in any letter case; any other value makes
		// it true.
		metaGameEventSwitch.destroyable = xml.GetValue("@destroyable").ToLower() == "false" ? false : true;

		_metaSwitch.push(metaGameEventSwitch);
	}

	public virtual bool isDrawable{ get {return _isDrawable;} set {_isDrawable = value;} }

	public virtual bool isActionLayer{ get {return _isActionLayer;} set {_isActionLayer = value;} }

	public virtual int z{ get {return _z;} set {_z = value;} }

	public virtual String name{ get {return _name;} }

	public virtual int levelPartWidth { get {return _levelPartWidth;} set {_levelPartWidth = value;} }
	
	public virtual int levelPartHeight { get {return _levelPartHeight;} set {_levelPartHeight = value;} }

	public virtual float compression { get {return _compression;} set {_compression = value;} }

	/// <summary>
	/// These getters hand out the live collections themselves, so changes made by callers change
	/// the layer.
	/// </summary>
	public virtual Array allBmpPath { get {return _allBmpPath;} }

	public virtual Hashtable tabLevelVisual { get {return _tabLevelVisual;} }

	public virtual Array metaSwitch { get {return _metaSwitch;} }

	public virtual Array metaLines { get  {return _metaLines;} }

	public virtual Array metaCircles { get  {return _metaCircles;} }
	
	public virtual bool isDynamicVisual { get {return _isDynamicVisual;} }
	
	public virtual String dynamicVisual { get {return _dynamicVisual;} set {_dynamicVisual = value;} }
	
	public virtual String fxVisual { get {return _fxVisual;} set {_fxVisual = value;} }
	
	public virtual String enemyVisual { get {return _enemyVisual;} set {_enemyVisual = value;} }
	
	public virtual int repeatLeft { get {return _repeatLeft;} }
	
	public virtual int repeatRight { get {return _repeatRight;} }
	
	public virtual int repeatUp { get {return _repeatUp;} }
	
	public virtual int repeatDown { get {return _repeatDown;} }
	
	public virtual int xOffset { get {return _xOffset;} set {_xOffset = value;} }
	
	public virtual int yOffset { get {return _yOffset;} set {_yOffset = value;} }
	
	public virtual bool isTransparent { get {return _isTransparent;} set {_isTransparent = value;} }
	
	public virtual bool tileHor { get{ return _tileHor; } }
	
	public virtual bool tileVer { get{ return _tileVer; } }

	/// <summary>
	/// The rectangle is in grid cell units, as grown by SetLevelPart.
	/// </summary>
	public virtual Rectangle mapBounds { get {return _mapBounds;} }
}
