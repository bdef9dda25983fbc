/*
 * Drains the queue in one call. Dynamic paths go to GetBitmapDataFromStr, and the others are
 * loaded from Resources under Png/ and become a blank BitmapData of the texture's size. Each item
 * reports progress, and EndLoad runs once the queue is empty.
 */
using System;
using UnityEngine;

/* The loading loop of LevelBmpBank: each queued path becomes a BitmapData, then the completion callback fires */
public partial class LevelBmpBank {
	private void NextLoad(){
		while(_tabPNGToLoad.length > 0){
			LayerAndPath l_and_p = _tabPNGToLoad.shift() as LayerAndPath;
			_strCrntLoad = l_and_p.path;
			_nProgress = 0;
			if(l_and_p.isDynamic){
				GetBitmapDataFromStr(l_and_p.path, l_and_p.layer);
			}
			else{
				Texture2D tex = Resources.Load("Png/" + l_and_p.path) as Texture2D;
				if(tex != null) AddBitmap(l_and_p.path, new BitmapData(tex.width, tex.height, l_and_p.layer.metaLayer.isTransparent, 0));
				else Debug.Log("WARNING :: LevelBmpBank :: NextLoad :: no png for " + l_and_p.path);
			}
			l_and_p.Destroy();
			_nProgress = 1;
			if(_callbackProgress != null) _callbackProgress.DoCallback();
		}
		_strCrntLoad = string.Empty;
		EndLoad();
	}
}
