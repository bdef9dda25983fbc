/*
 * Mutable 2D point as in flash.geom.Point: add and clone return new points, while normalize
 * changes this one.
 */
using System;

/* Same as flash.geom.Point */
[Serializable]
public class Point
{
	public float x;
	public float y;
	public Point() { }
	public Point(float x, float y) { this.x = x; this.y = y; }
	public virtual Point add(Point v)
	{
		return new Point(x + v.x, y + v.y);
	}
	public virtual Point clone()
	{
		return new Point(x, y);
	}
	public virtual float length
	{
		get { return (float)System.Math.Sqrt(x * x + y * y); }
	}
	/* scales the point to the given length */
	public virtual void normalize(float thickness)
	{
		float l = length;
		// A zero-length point is left at (0, 0); otherwise (3, 4) with thickness 10 becomes (6,
		// 8).
		if (l == 0) return;
		x *= thickness / l;
		y *= thickness / l;
	}
}
