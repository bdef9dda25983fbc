using System;

//////////////////////////////////////////////////////
//
//	GameEventManager
//
//	Manager de GameEvent
//
//////////////////////////////////////////////////////

[Serializable]

public class GameEventManager : FactoryObjectManager
{	
	public GameEventManager( Game context, GameEventFactory gameEventFactory)
		: base(gameEventFactory, typeof(MetaObject), typeof(FactoryObject), context, "Game Switch")
	{
	}

	/// <summary>
	/// Stamps the switch class ID into the meta before Create, then registers the new switch with
	/// its layer for the team named in the meta.
	/// </summary>
	public virtual GameEventSwitch CreateGameEventSwitch(	MetaGameEventSwitch metaGameEventSwitch )
	{
		// Create picks the class from instanceType, so this must be set before Create is called.
		metaGameEventSwitch.instanceType = (factory as GameEventFactory).ID_GAME_EVENT_SWITCH;
		GameEventSwitch oSwitch = Create(metaGameEventSwitch) as GameEventSwitch;
		
		// Add to Game Level Event concern team
		int teamNumber = (int)context.teamFactory.GetTeamNumberByName(metaGameEventSwitch.team);
		(metaGameEventSwitch.metaLayer.factoryObject as LevelLayer).AddTeamCollision(oSwitch, teamNumber);
		
		// return switch
		return oSwitch;
	}
		
	/// <summary>
	/// Undoes the layer registration before the switch goes back through Destroy. The team is
	/// looked up by name again, so it must still match the name used in CreateGameEventSwitch.
	/// </summary>
	public virtual void DestroyGameEventSwitch(GameEventSwitch gameEventSwitch)
	{
		// Remove To Game Level Event concern team
		MetaGameEventSwitch metaObj = gameEventSwitch.metaInfo as MetaGameEventSwitch;
		(metaObj.metaLayer.factoryObject as LevelLayer).RemoveTeamCollision(gameEventSwitch, context.teamFactory.GetTeamNumberByName(metaObj.team));

		Destroy(gameEventSwitch);
	}
	
	/// <summary>
	/// Relays the message to the current level event; a current level event must exist when this is
	/// called.
	/// </summary>
	public virtual void SendMessage( string s ) {
		context.levelEventManager.GetCurrentLevelEvent().OnMessage(context, s);
	}
	
	// La destuction d'un switch peu entrainer la destruction d'autre switch, donc on ne peut pas boucler dessus
	public virtual void DestroyAllEventSwitch() {
		while ( numActive > 0 ) DestroyGameEventSwitch((GameEventSwitch)activeFactoryObjects[0]);
	}
	
	public virtual GameEventFactory typedFactory	{	get{	return factory as GameEventFactory;	}	}
}
