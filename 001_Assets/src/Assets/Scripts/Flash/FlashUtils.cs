/*
 * Static helpers that give Flash-style operations over UnityScript arrays, strings, float parsing,
 * a millisecond timer and URL opening. The array helpers compare with
 * RuntimeServices.EqualityOperator, and InsertAt reuses the static _temp buffer on every call.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;


[Serializable]
public class FlashUtils
{ 
	[NonSerialized]
	private static UnityScript.Lang.Array _temp = new UnityScript.Lang.Array();

	[NonSerialized]
	private static string[] _tempString = new string[1];

	public static void CopyArray(UnityScript.Lang.Array src, UnityScript.Lang.Array dest)
	{ 
		// Appends after whatever dest already holds; dest is not cleared first.
		for (int i=0; i<src.length; i++) { 
			dest.Push(src[i]); 
		}
	}

	public static void RemoveFromArray(UnityScript.Lang.Array src, object elem) 
	{ 
		for (int i=0; i<src.length; i++) { 
			// Only the first match is removed; later duplicates stay.
			if (RuntimeServices.EqualityOperator(elem, src[i] )) { 
				src.RemoveAt(i); 
				break; 
			}
		}
	}


	public static void InsertAt(UnityScript.Lang.Array src, object elem, int index)
	{ 
		_temp.Clear(); 
		// Moves the first index items aside, puts elem at the front, then restores them in order:
		// [a,b,c] with elem x and index 2 gives [a,b,x,c]. An index past the end stops once src
		// empties, so elem is appended.
		for (int i=0; src.length>0 && i<index; i++) { 
			_temp.Push( src.Shift() ); 
		}
		src.Unshift(elem); 
		while (_temp.length>0) { 
			src.Unshift( _temp.Pop() ); 
		}
	}


	public static UnityScript.Lang.Array mySplit(string strToSplit, string arg)
	{ 
		// Null or empty input gives an empty array instead of the one-item result Split would
		// return.
		if (strToSplit == string.Empty || strToSplit == null) { 
			return new UnityScript.Lang.Array(); 
		}else 
		{ 
			_tempString[0] = arg; 
			return new UnityScript.Lang.Array( strToSplit.Split(_tempString, StringSplitOptions.None) ); 
		}
	}
	
	public static string myReplace(string strToSplit, string old, string newText)
	{ 
    	return mySplit(strToSplit ,old).Join(newText); 
    }
	
	public static float myParseFloat(string s)
	{ 
		if (s == null) { 
			return Single.NaN; 
		}else 
		{ 
			try { 
				return UnityBuiltins.parseFloat(s); 
			} catch ( Exception e) { 
				return Single.NaN; 
			}
		}
	}
	
	public static  bool myIsNan(float f) {
    	return Single.IsNaN(f); 
    }
    
	public static bool myIsFinite(float f)
	{ 
    	return !Single.IsInfinity(f) && !Single.IsNaN(f); 
    }
	
	public static string myGetQualifiedClassName(object o)
	{ 
		return UnityRuntimeServices.GetTypeOf(o).ToString(); 
	}

	public static int getTimerFlash()
	{ 
    	// Seconds since startup scaled to whole milliseconds and truncated: 1.2345 s gives 1234.
    	return (int)(Time.time * 1000); 
    }
	
	public static void navigateToURL(string url)
	{ 
		// When the device reports no network, the call does nothing.
		if( iPhoneSettings.internetReachability != iPhoneNetworkReachability.NotReachable) { 
		    Application.OpenURL(url); 
		}
	}
	
	public static int IndexOf(UnityScript.Lang.Array a, object elem)
	{ 
    	for (int i=0; i<a.length; i++) { 
    		if (RuntimeServices.EqualityOperator(a[i], elem)) { 
    			return i; 
    		}
    	}
    	return -1; 
    }
}
