/*
 * Registry of sound classes indexed by registration order, filled by an overridable game hook and
 * an engine hook in the constructor. PushClassLink returns the new id, and FindIdByString maps a
 * name back to it. The create methods instantiate the class at a meta object's instanceType and
 * wrap it in a Sound2D or MusicTrack. The three UI sound id properties return -1 here and are
 * virtual.
 */
using System;

using UnityScript.Lang;

[Serializable]
public class SfxFactory {
	SystemTypeArray _dict;

	public SfxFactory() {	
		_dict = new SystemTypeArray();
		AddGameClass();
		AddEngineClass();
	}
	
	protected virtual void AddGameClass() {
	}
		
	private void AddEngineClass() {
	}
	
	public virtual int uiOkSoundId { get{ return -1; } }
	public virtual int uiCancelSoundId { get{ return -1; } }
	public virtual int uiRollOverSoundId { get{ return -1; } }
	
	//Fonction qui ajoute un lien vers une classe Ã ajouter dans le dictionnaire de classe
	public int PushClassLink( Type pClass ) {
        _dict.push(pClass);
        return (_dict.length - 1);
    }
	
	/// <summary>
	/// Compares only the part after the last dot with each Type's ToString and returns the first
	/// matching id, or -1.
	/// </summary>
	public int FindIdByString(string className) {
		        for( int i = 0; i < _dict.length; i ++ ) {
			        Type pClass = _dict.vectorArray[i];
			
			        //On recup que le nom de la class sans le namespace
			        String[] tmp = className.Split(new char[] { "."[0] });
			        String myClassName = tmp[tmp.Length - 1];
			        String currentClassName = pClass.ToString();
			
			        if(currentClassName == myClassName)return i;	
		        }
		
        return -1;
    }
	
	public void ReplaceClassLinkDEBUG(Type pClass, int i) {
		if( _dict.vectorArray[i] == null ) new Error("Class at "+i +"is null. Can't replace");
		_dict.vectorArray[i] = pClass;
	}
	
	/// <summary>
	/// The registered class needs a parameterless constructor and must be a Sound; otherwise the
	/// wrapper receives null.
	/// </summary>
	public Sound2D CreateSound2DInstance(MetaSound2D metaSound){
        int i = metaSound.instanceType;
        if( _dict.vectorArray[i] == null )  new Error("Invalid ID");
			
        Type pClass = _dict.vectorArray[i];
		return new Sound2D( Activator.CreateInstance(pClass) as Sound );	
	}
	
	public MusicTrack CreateMusicInstance(MetaMusic metaMusic){
        int i = metaMusic.instanceType;
        if( _dict.vectorArray[i] == null )  new Error("Invalid ID");
			
        Type pClass = _dict.vectorArray[i];
		return new MusicTrack( Activator.CreateInstance(pClass) as Sound );		
	}
	
	
	public Type GetClassAt(int i) { return _dict.vectorArray[i]; }
	
	//PROPERTIES----------------------------------------------------------------------
	public int nbClass { get { return _dict.length; } }
}
