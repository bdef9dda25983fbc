using System;
using UnityEngine;

/* One key frame of a symbol: its bounds and the display objects on it, in z-order */
[Serializable]
public class MetaMovieClipFrame
{
	public Rect bounds;
	public MetaDisplayObject[] metaDisplayObjects;
	public MetaMovieClipFrame() { }
}
