/*
 * Tree node tied to one class, exposed read-only through myClass so that manager trees can rebuild
 * its label from the class name.
 */
using System;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class DebugManagerTreeChild : DebugTree{
	
	private System.Type _class; // Classe de l'objet du manager
	
	public DebugManagerTreeChild(System.Type pClass){
		_class = pClass;
	}
	
	public virtual System.Type myClass
	{
		get{
			return _class;
		}
	}
	
	
}
