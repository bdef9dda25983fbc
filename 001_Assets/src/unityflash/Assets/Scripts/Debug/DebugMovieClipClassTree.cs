/*
 * Leaf node counting instances of one runtime class name. Its owner sets nb, and Update rewrites
 * the label, for example "Sprite : 3", without calling the base Update.
 */
using System;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class DebugMovieClipClassTree : DebugTree{
	
	private int _nb;
	private string _className;
	
	public DebugMovieClipClassTree(string className){
		_className = className;
	}
	
	
	public override void Update(Game context)
	{
		name = _className + " : "+_nb;
	}
	public virtual int nb
	{
		get{
			return _nb;
		}
		set{
			_nb = value;
		}
	}
	
	public virtual string className
	{
		get{
			return _className;
		}
	}
}
