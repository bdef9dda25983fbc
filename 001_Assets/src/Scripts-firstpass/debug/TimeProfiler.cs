/*
 * Lazily created singleton that times named code sections and lists the results under GameTree's
 * Time Profiler row, active only when VersionInfo allows debug time profiling. StartProfile names
 * a reusable DebugTree slot and records the start time. StopProfile appends the elapsed time and
 * attaches the slot to GameTree.msChild, so GameTree.Init must have run first. Only the latest
 * started section is tracked, so starts and stops must alternate. Reset rewinds the slot index so
 * the same rows are reused.
 */
using System ;

[System.Serializable()]
public class TimeProfiler {
	
	[System.NonSerialized]
	private static TimeProfiler _instance ;
	
	
	private UnityScript.Lang.Array _updatableTimeProfiler ;
	private int _profileTime ;
	private DebugTree _profilerChild ;
	private int _index ;
	private bool _init ;
	
	
	public TimeProfiler() {
	}
	
	private void Init() {
		if( !canProfile )
			return ;
		
		if( _init )
			return ;
		
		_updatableTimeProfiler = new UnityScript.Lang.Array() ;
		_index = 0 ;
		_init = true ;
	}
	
	public virtual void Reset() {
		
		if( !canProfile )
			return ;
		
		_index = 0 ;
	}
	
	public static void RemoveAllChild() {
		GameTree.msChild.RemoveAllChild() ;
	}
	
	
	public virtual void StartProfile( string name ) {
		
		if( !canProfile )
			return ;
		
		Init() ;
		
		if( _index >= _updatableTimeProfiler.length || _updatableTimeProfiler[ _index ] == null ) {
			DebugTree t = new DebugTree() ;
			_updatableTimeProfiler[ _index ] = t ;
			
		}
		
		_profilerChild = _updatableTimeProfiler[ _index ] as DebugTree;
		
		( _updatableTimeProfiler[ _index ] as DebugTree ).name = name ;
		_index ++ ;
		_profileTime = FlashUtils.getTimerFlash() ;
		
	}
	
	
	
	public virtual void StopProfile() {
		StopProfile( -1 ) ;
	}
	
	public virtual void StopProfile( int index ) {
		
		if( !canProfile || _profilerChild == null )
			return ;
		
		int profile = FlashUtils.getTimerFlash() - _profileTime ;
		
		_profilerChild.name += " : " + profile ;
		
		// A slot already under msChild is skipped by the duplicate check in AddChild and
		// AddChildAt, so it keeps its place.
		if( index == -1 )
			GameTree.msChild.AddChild( _profilerChild ) ;
		else
			GameTree.msChild.AddChildAt( _profilerChild , index ) ;
		
		_profilerChild = null ;
	}
	
	
	
	
	public static TimeProfiler instance {
		get {
			if( _instance == null )
				_instance = new TimeProfiler() ;
			return _instance ;
		}
	}
	
	private static bool canProfile {
		get { return ( VersionInfo.debugVersion && VersionInfo.canProfileTime ); }
	}
}
