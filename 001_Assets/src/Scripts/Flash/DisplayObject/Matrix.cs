/*
 * Affine 2D matrix as in flash.geom.Matrix. rotate and scale act after the current transform, so
 * they also move tx and ty, while translate only shifts them.
 */
using System;

/* Same as flash.geom.Matrix: x' = a*x + c*y + tx, y' = b*x + d*y + ty */
[Serializable]
public class Matrix
{
	public float a = 1;
	public float b = 0;
	public float c = 0;
	public float d = 1;
	public float tx = 0;
	public float ty = 0;
	public Matrix() { }
	/* angle in radians */
	public virtual void rotate(float angle)
	{
		float cos = (float)System.Math.Cos(angle);
		float sin = (float)System.Math.Sin(angle);
		// Example: rotate(PI/2) on the identity translated to (1, 0) gives about a=0, b=1, c=-1,
		// d=0, tx=0, ty=1.
		float na = a * cos - b * sin, nb = a * sin + b * cos;
		float nc = c * cos - d * sin, nd = c * sin + d * cos;
		float ntx = tx * cos - ty * sin, nty = tx * sin + ty * cos;
		a = na; b = nb; c = nc; d = nd; tx = ntx; ty = nty;
	}
	public virtual void scale(float sx, float sy)
	{
		a *= sx; b *= sy; c *= sx; d *= sy; tx *= sx; ty *= sy;
	}
	public virtual void translate(float dx, float dy)
	{
		tx += dx;
		ty += dy;
	}
}
