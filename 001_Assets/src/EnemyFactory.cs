/*
 * Object factory for enemies that exposes only an empty AddGameClass hook.
 */
using System ;

[System.Serializable()]
public class EnemyFactory : ObjectFactory {
	
	public EnemyFactory( ) {
		
		AddGameClass() ;
		AddEngineClass();
	}
	
	protected virtual void AddGameClass() {}
	
	private void AddEngineClass() {}
}
