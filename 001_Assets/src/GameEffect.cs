/*
 * Actor that plays one FlashAnimation chosen by its MetaGameEffect. Unless repeat is -1, it asks
 * its GameEffectManager to destroy it after a set number of plays.
 */
using System ;


[System.Serializable()]
public class GameEffect : Actor {

	private FlashAnimation _animation ;
	
	public GameEffect() {
	}
	
	public override void Init( MetaObject metaObject , Game context ) {
		base.Init( metaObject , context ) ;
		
		MetaGameEffect metaGameEffect = metaObject as MetaGameEffect ;
		
		
		_animation = AnimationManager.getinstance().CreateAnimation( metaGameEffect.idAnim ) ;
		_animation.looping = metaGameEffect.loop ;
		
		// A repeat of -1 registers no end callback, so the effect lives until something else
		// destroys it.
		if(( metaInfo as MetaGameEffect ).repeat != -1 )
			_animation.AddEndCallback( new Callback( new EndCallable( EndAnim ) , this , null ) ) ;
		
		animationContainer.addChild( _animation ) ;
	}
	
	public override void Destroy() {
		base.Destroy() ;
		
		
		AnimationManager.getinstance().Destroy( _animation ) ;
		Utils.LazyRemoveFromParent( _animation ) ;
		
	}
		
	public override void Update( Game context ) {
		_animation.Update( context ) ;
	}
	
	protected virtual void EndAnim() {
		
		if(( metaInfo as MetaGameEffect ).repeat != -1 ) {
			( metaInfo as MetaGameEffect ).repeat = ( metaInfo as MetaGameEffect ).repeat - 1 ;
			
			if(( metaInfo as MetaGameEffect ).repeat <= 0 )
				( factoryObjectManager as GameEffectManager ).DestroyGameEffect( this ) ;
		}
	}

	
	public virtual FlashAnimation animation {
		get { return _animation ; }
	}
	
	private sealed class EndCallable : Boo.Lang.ICallable {
		private readonly Action _fct ;
		
		public EndCallable( Action fct ) {
			_fct = fct ;
		}
		
		public object Call( object[] args ) {
			_fct() ;
			return null ;
		}
	}
}
