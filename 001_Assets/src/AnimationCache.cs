/// <summary>
/// Pools FlashAnimation instances by the instanceType of their meta animation, so that finished
/// animations are reused instead of rebuilt by the AnimationFactory. GetFactoryObject takes a
/// pooled instance when that type's pool has one and otherwise asks the factory for a new one.
/// AddToCache returns an instance to its pool and records the type id as active. ClearCache and
/// GetNbInCache visit only the active ids.
/// </summary>
[System.Serializable()]
public class AnimationCache
{
	
	//factory reference
	private AnimationFactory _factory;
	/// <summary>
	/// Holds one pool per class id, sized to factory.nbClass at construction, so an instanceType
	/// must be below the number of classes registered at that time. AddToCache creates each pool on
	/// first use.
	/// </summary>
	private FlashAnimationArray[] _cache;
	//active cache id
	private intArray _activeCacheId;
	
	public AnimationCache( AnimationFactory factory )
	{
		_factory = factory ;
		_cache = new FlashAnimationArray[ factory.nbClass ];
		_activeCacheId = new intArray();
	}
	
	public virtual FlashAnimation GetFactoryObject( MetaAnimation metaAnimation )
	{
		int instanceType = metaAnimation.instanceType ;
		FlashAnimation element = null ;
		FlashAnimationArray cache = _cache[ instanceType ] ;
		
		if( cache != null && cache.length > 0 )
			element = cache.shift() ;
		else
			element = _factory.CreateAnimationInstance( metaAnimation ) ;
		
		return ( element );
	}
	
	
	public virtual void AddToCache( FlashAnimation gameElement )
	{
		int instanceType = gameElement.metaAnimation.instanceType ;
		FlashAnimationArray cache = null ;
		
		if( _cache[ instanceType ] == null )
			_cache[ instanceType ] = new FlashAnimationArray();
		
		cache = _cache[ instanceType ] ;
		cache.push( gameElement ) ;
		_activeCacheId.AddIfNotIn( instanceType );
	}
	
	public virtual int GetNbInCacheById( int id )
	{
		return ( _cache[ id ] != null ? _cache[ id ].length : 0 );
	}
	
	public virtual void ClearCache()
	{
		FlashAnimationArray cache = null ;
		FlashAnimation element = null ;
		int i = 0 ;
		
		for( ; i < _activeCacheId.length ; ++i )
		{
			cache = _cache[ _activeCacheId.vectorArray[ i ] ] ;
			while( cache.length > 0 )
			{
				element = cache.pop() ;
				
				SymbolManager.getInstance().CacheDisplayObject( element );
			}
			cache.Clear() ;
		}
		_activeCacheId.Clear() ;
	}
	
	public virtual int GetNbInCache()
	{
		int nbInCache = 0 ;
		for( int i = 0 ; i < _activeCacheId.length ; ++i )
			nbInCache += GetNbInCacheById( _activeCacheId.vectorArray[ i ] );
		return nbInCache ;
	}
	
	
	public virtual AnimationFactory factory { get { return _factory ; } }
}
