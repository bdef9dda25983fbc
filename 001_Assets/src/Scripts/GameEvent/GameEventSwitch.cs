/*
 * A circle-shaped collision object that reacts when something hits it: it passes the message
 * stored in its MetaGameEventSwitch to the GameEventManager that owns it. If the meta marks it as
 * destroyable, it then asks that manager to destroy it. Reads and writes of team go straight to
 * the meta.
 */
using System;

//////////////////////////////////////////////////////
//
//	GameEventSwitch
//
//	Objet qui envoi un message via le GameEventManager
//
//////////////////////////////////////////////////////

[Serializable]

public class GameEventSwitch : Circle, IHeurtable
{
	private bool _bIsDestroyed;
	
	public override void Destroy()
	{
		base.Destroy();
		if(_bIsDestroyed) return;
		_bIsDestroyed = true;
	}
	
	public virtual void OnHit( IHeurtable h, Collision2D oCol ) {
		MetaGameEventSwitch metaInfo = this.metaInfo as MetaGameEventSwitch;
		
		gameEventMgr.SendMessage((this.metaInfo as MetaGameEventSwitch).message);
		// The message goes out before the destroy request, so a destroyable switch still sends it
		// exactly once on the hit that removes it.
		if ( metaInfo.destroyable ) gameEventMgr.DestroyGameEventSwitch(this);
	}
	
	public virtual string team	{
		get{ return (this.metaInfo as MetaGameEventSwitch).team;	}
		set{ (this.metaInfo as MetaGameEventSwitch).team = value;	}
	}
	
	public virtual GameEventManager gameEventMgr	{	get{	return factoryObjectManager as GameEventManager;	}	}
	
	// pas d'owner support
	public virtual IHeurtableContainer getowner() {
		return null;
	}
	public virtual void setowner( IHeurtableContainer value ) {}
}
