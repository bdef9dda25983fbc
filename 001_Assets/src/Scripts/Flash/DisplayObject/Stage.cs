/*
 * Root container that DisplayObject.stage finds by walking up parent links; it holds stage size,
 * frame rate, scale mode and quality, with StageQuality naming the quality strings.
 */
using UnityEngine;

[System.Serializable]
public class StageQuality {
    [System.NonSerialized]
    public static string LOW = "LOW";
    [System.NonSerialized]
    public static string MEDIUM = "MEDIUM";
    [System.NonSerialized]
    public static string HIGH = "HIGH";
    [System.NonSerialized]
    public static string BEST = "BEST";
}
/* Always acts as root for any movie */
[System.Serializable]
public class Stage : DisplayObjectContainer {
    [System.NonSerialized]
    public static int STAGE_WIDTH = 480;
    [System.NonSerialized]
    public static int STAGE_HEIGHT = 320;
	private int _stageWidth;
	private int _stageHeight;

	public int frameRate;
	public string scaleMode;
	public System.Object focus;

	public string quality;

	public Stage()
	{
		// Size is copied from the statics at construction, so changing STAGE_WIDTH or STAGE_HEIGHT
		// later leaves an existing stage as it is.
		_stageWidth = STAGE_WIDTH;
		_stageHeight = STAGE_HEIGHT;
		frameRate = 60;
		scaleMode = "NO_SCALE";
		quality = "MEDIUM";
	}

	/* Helper width, height functions */
	public override float width
	{
		get { return _stageWidth; }
	}
	
	public override float height
	{
		get { return _stageHeight; }
	}

	public virtual float stageWidth
	{
		get { return _stageWidth; }
		// Fractions are truncated, and the hit area is kept equal to the stage size.
		set { _stageWidth = (int)value; hitArea.width = _stageWidth;}
	}
	public virtual float stageHeight
	{
		get { return _stageHeight; }
		set { _stageHeight = (int)value; hitArea.height = _stageHeight;}
	}
}
