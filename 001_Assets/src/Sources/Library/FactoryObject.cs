/*
 * Base for pooled game objects. Init links the object to its meta data and marks it live. Destroy
 * frees that meta data through MetaManager unless destroyMeta was cleared after Init, then marks
 * the object cached again. A new object starts in the cached state, so Init and Destroy are
 * expected to alternate.
 */
using System;

[Serializable]
public class FactoryObject {
	
	private MetaObject _metaInfo;
	private FactoryObjectManager _factoryObjectManager;
	
	private bool _isCached;
	private bool _canBeCached;
	private bool _destroyMeta;
	
	public int iInActive;
	public int iInArrayTemp;
	
	public FactoryObject() {
		_isCached = true;
		_canBeCached = true;
		_destroyMeta = true;
		iInActive = -1;
		iInArrayTemp = -1;
	}
	
	public virtual void Init(MetaObject metaInfo, Game context) {
		_metaInfo = metaInfo;
		if( !_isCached ) new Error("ERROR : FactoryObject already Init, Try calling Destroy() and don't forget your super.Destroy()");
		// Back-links the meta data to this object unless the object is itself a MetaObject.
		if ( this as MetaObject == null ) _metaInfo.factoryObject = this;
		
		_isCached = false;
		// Reset on each Init, so a cleared flag lasts for one life only.
		_destroyMeta = true;		
	}
	
	public virtual void Destroy() {
		if ( _isCached ) new Error("ERROR : FactoryObject already Destroyed");
		
		if ( this as MetaObject == null && _destroyMeta ) MetaManager.getinstance().DestroyMetaData( _metaInfo );
		
		_metaInfo = null;
		_isCached = true;
	}
	
	public virtual MetaObject metaInfo { get { return _metaInfo; } }
	public virtual FactoryObjectManager factoryObjectManager { get { return _factoryObjectManager; } set { _factoryObjectManager = value; } }
	
	public virtual bool canBeCached { get { return _canBeCached; } set { _canBeCached = value; } }
	public virtual bool destroyMeta{ get { return _destroyMeta; } set { _destroyMeta = value; } }
}
