using System;
using UnityEngine;

/* Exported transform of a display object, kept as flash x, Unity y (up), scale and rotation (degrees, clockwise) */
[Serializable]
public class Meta2DTransform
{
	public float x = 0;
	public float y = 0;
	public float scaleX = 1;
	public float scaleY = 1;
	public float rotation = 0;
	public MetaColorTransform colorTransform = new MetaColorTransform();

	public Meta2DTransform() { }

	/* rows of the flash matrix (a,b,c,d,tx,ty): m0 = (a, b, 0, tx), m1 = (c, d, 0, -ty) */
	public virtual void LoadFromRows(Vector4 m0, Vector4 m1)
	{
		float a = m0.x, b = m0.y, c = m1.x, d = m1.y;
		x = m0.w;
		y = m1.w;
		// scaleX is the length of (a, b).
		scaleX = (float)System.Math.Sqrt(a * a + b * b);
		// Determinant over scaleX gives a signed scaleY, so a mirrored matrix yields a negative
		// value. For a=2, b=0, c=0, d=-3: scaleX 2, scaleY -3, rotation 0.
		scaleY = scaleX != 0 ? (a * d - b * c) / scaleX : (float)System.Math.Sqrt(c * c + d * d);
		rotation = (float)(System.Math.Atan2(b, a) * 180 / System.Math.PI);
	}
}
