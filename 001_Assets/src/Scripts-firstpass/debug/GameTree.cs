/*
 * Static builder and updater of the game's debug tree. Init runs at most once: it creates the
 * root, its fixed sections, one entry per manager and stats group, and several live readouts whose
 * callbacks rename their own row on every update. Update is called per frame. It makes sure Init
 * has run, updates the whole tree, refreshes the FPS and memory rows, and rebuilds the stats
 * section when new stats groups appear. DoCallback routes typed messages to the registered debug
 * commands.
 */
using System ;
using UnityEngine ;

[System.Serializable()]
public class GameTree {
	
	[System.NonSerialized]
	private static float _initTime = -1;
	[System.NonSerialized]
	private static float _timeNow = -1;
	[System.NonSerialized]
	private static float _timeDif = -1;
	[System.NonSerialized]
	private static float _nFPS = 60 ;
	
	
	[System.NonSerialized]
	private static DebugTree _debugTree ;
	
	[System.NonSerialized]
	private static float _nFrame = 0 ;
	[System.NonSerialized]
	private static string _text ;
	[System.NonSerialized]
	private static Point _objPos ;
	
	[System.NonSerialized]
	private static DebugTree _logicChild ;
	[System.NonSerialized]
	private static DebugTree _miscChild ;
	[System.NonSerialized]
	private static DebugTree _statsChild ;
	[System.NonSerialized]
	public static DebugTree msChild ;
	
	
	[System.NonSerialized]
	private static DebugTree _fpsChild ;
	[System.NonSerialized]
	private static DebugTree _memChild ;
	
	[System.NonSerialized]
	private static UnityScript.Lang.Array _callbacks ;
	
	public GameTree() {
	}
	
	public static void Init( Game context ) {
		
		// Guards against building a second tree; GetTree and Update call Init every time and rely
		// on this.
		if( _debugTree != null )
			return ;
		
		_debugTree = new DebugTree() ;
		_debugTree.name = "Debug" ;
		_debugTree.Open() ;
		
		
		DebugLevelTree debuglevelTree = new DebugLevelTree() ;
		
		
		AddChildAt( "Logical Managers" , _debugTree );
		_debugTree.AddChild( debuglevelTree ) ;
		AddChildAt( "Misc." , _debugTree );
		AddChildAt( "Stats." , _debugTree ) ;
		AddChildAt( "Time Profiler" , _debugTree ) ;
		
		// These indexes follow the insertion order above: 0 managers, 1 level tree, 2 misc, 3
		// stats, 4 time profiler. Adding a section earlier shifts them.
		_logicChild = _debugTree.GetChildAt( 0 ) ;
		_miscChild = _debugTree.GetChildAt( 2 ) ;
		_statsChild = _debugTree.GetChildAt( 3 ) ;
		msChild = _debugTree.GetChildAt( 4 ) ;
		
		AddAnimationChild() ;
		AddManagerChild( context.ammoManager );
		AddManagerChild( context.behaviorManager ) ;
		AddManagerChild( context.gameEffectManager ) ;
		AddManagerChild( context.enemyManager ) ;
		AddManagerChild( PhysicManager.getinstance() ) ;
		AddManagerChild( context.heroManager ) ;
		AddManagerChild( context.itemManager ) ;
		AddManagerChild( context.gameEventManager ) ;
		AddSfxChild();
		
		AddManagerChild( MetaManager.getinstance() ) ;
		
		AddManagerChild( ScreenManager.getinstance() ) ;
		
		AddManagerChild( context.weaponManager ) ;
		
		
		_fpsChild = new DebugTree() ;
		_miscChild.AddChild( _fpsChild ) ;
		
		
		_memChild = new DebugTree() ;
		_miscChild.AddChild( _memChild ) ;
		
		
		
		AddChildWithCallBack( new ChildCallable( NbUpdatable ) , typeof( GameTree ) , context );
		AddChildWithCallBack( new ChildCallable( MousePos ) , typeof( GameTree ) , context ) ;
		AddChildWithCallBack( new ChildCallable( NbLevelPart ) , typeof( GameTree ) , context ) ;
		AddChildWithCallBack( new ChildCallable( NbHeroLineInView ) , typeof( GameTree ) , context ) ;
		AddChildWithCallBack( new ChildCallable( NbHeroCircleInView ) , typeof( GameTree ) , context ) ;
		
		AddChildWithCallBack( new ChildCallable( LoaderInfo ) , typeof( GameTree ) , context ) ;
		
		foreach( StatsGroup statsGroup in StatsGroup.getallStatsGroup() )
			AddStats( statsGroup ) ;
		
		
		_miscChild.Open() ;
		_objPos = new Point() ;
		// AddDebugCallback needs Init to have run first, since this list only exists from here on.
		_callbacks = new UnityScript.Lang.Array() ;
		
		
		// Registers the clearsave command, which clears both FileManager and the saved-file API
		// data.
		AddDebugCallback( new DebugCallback( "clearsave" , new MessageCallable( ClearSaveFile ) , typeof( GameTree ) , new UnityScript.Lang.Array( new object[] { null } ) ) );
	}
	
	private static void ClearSaveFile( string s ) {
		FileManager.getinstance().Clear() ;
		ExternalAPIManager.getSavedFileAPI().ClearData() ;
	}
	
	public static void AddChildWithCallBack( Boo.Lang.ICallable fct , object scope , Game context ) {
		if( _miscChild == null )
			Init( context ) ;
		DebugTree bidon = AddChildAt( "" , _miscChild );
		// The argument array puts the Game first and the new row second, the order ChildCallable
		// unpacks. Each readout therefore rewrites the name of its own row whenever
		// DebugTree.Update fires the callback.
		bidon.updateCallBack = new Callback( fct , scope , new UnityScript.Lang.Array( context , bidon ) );
	}
	
