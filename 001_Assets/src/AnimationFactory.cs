/// <summary>
/// Registry of animation classes, indexed in the order they are pushed. PushClassLink appends a
/// type and returns its index, which later serves as MetaAnimation.instanceType. The constructor
/// runs the AddGameClass hook before registering FlashAnimation, so game classes take the lowest
/// ids. CreateAnimationInstance instantiates the type at an id through its parameterless
/// constructor. FindIdByString maps a dotted class name back to an id.
/// </summary>
[System.Serializable()]
public class AnimationFactory
{	
	//types
	private SystemTypeArray _dict ;
	private int _empty ;

	private int _eldemexHintFF3 ;
	private int _eldemexHintFP10 ;
	private int _flashNeededScreen ;
	private int _cheatScreen ;
	private int _adShower ;
	
	public AnimationFactory()
	{
		_dict = new SystemTypeArray();
		AddGameClass() ;
		AddEngineClass();
	}
	
	protected virtual void AddGameClass() {}
	
	private void AddEngineClass()
	{
		_empty = PushClassLink( typeof( FlashAnimation ) );
	}
	
	//called by a player to add his class to the list
	public int PushClassLink( System.Type pClass )
	{
		_dict.push( pClass ) ;
		
		// Ids are 0-based: the first class pushed gets 0, and nbClass grows by one per push.
		return ( _dict.length - 1 );
	}
	
	public void ReplaceClassLinkDEBUG( System.Type pClass , int i )
	{
		if( _dict.vectorArray[ i ] == null )
			new Error( "Class at " + i + "is null. Can't replace" ) ;
		_dict.vectorArray[ i ] = pClass;
	}
	
	
	public FlashAnimation CreateAnimationInstance( MetaAnimation metaObject )
	{
		int idType = metaObject.instanceType ;
		
		if( _dict.vectorArray[ idType ] == null )
			new Error( "Invalid ID" );
		
		System.Type pClass = _dict.vectorArray[ idType ] ;
		// The result is null when the registered type is not a FlashAnimation.
		return System.Activator.CreateInstance( pClass ) as FlashAnimation;
	}
	
	public int FindIdByString( string className )
	{
		string[] allStr = className.Split( '.' ) ;
		string classNameCut = allStr[ allStr.Length - 1 ] ;
		
		//hack pour permettre de recuperer facilement l ID de an animation , car une animation est une classe
		//qui herite de FlashAnimation.
		
		if( classNameCut == "Animation" )
			classNameCut = "FlashAnimation" ;
		
		// FlashAnimation dans la lib , Animation pour les designers.
		
		for( int i = 0 ; i < _dict.length ; ++i )
		{
			System.Type classRef = _dict.vectorArray[ i ] ;
			string strRef = classRef.ToString() ;
			
			// Type.ToString gives the namespace-qualified name, so only types without a namespace
			// can match the last segment. For example, "a.b.Hero" returns the first index holding
			// a type named Hero, or -1 if there is none.
			if( strRef == classNameCut )
				return i ;
		}
		return -1 ;
	}
	
	public virtual int GetAnimationAssetGroup( AnimationAsset a )
	{
		return ( -1 );
	}
	
	public virtual int ID_ELDEMEX_HINT_FF3 { get { return ( _eldemexHintFF3 ); } }
	public virtual int ID_ELDEMEX_HINT_FP10 { get { return ( _eldemexHintFP10 ); } }
	public virtual int ID_EMPTY { get { return ( _empty ); } }
	public virtual int ID_FLASH_NEEDED { get { return ( _flashNeededScreen ); } }
	public virtual int ID_CHEAT_DETECTED { get { return ( _cheatScreen ); } }
	public virtual int ID_SCREEN_AD_SHOWER { get { return ( _adShower ); } }
	public System.Type GetClassAt( int i ) { return ( _dict.vectorArray[ i ] ) ; }
	public int nbClass { get { return ( _dict.length ) ; } }
}
