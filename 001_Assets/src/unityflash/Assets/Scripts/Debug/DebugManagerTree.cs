/*
 * Debug tree node for any FactoryObjectManager. It builds one child per factory class at
 * construction and, on each Update, shows only the classes that have active or cached instances.
 * Each visible child is labelled "active/cached", and the totals are prefixed with managerName.
 * Children get no name until their first non-empty Update, and managerName should be set before
 * Update runs.
 */
using UnityScript.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class DebugManagerTree : DebugTree{
	
	private FactoryObjectManager _mgr;
	private Array _mgrChild; // Tableau des childs correspondant aux différentes classes
	private string _managerName;
	public DebugManagerTree(FactoryObjectManager mgr):base(){
		_mgr = mgr;
		_mgrChild = new Array();
		for (int i = 0; i < _mgr.factory.nbClass; i++) {
			DebugManagerTreeChild child = new DebugManagerTreeChild(_mgr.factory.GetClassAt(i));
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
		for (int i = 0; i < _mgr.factory.nbClass; i++) {
			int nbInCache = _mgr.factoryCache.GetNbInCacheById(i);
			int nbActive = _mgr.GetNbActiveById(i);
			DebugManagerTreeChild child = _mgrChild[i] as DebugManagerTreeChild;
			// For example, 0 active and 4 cached still counts as in use and is shown as "Type
			// (0/4)". Only 0/0 removes the node.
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
		name = _managerName+" ("+nbInstanceActive+"/"+nbInstanceInCache+")";
		
	}
	public virtual string managerName
	{
		get{
			return _managerName;
		}
		set{
			_managerName = value;
		}
	}
		
	
}
