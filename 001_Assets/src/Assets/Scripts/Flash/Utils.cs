using System;
using UnityEngine;

/* The AS3 utilities the code calls as Utils; the Flash ones it shares are inherited from FlashUtils */
[Serializable]
public class Utils : FlashUtils
{
	public static int GetIndexOfElem(UnityScript.Lang.Array a, object elem)
	{
		return IndexOf(a, elem);
	}

	public static bool IsInArray(UnityScript.Lang.Array a, object elem)
	{
		return IndexOf(a, elem) >= 0;
	}

	public static void AddInArrayIfNotIn(UnityScript.Lang.Array a, object elem)
	{
		if (!IsInArray(a, elem)) a.push(elem);
	}

	public static void ClearArray(UnityScript.Lang.Array a)
	{
		a.Clear();
	}

	public static void LazyRemoveFromParent(DisplayObject d)
	{
		if (d != null && d.parent != null) d.parent.removeChild(d);
	}

	/* 12345 -> "12,345" */
	public static string PutVirgules(int n)
	{
		return n.ToString("#,0", System.Globalization.CultureInfo.InvariantCulture);
	}

	/* tints d with the colour (0-255 components) at strength a (0 = no tint) */
	public static void SetColorUnity(DisplayObject d, int r, int g, int b, float a)
	{
		d.transform.colorTransform.color = new Color(r / 255f, g / 255f, b / 255f, a);
	}

	public static void SetMaxSizeOfTxtField(TextField t, int maxSize)
	{
		if (t.size <= maxSize) return;
		t.size = maxSize;
		t.textDirty = true;
	}

	/* top-left of the clip's bounds relative to its registration point */
	public static Point GetOriginOfMc(MovieClip mc)
	{
		return new Point(mc.regX, mc.regY);
	}

	public static void navigateToURLAndRecord(string url)
	{
		navigateToURL(url);
		ExternalAPIManager.getMetricsAPI().RecordStats(url + "::OPENED", MetricGroup.VIRAL);
	}
}
