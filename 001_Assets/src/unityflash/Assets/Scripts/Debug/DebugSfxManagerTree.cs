/*
 * Debug tree node summarizing the sound-effect manager. The constructor creates one named child
 * per class known to SfxManager's factory, matched by index. Each Update shows only the classes
 * with active or cached instances, labels them "active/cached", and names this node "Sfx" with the
 * totals. For example, 1 active and 2 cached across all classes gives "Sfx :  (1/2)".
 */
using UnityScript.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class DebugSfxManagerTree : DebugTree{

	private Array _mgrChild; // Tableau des childs correspondant aux différentes classes

	public DebugSfxManagerTree():base(){
		_mgrChild = new Array();
		for (int i = 0; i < SfxManager.getfactory().nbClass; i++) {
			DebugManagerTreeChild child = new DebugManagerTreeChild(SfxManager.getfactory().GetClassAt(i));
			child.name = SfxManager.getfactory().GetClassAt(i).ToString();
			_mgrChild.push(child);	
		}
	}
	
		// surchage de la méthode objet
	public override void Update(Game context)
	{
		base.Update(context);			
		int nbInstanceActive = 0;
		int nbInstanceInCache = 0;
		// Mis à jour des childs
		for (int i = 0; i < SfxManager.getfactory().nbClass; i++) {
			int nbInCache = SfxManager.getfactoryCache().GetNbInCacheById(i);
			int nbActive = SfxManager.getinstance().GetNbActiveById(i);
			DebugManagerTreeChild child = _mgrChild[i] as DebugManagerTreeChild;
			if(nbInCache + nbActive > 0){
				AddChild(child);
				child.name = child.myClass.ToString()+" ("+nbActive+"/"+nbInCache+")";
			}else{
				RemoveChild(child);
			}
			nbInstanceActive +=nbActive;
			nbInstanceInCache += nbInCache;
		}
		// Mis à jour du tree
		name = "Sfx : "+" ("+nbInstanceActive+"/"+nbInstanceInCache+")";
		
	}
	
}
