/*
 * Tracks the live objects of one factory. Create counts the meta data's type id, takes an instance
 * from the FactoryCache, links it to this manager, initialises it and adds it to the active list.
 * Destroy reverses this and returns the object to the cache when it allows caching, before calling
 * the object's own Destroy. Per-type counts sit in an array sized to the factory's class count at
 * construction, so ids at or beyond that count throw.
 */
using System;
using UnityScript.Lang;


[Serializable]
public class FactoryObjectManager {

	private FactoryCache _factoryCache;
	private Type _metaObjectClass;
	private Type _factoryObjectClass;
	private FactoryObjectArray _activeFactoryObjects;
	private int[] _activeById;
	
	private Game _context;
	private string _name;

	public FactoryObjectManager(ObjectFactory objFactory, Type metaObjectClass,  Type factoryObjectClass, Game context, String name) {
		_factoryCache = new FactoryCache(objFactory);
		_metaObjectClass = metaObjectClass;
		_factoryObjectClass = factoryObjectClass;
		_context = context;
		
		_activeFactoryObjects = new FactoryObjectArray();
		_activeById = new int[objFactory.nbClass];
		for(int i = 0; i < _activeById.Length; i ++) _activeById[i] = 0;
		_name = name;
	}
	
	private void AddFactoryObject( FactoryObject obj ) { _activeFactoryObjects.push( obj ); }
	private void RemoveFactoryObject( FactoryObject obj ) { _activeFactoryObjects.RemoveObject( obj ); }
	
	protected FactoryObject Create(MetaObject metaObject) {
		AddNumberAtId( metaObject.instanceType, 1);
		
		FactoryObject factoryObject = _factoryCache.GetFactoryObject( metaObject );
		factoryObject.factoryObjectManager = this;
		factoryObject.Init( metaObject,  _context);
		AddFactoryObject( factoryObject );
		
		
		return factoryObject;	
	}

	/// <summary>
	/// Reads metaInfo first because the object's own Destroy at the end clears it; caching is done
	/// before that call.
	/// </summary>
	protected void Destroy( FactoryObject factoryObject ) {
		AddNumberAtId( factoryObject.metaInfo.instanceType, -1);
		
		factoryObject.factoryObjectManager = null;
		RemoveFactoryObject( factoryObject );
		if ( factoryObject.canBeCached )_factoryCache.AddToCache( factoryObject );
		factoryObject.Destroy();
	}
	
	/// <summary>
	/// Decrements i after each removal because Destroy takes the object out of the active list and
	/// shifts the next one into slot i; entries without meta data are skipped.
	/// </summary>
	public void DestroyAllOfId(int id ) {
		for(int i = 0; i < _activeFactoryObjects.length; i ++) {
			FactoryObject tmpFactObj = _activeFactoryObjects.vectorArray[i];
			if( tmpFactObj.metaInfo != null && tmpFactObj.metaInfo.instanceType == id ) {
				Destroy( tmpFactObj );
				i--;
			}
		}
	}
	
	private void AddNumberAtId(int id, int mod) {
		_activeById[id] = _activeById[id] + mod;
	}

	//PROPERTIES -------------------------------------------------
	public virtual int GetNbActiveById( int id ) { return _activeById[id]; }	
	public virtual FactoryObject[] activeFactoryObjects { get { return _activeFactoryObjects.vectorArray; } }
	public virtual int numActive { get { return _activeFactoryObjects.length; } }
	public virtual FactoryCache factoryCache { get { return _factoryCache; } }
	public virtual ObjectFactory factory { get { return _factoryCache.factory; } }
	public virtual Game context { get { return _context; } }
	public virtual string name { get { return _name; } }
	//-------------------------------------------------

}
