/*
 * Loads every meta entry before base initialization, then counts prefabs as the sum of each
 * entry's texture count, recording each entry's starting offset in that total.
 */
using System;
using UnityEngine;

[Serializable]
public class PrefabManager400Prefab : PrefabManager {
	
	int _numPrefabs;
	protected override void Init(){
		for(int i = 0; i < metaFlasToLoad.Length; i++) PreloadMetaFla(i);
		base.Init();
		_numPrefabs = 0;
		for(int i = 0; i < metaFlas.Length; i++){
			metaFlas[i].indexOffset = _numPrefabs;
			_numPrefabs += metaFlas[i].numTextures;
		}
	}
	
	public override int numPrefabs { 
		get{
			int retour = 0;
			for(int i = 0; i < metaFlas.Length; i++){
				retour += metaFlas[i].numTextures;
			}
			return retour;
		} 
	}
	
}
