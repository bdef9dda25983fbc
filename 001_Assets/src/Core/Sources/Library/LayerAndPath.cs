/*
 * Pairs a queued image path with its level layer and a dynamic flag; Destroy drops the path and
 * layer references but keeps the flag.
 */
using System;
using UnityScript.Lang;


[Serializable]
public class LayerAndPath {
	private string _path;
	private LevelLayer _layer;
	private bool _isDynamic;
	
	public LayerAndPath(string path, LevelLayer layer, bool isDynamic) {
		_path = path;
		_layer = layer;
		_isDynamic = isDynamic;
	}
	
	public virtual void Destroy() {
		_path = null;
		_layer = null;
	}
	
	//PROPERTIES--------------------------------------------
	public virtual string path { get { return _path; } }
	public virtual LevelLayer layer { get { return _layer; } }
	public virtual bool isDynamic { get { return _isDynamic; } }
}
