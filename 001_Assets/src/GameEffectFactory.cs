/// <summary>
/// Object factory that registers GameEffect after the AddGameClass hook and exposes its id as
/// ID_GAME_FX_NORMAL.
/// </summary>
[System.Serializable()]
public class GameEffectFactory : ObjectFactory {
	
	private int _gameFx ;
	
	public GameEffectFactory() {
		AddGameClass() ;
		AddEngineClass();
	}
	
	protected virtual void AddGameClass() {}
	
	private void AddEngineClass() {
		_gameFx = PushClassLink( typeof( GameEffect ) ) ;
	}
	
	public virtual int ID_GAME_FX_NORMAL {
		get { return _gameFx ; }
	}
}
