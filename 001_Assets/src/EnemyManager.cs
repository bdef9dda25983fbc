/*
 * Enemy actor manager bound to the enemy layer id and built from an EnemyFactory.
 */
using System ;

[System.Serializable()]
public class EnemyManager : AddInSightActorManager {
	
	public EnemyManager( Game context , EnemyFactory enemyFactory ) : base( LevelLayer.ENEMY_ID , enemyFactory , typeof( MetaActor ) , typeof( Actor ) , context , "Enemy" ) {
	}
}
