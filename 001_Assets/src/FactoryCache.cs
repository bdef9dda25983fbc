/// <summary>
/// Pools FactoryObject instances per instanceType for an ObjectFactory, so released objects are
/// reused before the factory builds new ones. Each GetFactoryObject overload takes from the pool of
/// the given or meta-derived type and falls back to the factory. Each AddToCache overload pushes
/// into that pool, creating it on first use, and marks the type id active. Counting and clearing
/// visit only the active ids.
/// </summary>
[System.Serializable()]
public class FactoryCache
{
	
	//factory reference
	private ObjectFactory _factory;
	/// <summary>
	/// Sized once to factory.nbClass, so any instanceType must be below the class count the factory
	/// had when this cache was built.
	/// </summary>
	private FactoryObjectArray[] _cache;
	//active cache id
	private intArray _activeCacheId;
	
	public FactoryCache( ObjectFactory factory )
	{
		_factory = factory ;
		_cache = new FactoryObjectArray[ factory.nbClass ];
		_activeCacheId = new intArray();
	}
	
	
	public virtual FactoryObject GetFactoryObject( int instanceType )
	{
		FactoryObject element = null ;
		FactoryObjectArray cache = _cache[ instanceType ] ;
		if( cache != null && cache.length > 0 )
			element = cache.shift() ;
		else
			element = _factory.CreateFactoryObjectInstance( instanceType ) ;
		
		return ( element );
	}
	
	public virtual FactoryObject GetFactoryObject( MetaObject metaObject )
	{
		int instanceType = metaObject.instanceType ;
		FactoryObject element = null ;
		FactoryObjectArray cache = _cache[ instanceType ] ;
		
		if( cache != null && cache.length > 0 )
			element = cache.shift() ;
		else
			element = _factory.CreateFactoryObjectInstance( metaObject ) ;
		
		return ( element );
	}
	
	
	/// <summary>
	/// The caller chooses the pool, which may differ from the object's own metaInfo.instanceType.
	/// </summary>
	public virtual void AddToCache( FactoryObject gameElement , int instanceType )
	{
		FactoryObjectArray cache = null ;
		
		if( _cache[ instanceType ] == null )
			_cache[ instanceType ] = new FactoryObjectArray();
		
		cache = _cache[ instanceType ] ;
		cache.push( gameElement ) ;
		_activeCacheId.AddIfNotIn( instanceType );
	}
	
	public virtual void AddToCache( FactoryObject gameElement )
	{
		int instanceType = gameElement.metaInfo.instanceType ;
		FactoryObjectArray cache = null ;
		
		if( _cache[ instanceType ] == null )
			_cache[ instanceType ] = new FactoryObjectArray();
		
		cache = _cache[ instanceType ] ;
		cache.push( gameElement ) ;
		_activeCacheId.AddIfNotIn( instanceType );
	}
	
	public virtual int GetNbInCacheById( int id )
	{
		return ( _cache[ id ] != null ? _cache[ id ].length : 0 );
	}
	
	public virtual int GetNbInCache()
	{
		int nbInCache = 0 ;
		for( int i = 0 ; i < _activeCacheId.length ; ++i )
			nbInCache += GetNbInCacheById( _activeCacheId.vectorArray[ i ] );
		return nbInCache ;
	}
	
	public virtual void ClearCache()
	{
		int i = 0 ;
		for( ; i < _activeCacheId.length ; ++i )
			_cache[ _activeCacheId.vectorArray[ i ] ].Clear() ;
		_activeCacheId.Clear() ;
	}
	
	
	public virtual ObjectFactory factory { get { return _factory ; } }
}
