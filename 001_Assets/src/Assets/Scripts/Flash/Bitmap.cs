/*
 * A display object holding a BitmapData; the no-argument constructor starts hidden.
 */
using System;
using UnityEngine;


[Serializable]
public class Bitmap : DisplayObject
{ 
	public BitmapData bitmapData;

	public Bitmap()
	{ 
		visible = false;
	}

	public Bitmap(BitmapData bmpData)
	{ 
    	bitmapData = bmpData; 
    }
}
