using System;

/* Exported data of one display object (a symbol, a texture or a text field), filled by MetaFla.Init */
[Serializable]
public class MetaDisplayObject
{
	public int theClassId;
	public string theClassName;
	public string name;
	public int metaFlaId;
	public bool isButton;
	public bool isAnimAsset;
	public Meta2DTransform transform = new Meta2DTransform();
	/* textures */
	public int prefabId = -1;
	public string prefabName;
	public int packedSpriteframe;
	public int width;
	public int height;
	/* text fields */
	public string text;
	public int textId = -1;
	public string fontName;
	public int textSize;
	public string textAlign;
	public float r;
	public float g;
	public float b;

	public MetaDisplayObject() { }

	public virtual bool isTextField()
	{
		return theClassName == "TextField";
	}
	/* textures have no class of their own */
	public virtual bool isShape()
	{
		return theClassId == -1 && !isTextField();
	}
}
