/*
 * No-op drawing surface that mirrors the flash Graphics calls; DisplayObject creates one per
 * instance as its graphics field, and every method here does nothing unless a subclass overrides
 * it.
 */
using System;

[Serializable]
public class DisplayObjectGraphics{
	/* Virtual  implementations */
	public virtual void clear()
	{

	}
	public virtual void lineStyle(uint thickness, uint color, float alpha)
	{

	}
	public virtual void lineStyle(uint thickness, uint color)
	{

	}
	public virtual void moveTo(float x, float y)
	{

	}
	public virtual void lineTo(float x, float y)
	{

	}
	/// <summary>
	/// Forwards with full opacity, alpha 1.
	/// </summary>
	public virtual void beginFill(int color) { beginFill(color,1); }
	public virtual void beginFill(int color, float alpha)
	{

	}
	public virtual void drawCircle(float x, float y, float radius)
	{

	}
	public virtual void drawRect(float x, float y, int w, int h)
	{

	}
	public virtual void endFill()
	{

	}
}
