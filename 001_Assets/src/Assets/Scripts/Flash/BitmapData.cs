/*
 * Holds a bitmap's width, height, transparency flag and fill color, fixed by the constructor and
 * read back through virtual getter properties. compare reads its argument through those getters,
 * so a subclass that overrides them changes how it matches.
 */
using System;
using UnityEngine;

[Serializable]
public class BitmapData 
{ 
	private float _width;

	private float _height;

	private bool _transparent;

	private uint _color;

	public BitmapData(float width, float height, bool transparent, uint color)
	{ 
		_width = width; 
		_height = height; 
		_transparent = transparent; 
		_color = color; 
	}

	public virtual void draw(BitmapData d)
	{ 
    }

    public virtual void draw(DisplayObject d, Matrix m)
    { 
    }

    public virtual void draw(DisplayObject d, Matrix m, ColorTransform colorTransform)
    { 
    }

    public virtual float width
    {
    	get {
    		return _width;
    	}
    }

    public virtual float height
    {
    	get {
    		return _height;
    	}
    }

    public virtual bool transparent
    {
    	get {
    		return _transparent;
    	}
    }

    public virtual uint color
    {
    	get {
    		return _color;
    	}
    }

    public virtual bool compare(BitmapData bmpData)
    { 
    	// True only when all four values are equal; a null argument gives false. Sizes are floats
    	// compared exactly, so 100 and 100.0001 do not match.
    	return bmpData != null && bmpData.width == _width && bmpData.height == _height && bmpData.transparent == _transparent && bmpData.color == _color; 
    }

    public virtual void copyPixels(BitmapData bmpData, Rectangle src, Point offset)
    { 
    }


    public virtual void copyPixels(BitmapData bmpData, Rectangle src, Point offset, BitmapData destBmpData, Point offset2, bool b)
    { 
    }

    public virtual void dispose()
    { 
    }
}
