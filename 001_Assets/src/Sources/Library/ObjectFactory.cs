/*
 * Registry of object classes indexed by registration order. PushClassLink appends a Type and
 * returns its id. The create methods build a new instance of the class at an id, given directly or
 * taken from a MetaObject's instanceType, through Activator with a parameterless constructor.
 * FindIdByString maps a class name back to its id.
 */
using System;

using UnityScript.Lang;

[Serializable]
public class ObjectFactory {
	
	SystemTypeArray _dict;

    public ObjectFactory() {
	 _dict = new SystemTypeArray();
    }
	
	//Fonction qui ajoute un lien vers une classe Ã ajouter dans le dictionnaire de classe
	public int PushClassLink( Type pClass ) {
        _dict.push(pClass);
        return (_dict.length - 1);
    }
	
	public FactoryObject CreateFactoryObjectInstance(int i) {
        if( _dict.vectorArray[i] == null )  new Error("Invalid ID");
			
        Type pClass = _dict.vectorArray[i];
		return ( Activator.CreateInstance(pClass) as FactoryObject );
    }

	public FactoryObject CreateFactoryObjectInstance(MetaObject metaObject) {
        int i = metaObject.instanceType;
        if( _dict.vectorArray[i] == null )  new Error("Invalid ID");
			
        Type pClass = _dict.vectorArray[i];
		return ( Activator.CreateInstance(pClass) as FactoryObject );
    }

    /// <summary>
    /// Only the text after the last dot of the given name is compared with the Type's ToString,
    /// e.g. 'Game.Hero' is matched as 'Hero'; returns -1 when nothing matches.
    /// </summary>
    public int FindIdByString(string className) {
		        for( int i = 0; i < _dict.length; i ++ ) {
			        Type pClass = _dict.vectorArray[i];
			
			        //On recup que le nom de la class sans le namespace
			        String[] tmp = className.Split(new char[] { "."[0] });
			        String myClassName = tmp[tmp.Length - 1];
			        String currentClassName = pClass.ToString();
			
			        if(currentClassName == myClassName) return i;	
		        }
		
        return -1;
    }
	
	public Type GetClassAt(int i) { return _dict.vectorArray[i]; }

		
	public void ReplaceClassLinkDEBUG(Type pClass, int i) {
		if( _dict.vectorArray[i] == null ) new Error("Class at "+i +"is null. Can't replace");
		_dict.vectorArray[i] = pClass;
	}

	//PROPERTIES----------------------------------------------------------------------
	public int nbClass { get { return _dict.length; }}
}
