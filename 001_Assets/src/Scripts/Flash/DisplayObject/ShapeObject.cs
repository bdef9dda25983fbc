using System;

/* Bitmap rather, it is shape because, in flash cs5, an image equals a shape */
[Serializable]
public class ShapeObject : DisplayObject{
	/* Prefab information */
	public int prefabId;
    public string prefabName;
	/* spriteSheet? */
    public int packedSpriteframe;
	/* Width and Height of the image, flash required this information because it renders its own stuffs */
	public int textureWidth;
	public int textureHeight;
    /* Backup up from metadisplay object, calling constructFrame */
    public override void LoadFromMeta(MetaDisplayObject m)
    {
        base.LoadFromMeta(m);

        prefabId = m.prefabId;
        prefabName = m.prefabName;
        packedSpriteframe = m.packedSpriteframe;
		// Width and height are the unscaled texture size, and the hit area matches it.
		textureWidth = m.width;
		textureHeight= m.height;
		this.hitArea.width = m.width;
		this.hitArea.height = m.height;
    }
    /// <summary>
    /// Only the getter is overridden, so setting width falls through to the base setter, which does
    /// nothing.
    /// </summary>
    public override float width
    {
        get { return textureWidth; }
    }
	public override float height
	{
		get { return textureHeight; }
	}

	public override bool isShape
	{
		get {return true;}
	}
}
