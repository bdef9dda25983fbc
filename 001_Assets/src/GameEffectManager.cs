/// <summary>
/// Creates and destroys game effects on top of FactoryObjectManager. Every created effect goes
/// through InitGameFx, which registers it for updates and with the camera and attaches its
/// animation container to its layer. DestroyGameEffect undoes those steps after handing the actor
/// back to the base Destroy.
/// </summary>
[System.Serializable()]
public class GameEffectManager : FactoryObjectManager {
	
	public GameEffectManager( Game context , GameEffectFactory gameEffectFactory ) : base( gameEffectFactory , typeof( MetaActor ) , typeof( Actor ) , context , "Effect" ) {
	}
	
	protected virtual void InitGameFx( Actor gameEffect ) {
		context.AddUpdatable( gameEffect ) ;
		context.camera.AddActeur( gameEffect ) ;
				
		// Only ABOVE goes to the fore container; BELOW and any other id land in the back
		// container.
		if(( gameEffect.metaInfo as MetaGameEffect ).idContainer == GameEffectContainerId.ABOVE ) {
			gameEffect.layer.GetForeFxContainer().addChild( gameEffect.animationContainer ) ;
		} else {
			gameEffect.layer.GetBackFxContainer().addChild( gameEffect.animationContainer ) ;
		}
	}
	
	public virtual Actor CreateGameEffect( MetaGameEffect metaGameEffect ) {
		Actor gameEffect = Create( metaGameEffect ) as Actor ;
		InitGameFx( gameEffect ) ;
		return ( gameEffect );
	}
	
	public virtual GameEffect CreateStaticFx( int idAnim , int idContainer , int px , int py , MetaLayer metaLayer ) {
		// Defaults to one play without looping, so the effect destroys itself when its animation
		// first ends.
		return CreateStaticFx( idAnim , idContainer , px , py , metaLayer , 1 , false ) ;
	}
	
	public virtual GameEffect CreateStaticFx( int idAnim , int idContainer , int px , int py , MetaLayer metaLayer , int repeat , bool loop ) {
		MetaActor actorMeta = MetaManager.getinstance().CreateMetaGameEffect( (factory as GameEffectFactory).ID_GAME_FX_NORMAL , idAnim , idContainer , px , py , repeat , loop , metaLayer );
		
		GameEffect gameEffect = Create( actorMeta ) as GameEffect ;
		InitGameFx( gameEffect ) ;
		return ( gameEffect );
	}
	
	//draw background
	public virtual void DrawFx( int idAnim , int px , int py , float scaleX , float scaleY , int rotation , MetaLayer metaLayer ) {
		Actor gameEffect = CreateStaticFx( idAnim , GameEffectContainerId.ABOVE , px , py , metaLayer ) ;
		
		gameEffect.animationContainer.scaleX = scaleX ;
		gameEffect.animationContainer.scaleY = scaleY ;
		gameEffect.animationContainer.rotation = rotation ;
		// The effect exists only long enough to be drawn onto the background and is destroyed
		// right away.
		gameEffect.DrawOnBackground() ;
		DestroyGameEffect( gameEffect ) ;
	}
	
	public virtual void DestroyGameEffect( Actor gameEffect ) {
		
		if( gameEffect.animationContainer.parent != null )
			gameEffect.animationContainer.parent.removeChild( gameEffect.animationContainer ) ;
		
		Destroy( gameEffect ) ;
		context.RemoveUpdatable( gameEffect ) ;
		context.camera.RemoveActeur( gameEffect ) ;
	}
	
	public virtual void DestroyAll(){
		// Always removes the first active object; the loop ends only as DestroyGameEffect lowers
		// numActive.
		while( numActive > 0 )
			DestroyGameEffect( activeFactoryObjects[ 0 ] as Actor ) ;
	}
}
