/*
 * Immutable record pairing a display object with the position it had at construction, truncated to
 * int, and an offset. Every value is set once in the constructor and exposed read-only.
 */
using System;
using UnityEngine;

[Serializable]
public class ResolutionObject
{
	private DisplayObject _displayObj;

	private int _startX;

	private int _startY;

	private int _offsetX;

	private int _offsetY;

	public virtual DisplayObject displayObj
	{
		get
		{
			return this._displayObj;
		}
	}

	public virtual int startX
	{
		get
		{
			return this._startX;
		}
	}

	public virtual int startY
	{
		get
		{
			return this._startY;
		}
	}

	public virtual int offsetX
	{
		get
		{
			return this._offsetX;
		}
	}

	public virtual int offsetY
	{
		get
		{
			return this._offsetY;
		}
	}

	public ResolutionObject(DisplayObject d, int x, int y)
	{
		this._displayObj = d;
		this._startX = (int)d.x;
		this._startY = (int)d.y;
		this._offsetX = x;
		this._offsetY = y;
	}
}
