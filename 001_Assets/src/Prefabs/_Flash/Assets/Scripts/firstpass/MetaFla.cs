/*
 * Turns an XML description of a Flash document into MetaMovieClip records, one per Symbol node,
 * stored in an array indexed by position. Init parses the root All node and hands each Symbol to
 * CreateMetaDisplayObject. That method builds the frame labels, each frame's children with 2D and
 * color transforms, a map from timeline frames to stored frames and, for buttons, the frames where
 * playback stops. Numbers are read through FlashUtils.myParseFloat and truncated where an int is
 * needed.
 */
using System;
using System.Linq;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class MetaFla : ScriptableObject
{
	public MetaMovieClip[] _allSymbol;

	public int _id = -1;

	public string docName = string.Empty;

	public int numToPreload;

	private int _loadedIndex;

	private int _indexOffset;

	public int _numTextures = 0;

	public MetaFla (int pId)
	{
		this._id = pId;
	}

	public virtual void Init (string xmlText)
	{
		XMLParser xmlParser = new XMLParser();
		XML dataXML = xmlParser.Parse(xmlText);
		// Only the first All node is read; numTexture is parsed as a float and cast, so 3.9 would
		// yield 3.
		XML objXMLAll = (XML)dataXML.GetNodeList("All")[0];
		XMLNodeList symbolsXMLList = objXMLAll.GetNodeList("Symbol");

		this.docName = objXMLAll.GetValue("@docName");

		this._numTextures = (int)FlashUtils.myParseFloat(objXMLAll.GetValue("@numTexture"));

		this._allSymbol = new MetaMovieClip[symbolsXMLList.length];
		for (int i = 0;i < symbolsXMLList.length;i++)
		{
			this._allSymbol[i] = (MetaMovieClip)this.CreateMetaDisplayObject((XML)symbolsXMLList[i]);
		}
	}

	/// <summary>
	/// Looks symbols up by their position in the Symbol list, so a classId must equal that
	/// position; an id outside the array throws IndexOutOfRangeException.
	/// </summary>
	public virtual MetaDisplayObject GetMetaDisplayObject (int classId)
	{
		return this._allSymbol[ classId ];
	}

	public virtual MetaDisplayObject CreateMetaDisplayObject (XML xmlSymbol)
	{
		 MetaMovieClipFrame[] res = null;
		 
		 // Get data for meta movie clip 
		 string theClass = xmlSymbol.GetValue("@theClass");
		 int classId = (int)FlashUtils.myParseFloat(xmlSymbol.GetValue("@theClassId"));
		 bool isButton = xmlSymbol.GetValue("@isButton") == "1";
		 bool isAnimAsset = xmlSymbol.GetValue("@isAnimAsset") == "1";
		 
		 XMLNodeList framesXMLList = xmlSymbol.GetNodeList("Frame");
		 XMLNodeList labelsXMLList = xmlSymbol.GetNodeList("FrameLabel");
		 
		 int numFrames = framesXMLList.length;

		 MetaMovieClip newClip = new MetaMovieClip();
		 newClip.theClassId = classId;
		 newClip.theClassName = theClass;
		 newClip.name = "instance";
		 newClip.isButton = isButton;
		 newClip.isAnimAsset = isAnimAsset;
		 newClip.metaFlaId = this._id;
		 
		 int maxNumObjects = 0;
		 
		 // Get data for labeled frames
		 if (!object.ReferenceEquals(labelsXMLList, null))
		 {
		 	newClip.frameLabels = new System.String[labelsXMLList.length];
		 	newClip.frameLabelsId = new System.Int32[labelsXMLList.length];
		 	for (int i = 0; i < labelsXMLList.length;i++)
		 	{
		 		XML tmpLabel = (XML)labelsXMLList[i];
		 		int pos = (int)FlashUtils.myParseFloat(tmpLabel.GetValue("@i"));
		 		string name = tmpLabel.GetValue("@name");
		 		
		 		newClip.frameLabels[i] = name;
				newClip.frameLabelsId[i] = pos;
			 }
		 }
		 
		 var frameToMetaIndex = new intArray();

		 // create meta frames
		 res = new MetaMovieClipFrame[framesXMLList.length]; 

		 for (int i = 0; i < framesXMLList.length; i++ )
		 {
		 	XML frameXML = (XML)framesXMLList[i];
		 	
		 	// get display objects data
		 	XMLNodeList objectsXMLList = frameXML.GetNodeList("DisplayObject");

		 	int numSymbols = 0;
		 	if (!object.ReferenceEquals(objectsXMLList, null))
		 	{
		 		numSymbols = objectsXMLList.length;
		 	}
		 	MetaMovieClipFrame frame = null;
		 	// maxNumObjects ends as the largest child count of any frame and becomes
		 	// maxDisplayObjects.
		 	if (numSymbols > maxNumObjects) maxNumObjects = numSymbols;
		 	
		 	frame = new MetaMovieClipFrame();
		 	
		 	
		 	// allocate the arrays containing display objects
		 	frame.metaDisplayObjects = new MetaDisplayObject[numSymbols]; 
		 	
		 	// get bounds from XML
		 	string bounds = frameXML.GetValue("@bounds");
		 	// Missing bounds only log a message and leave the frame's default bounds; otherwise
		 	// the attribute is read as x,y,width,height.
		 	if (bounds == null)
		 	{
		 		UnityEngine.Debug.Log("no bounds "+theClass);
		 	}
		 	else
		 	{
			 	string[] bArray = bounds.Split(new char[] {","[0]});

			 	frame.bounds.x = FlashUtils.myParseFloat(bArray[0]);
			 	frame.bounds.y = FlashUtils.myParseFloat(bArray[1]);
			 	frame.bounds.width = FlashUtils.myParseFloat(bArray[2]);
			 	frame.bounds.height = FlashUtils.myParseFloat(bArray[3]);
		 	}
		 	
		 	for (int j =0; j < numSymbols; j++)
		 	{	
		 		MetaDisplayObject newObj = null;
		 		XML data = (XML)objectsXMLList[j];
		 		string name = data.GetValue("@name");
		 		string n_class = data.GetValue("@theClass");
		 		bool isTexture = data.GetValue("@isTexture") == "1";
		 		string t = data.GetValue("@transform");
		 		string ct = data.GetValue("@colorTransform");

		 		
				// Both strings are split before the class checks, so every DisplayObject node
				// needs @transform and @colorTransform, even one that is later skipped.
				UnityScript.Lang.Array transform = t.Split(new char[] { "," [0] });
				float alpha = FlashUtils.myParseFloat(data.GetValue("@alpha"));
				UnityScript.Lang.Array colorTransform = ct.Split(new char[] { "," [0] });

		 		UnityEngine.Vector4 m0 = new Vector4();
		 		UnityEngine.Vector4 m1 = new Vector4();
		 		newObj = new MetaDisplayObject();

		 		
		 		if (n_class == "TextField")
		 		{
		 			// data structure for TextField
		 			string textId = data.GetValue("@textId");
		 			newObj.text = data.GetValue("@text");
		 			if (textId == null || textId == string.Empty ) 	newObj.textId = -1;
		 			else											newObj.textId = (int)FlashUtils.myParseFloat(textId);
		 			newObj.fontName = data.GetValue("@font");
		 			newObj.width = (int)FlashUtils.myParseFloat(data.GetValue("@w"));
		 			newObj.height = (int)FlashUtils.myParseFloat(data.GetValue("@h"));
		 			newObj.textSize = (int)FlashUtils.myParseFloat(data.GetValue("@size")); 
		 			newObj.textAlign = data.GetValue("@align");
		 			uint rgb = (uint)FlashUtils.myParseFloat(data.GetValue("@color"));
		 			// Example: @color 16744448 (0xFF8000) gives r = 1, g = 128/255 ≈ 0.502 and b =
		 			// 0.
		 			newObj.r = (((rgb >> 16) & 0xFF) + 0f) / (float)0xFF;
		 			newObj.g = (((rgb >> 8) & 0xFF) + 0f) / (float)0xFF;
		 			newObj.b = (((rgb >> 0) & 0xFF) + 0f) / (float)0xFF;
		 			
		 			newObj.theClassId = -1;
		 		}
		 		else
		 		{
			 		// A skipped child leaves a null slot at index j, because the array was sized
			 		// to all DisplayObject nodes.
			 		if (n_class == "undefined")
			 		{
			 			UnityEngine.Debug.LogError("Undefined class");
			 			continue;
			 		}
			 		else if (isTexture)
			 		{
			 			// Texture children carry no class; they point at packed sprite frame
			 			// @frame in the prefab named after docName.
			 			int width = (int)FlashUtils.myParseFloat(data.GetValue("@w"));
			 			int height = (int)FlashUtils.myParseFloat(data.GetValue("@h"));
			 			int frameInterir = ( int )FlashUtils.myParseFloat( data.GetValue( "@frame" ) );
			 			
			 			newObj.theClassId = -1;
			 			newObj.prefabId = _id;
			 			newObj.prefabName = "FlashPrefabs/"+string.Empty + docName;
			 			
			 			newObj.packedSpriteframe = frameInterir;
			 			newObj.width = width;
			 			newObj.height = height;
			 		}
			 		else
			 		{
				 		// Any other child refers to another symbol by id; -1 means unresolved, and
				 		// that child is skipped.
				 		newObj.theClassId = (int)FlashUtils.myParseFloat(data.GetValue("@theClassId"));
				 		
				 		if (newObj.theClassId == -1) 
				 		{
				 			UnityEngine.Debug.Log("WARNING unknown displayObject ignored : "+n_class + "/"+docName +"/"+theClass);
				 			continue;
				 		}
			 		}
		 		}
		 		
		 		newObj.theClassName = n_class;
		 		newObj.name = name;
		 		newObj.metaFlaId = this._id;
		 	
		 		m0  = new Vector4();
		 		m1  = new Vector4();
		 		
		 		// Transform values 0 to 5 fill m0 = (v0, v1, 0, v4) and m1 = (v2, v3, 0, -v5), so
		 		// the sign of the last value is flipped before loading.
		 		m0.x = FlashUtils.myParseFloat(transform[0] as string);
		 		m0.y = FlashUtils.myParseFloat(transform[1] as string);
		 		m1.x = FlashUtils.myParseFloat(transform[2] as string);
		 		m1.y = FlashUtils.myParseFloat(transform[3] as string);
		 		m0.w = FlashUtils.myParseFloat(transform[4] as string);
		 		m1.w = -FlashUtils.myParseFloat(transform[5] as string);

		 		newObj.transform = new Meta2DTransform();
		 		newObj.transform.LoadFromRows(m0, m1);
		 		
		 		uint colorPrefab = (uint)FlashUtils.myParseFloat(ct);

		 		// The first three color values are scaled from 0–255 to 0–1, the fourth is stored
		 		// unscaled, and @alpha is kept separately.
		 		newObj.transform.colorTransform.r = FlashUtils.myParseFloat(colorTransform[0] as string) / 255;
		 		newObj.transform.colorTransform.g = FlashUtils.myParseFloat(colorTransform[1] as string) / 255;
		 		newObj.transform.colorTransform.b = FlashUtils.myParseFloat(colorTransform[2] as string) / 255; 
		 		newObj.transform.colorTransform.a = FlashUtils.myParseFloat(colorTransform[3] as string);
		 		newObj.transform.colorTransform.alpha = alpha;
		 		frame.metaDisplayObjects[j] = newObj;
		 	}	
		 	
		 	string index = frameXML.GetValue("@i");
		 	// @i lists the timeline frames this stored frame covers, and its entry count decides
		 	// how many timeline slots map to i.
		 	int numTimelineFrames = ( index.Split(new char[] {","[0]})).Length;
		 	
		 	// store the number of frames labeled with index
		 	res[i] = frame;
		 	// Example: frames with @i "1,2,3" and "4" give frameToMetaId [0,0,0,1] and four
		 	// stopOnEnter flags.
		 	for (int j = 0; j < numTimelineFrames; j++) frameToMetaIndex.push(i);
		 }
		 
		 newClip.maxDisplayObjects = maxNumObjects;
		 newClip.metaMovieClipFrames = res;
		 newClip.stopOnEnter = new bool[frameToMetaIndex.length];
		 newClip.frameToMetaId = new int[frameToMetaIndex.length];
	
		
		 for (int i = 0; i < newClip.stopOnEnter.Length;i ++)
		 {
			newClip.stopOnEnter[i] =  false;
			newClip.frameToMetaId[i] =  frameToMetaIndex.vectorArray[i];
		 }
		 
		 // For buttons, playback stops on entering the down, over and out label frames, each taken
		 // as label frame minus 2, and on the last timeline frame; out is set only when its index
		 // lies inside the array.
		 if (isButton)
		 {
		 	if (((newClip.GetFrame("out") - 2)) >= newClip.stopOnEnter.Length)
		 	{
		 		UnityEngine.Debug.Log("CACA"+theClass+"/"+(newClip.GetFrame("out") - 2)+"/"+newClip.stopOnEnter.Length);
		 	}
		 	newClip.stopOnEnter[(newClip.GetFrame("down") - 2)] = true;
		 	newClip.stopOnEnter[(newClip.GetFrame("over") - 2)] = true;
		 	if ((newClip.GetFrame("out") - 2) < newClip.stopOnEnter.Length) newClip.stopOnEnter[(newClip.GetFrame("out") - 2)] = true;
		 	if (newClip.HasFrameLabel("selected")) newClip.stopOnEnter[(newClip.GetFrame("selected") - 3)] = true;
		 	newClip.stopOnEnter[newClip.stopOnEnter.Length - 1] = true;
		 }
		 
		 return newClip;
	}
	
	public virtual int id
	{
		get
		{
			return this._id;
		}
	}

	/// <summary>
	/// False until Init has built the symbol array, then true once _loadedIndex reaches the symbol
	/// count.
	/// </summary>
	public virtual bool allLoaded
	{
		get
		{
			return !object.ReferenceEquals(this._allSymbol, null) ? this._loadedIndex >= this._allSymbol.Length : false;
		}
	}
	
	public virtual int numTextures
	{
		get
		{
			return this._numTextures;
		}
	}
	
	public virtual int indexOffset
	{
		get
		{
			return this._indexOffset;
		}
		set
		{
			 this._indexOffset = value;
		}
	}
}
