/*
 * Supplies screen-dependent pixel offsets for laying out a fixed 720 by 480 game area. GetOffsetX
 * and GetOffsetY compare the screen against a given logical size, with the screen width scaled by
 * the shared static cameraScale. The edge getters then pick either those computed values or fixed
 * constants. The choice depends on the screen-width checks and, for the top edge, on ad and
 * purchase state.
 */
using System;
using UnityEngine;

[Serializable]
public class ResolutionManager
{
	[NonSerialized]
	private static int X_OFFSET_LEFT_iPhone5 = -88;
	[NonSerialized]
	private static int X_OFFSET_RIGHT_iPhone5 = 88;
	[NonSerialized]
	private static int Y_OFFSET_UP_iPad = -40;
	[NonSerialized]
	private static int Y_OFFSET_PANEL_iPad = -10;
	[NonSerialized]
	private static int Y_OFFSET_DOWN_iPad = 40;	
	private UnityScript.Lang.Array _displayObjectsToOffset;	

	/// <summary>
	/// Records the offset on the object and adds it to the current position, so a second call
	/// shifts the object again but keeps only the latest offset.
	/// </summary>
	public static void MoveDisplayObjectOf(DisplayObject d, int x, int y)
	{
		d.resolutionOffsetX = x;
		d.resolutionOffsetY = y;
		d.x += x;
		d.y += y;
	}

	public ResolutionManager()
	{
		this._displayObjectsToOffset = new UnityScript.Lang.Array();		
	}

	/// <summary>
	/// Multiplies Screen.width in both offset calculations and divides the 100-pixel top margin in
	/// GetYOffsetUp, so it must stay nonzero.
	/// </summary>
	[NonSerialized]
	public static float cameraScale = 1f;

	public static int GetGameWidth()
	{
		return 720;
	}
	
	public static int GetGameHeight()
	{
		return 480;
	}
	
	public static int GetOffsetX(int w, int h)
	{
		float winW = ((float)Screen.width) * cameraScale;
		float winH = (float)Screen.height;
		float scaleW = winW / winH;
		float scale = winH / (float)h;
		// Example: a 960 by 640 screen, cameraScale 1, w 480 and h 720 give scale 0.889 and spare
		// width 960 - 426.7 = 533.3, and 533.3 times 0.5/0.889 returns 300.
		float offset = ((winW - ((float)w) * scale) * 1.0f) * (0.5f / scale);
		return ((int)offset);
	}
	
	public static int GetOffsetY(int w, int h)
	{
		float winW = ((float)Screen.width) * cameraScale;
		float winH = (float)Screen.height;
		float scaleW = winW / winH;
		float scale = winH / (float)h;
		// Since scale is winH/h, winH - h*scale cancels, so for nonzero h the truncated result is
		// 0 on any screen.
		float offset = ((winH - ((float)h) * scale) * 1.0f) * (0.5f / scale);
		return ((int)offset);
	}

	public virtual void Update()
	{
	}
	
	public static bool isIPad()
	{
		bool isiPad = Screen.width == 1024;
		if (!isiPad)
		{
			isiPad = (Screen.width == 2048);
		}
		return isiPad;
	}
	
	public static bool isIPhone5()
	{
		return Screen.width == 1136;
	}

	//iPhone
	public static int GetXOffsetLeft()
	{
		return (!ResolutionManager.isIPhone5()) ? (-ResolutionManager.GetOffsetX(480, 720)) : ResolutionManager.X_OFFSET_LEFT_iPhone5;
	}
	
	public static int GetXOffsetRight()
	{
		return (!ResolutionManager.isIPhone5()) ? ResolutionManager.GetOffsetX(480, 720) : ResolutionManager.X_OFFSET_RIGHT_iPhone5;
	}
	
	public static int GetYOffsetUp()
	{
		// With ads shown and nothing bought, this gives -40 on the iPad widths and the negated Y
		// offset elsewhere. Otherwise it gives the negated Y offset minus 100/cameraScale, which
		// is -100 at scale 1.
		return (SK_VersionInfo.HasAds() && !StatsStatic.HasBoughtSomething()) ? ((!ResolutionManager.isIPad()) ? (-ResolutionManager.GetOffsetY(480, 720)) : ResolutionManager.Y_OFFSET_UP_iPad) : (int)(-ResolutionManager.GetOffsetY(480, 720) - (100f / cameraScale));
	}
	
	public static int GetYOffsetPanel()
	{
		return (!ResolutionManager.isIPad()) ? 0 : ResolutionManager.Y_OFFSET_PANEL_iPad;
	}
	
	public static int GetYOffsetDown()
	{
		return (!ResolutionManager.isIPad()) ? 0 : ResolutionManager.Y_OFFSET_DOWN_iPad;
	}
}
