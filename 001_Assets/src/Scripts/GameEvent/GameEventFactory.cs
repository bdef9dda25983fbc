/*
 * Registers the GameEventSwitch class with the base factory and keeps the id that PushClassLink
 * returns, so that managers can stamp this id on a meta object before creating an instance.
 */
using System;

//////////////////////////////////////////////////////
//
//	GameEventFactory
//
//	Factory des gameEvent de base
//
//////////////////////////////////////////////////////

[Serializable]

public class GameEventFactory	:	ObjectFactory
{
	private	int _gameEventSwitch;

	public GameEventFactory()
	{
		AddGameClass();
		AddEngineClass();
	}

	protected
	virtual void AddGameClass()
	{
	}
	
	private
	void AddEngineClass()
	{
		_gameEventSwitch	=	PushClassLink(typeof(GameEventSwitch));	
	}

	public virtual int ID_GAME_EVENT_SWITCH{	get{	return _gameEventSwitch;	}	}
}
