using System;

/* Exported colour of a display object: tint r, g, b (0..1) of strength a, and alpha */
[Serializable]
public class MetaColorTransform
{
	public float r = 0;
	public float g = 0;
	public float b = 0;
	public float a = 0;
	public float alpha = 1;
}
