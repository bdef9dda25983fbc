/*
 * Stores a rectangle as corner x, y plus width and height; its edges are computed on each read.
 */
using System;

/* Same as flash.geom.Rectangle */
[Serializable]
public class Rectangle
{
	public float x;
	public float y;
	public float width;
	public float height;
	public Rectangle() { }
	public Rectangle(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	public virtual float left { get { return x; } }
	/// <summary>
	/// x 10, width 5 gives right 15.
	/// </summary>
	public virtual float right { get { return x + width; } }
	public virtual float top { get { return y; } }
	public virtual float bottom { get { return y + height; } }
}