	public static void AddDebugCallback( DebugCallback d ) {
		_callbacks.push( d );
	}
	
	public static void DoCallback( string msg ) {
		
		for( int i = 0 ; i < _callbacks.length ; i++ ) {
			DebugCallback d = _callbacks[ i ] as DebugCallback ;
			
			// This is a case-insensitive substring match. Only the first matching command runs,
			// and it gets the whole message; for example, "ClearSave please" triggers clearsave.
			if( msg.ToLower().IndexOf( d.msg.ToLower() ) != -1 ) {
				d.DoCallbackWithMsg( msg ) ;
				break ;
			}
		}
	}
	
	
	
	private static void NbUpdatable( Game context , DebugTree child ) {
		child.name = "IUpdatable : " + context.GetNBUpdatable() ;
	}
	
	private static void MousePos( Game context , DebugTree child ) {
		_objPos.x = context.mouseX ;
		_objPos.y = context.mouseY ;
		
		// Without an action layer and its metaLayer, the raw mouse coordinates are shown
		// unconverted.
		if( context.actionLayer != null && context.actionLayer.metaLayer != null )
			_objPos = context.camera.ConvertPointToMoteur( _objPos , context.actionLayer ) ;
		
		child.name = "Mouse Position : " + "(" + Math.round( _objPos.x ) + "," + Math.round( _objPos.y ) + "," + Math.round( context.camera.GetZ() ) + ")" ;
	}
	
	private static void NbLevelPart( Game context , DebugTree child ) {
		if( context.actionLayer != null )
			child.name = "Level Parts : " + context.actionLayer.GetLevelPartContainer().numChildren ;
	}
	
	private static void NbHeroLineInView( Game context , DebugTree child ) {
		if( context.GetPlayer1() != null )
			child.name = "Hero Lines : " + context.GetPlayer1().GetLineInView().length ;
	}
	
	private static void NbHeroCircleInView( Game context , DebugTree child ) {
		if( context.GetPlayer1() != null )
			child.name = "Hero Circles : " + context.GetPlayer1().GetPointInView().length ;
	}
	
	
	private static void LoaderInfo( Game context , DebugTree child ) {
		child.name = "SiteUrl : " + "TODO" ;
	}
	
	
	
	
	
	private static DebugTree AddChildAt( string name , DebugTree parent ) {
		DebugTree child = new DebugTree() ;
		child.name = name ;
		parent.AddChild( child ) ;
		
		return child ;
	}
	
	public static void AddManagerChild( FactoryObjectManager manager ) {
		DebugManagerTree managerTree = new DebugManagerTree( manager ) ;
		managerTree.managerName = manager.name ;
		
		
		_logicChild.AddChild( managerTree ) ;
	}
	
	public static void AddStats( StatsGroup statsGroup ) {
		DebugStatsTree stats = new DebugStatsTree( statsGroup ) ;
		_statsChild.AddChild( stats );
	}
	
	public static void AddAnimationChild() {
		DebugAnimationManagerTree checkTree = new DebugAnimationManagerTree() ;
		_logicChild.AddChild( checkTree ) ;
	}
	
	
	public static void AddSfxChild() {
		DebugSfxManagerTree checkTree = new DebugSfxManagerTree() ;
		_logicChild.AddChild( checkTree ) ;
	}
	
	
	
	public static DebugTree GetTree( Game context ) {
		Init( context ) ;
		return _debugTree ;
	}
	
	public static void Update( Game context ) {
		if( context == null )
			return ;
		
		Init( context ) ;
		
		_debugTree.Update( context ) ;
		
		string mem = " ??? Mb" ;
		
		// The FPS label is written before the frame counter below, so it shows the value from the
		// last completed window.
		_fpsChild.name = "FPS : " + _nFPS ;
		_memChild.name = "MEM : " + mem ;
		
		
		_nFrame ++ ;
		_timeNow = FlashUtils.getTimerFlash() ;
		// _initTime starts at -1, so the first update opens the first timing window.
		if( _initTime < 0 )
			_initTime = _timeNow ;
		
		// Counts updates over windows of 1000 timer units. For example, 58 updates before the
		// timer passes the mark set _nFPS to 58 and restart the count.
		if( _timeNow - _initTime >= 1000 ) {
			_nFPS = _nFrame ;
			_nFrame = 0 ;
			_initTime = _timeNow ;
		}
		
		
		// The stats section is rebuilt in full only when there are more groups than rows; fewer
		// groups leave the old rows in place.
		if( StatsGroup.getallStatsGroup().length > _statsChild.numChild ) {
			_statsChild.RemoveAllChild() ;
			foreach( StatsGroup statsGroup in StatsGroup.getallStatsGroup() )
				AddStats( statsGroup );
		}
	}
	
	private sealed class ChildCallable : Boo.Lang.ICallable {
		private readonly Action<Game , DebugTree> _fct ;
		
		public ChildCallable( Action<Game , DebugTree> fct ) {
			_fct = fct ;
		}
		
		public object Call( object[] args ) {
			_fct( args[ 0 ] as Game , args[ 1 ] as DebugTree ) ;
			return null ;
		}
	}
	
	private sealed class MessageCallable : Boo.Lang.ICallable {
		private readonly Action<string> _fct ;
		
		public MessageCallable( Action<string> fct ) {
			_fct = fct ;
		}
		
		public object Call( object[] args ) {
			// Missing arguments give a null message instead of an exception.
			_fct( args != null && args.Length > 0 ? args[ 0 ] as string : null ) ;
			return null ;
		}
	}
}
