/*
 * Creates, tracks and destroys ammo actors through the factory, and applies one-off area damage.
 * CreateAmmo and DestroyAmmo form a pair: the first attaches the actor's animation to its layer's
 * ammo container and registers the actor with the camera and the update list, and the second
 * undoes that before destroying it. DoDamageAt reuses one hidden AmmoMelee as the damage source
 * and moves it to each new spot. The add and remove target methods hand a collision to every
 * active ammo whose target team shares a bit with the given team.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;


[Serializable]
public class AmmoManager : FactoryObjectManager
{
	private AmmoMelee _dmgAmmo;
	
	private Circle[] _doDamageArray;

	public AmmoManager(Game context, AmmoFactory ammoFactory) : base(ammoFactory, typeof(MetaAmmo), typeof(IAmmo), context, "Ammo")
	{
		// One-slot array, reused to pass a single target to CheckCollision.
		_doDamageArray = new Circle[1];
	}

	public virtual void DoDamageAt(Game context, int px, int py, float vx, float vy, int rayon, int dmg, int team, IHeurtableContainer owner, MetaLayer metaLayer)
	{
		DoDamageAtTEST(context, px, py, vx, vy, rayon, dmg, team, owner, metaLayer);
	}

	public virtual void DoDamageAtTEST(Game context, int px, int py, float vx, float vy, int rayon, int dmg, int team, IHeurtableContainer owner, MetaLayer metaLayer)
	{
		// On the first call only, build the shared AmmoMelee and then detach it from the display,
		// the camera and the update list. Its own Update therefore never runs, and it deals damage
		// only through this method.
		if (RuntimeServices.EqualityOperator(_dmgAmmo, null))
		{
			MetaAmmo metaAmmo = MetaManager.getinstance().CreateMetaAmmo((context.ammoManager.factory as AmmoFactory).ID_AMMO_MELEE, metaLayer, team, owner);
			metaAmmo.x = px;
			metaAmmo.y = py;
			metaAmmo.vx = vx;
			metaAmmo.vy = vy;
			metaAmmo.dmg = dmg;
			metaAmmo.owner = owner;
			metaAmmo.rayon = rayon;
			_dmgAmmo = (CreateAmmo(metaAmmo) as AmmoMelee);
			_dmgAmmo.SetRemoveTargetAfterHit(false);
			Utils.LazyRemoveFromParent(_dmgAmmo.animationContainer);
			context.camera.RemoveActeur(_dmgAmmo);
			context.RemoveUpdatable(_dmgAmmo);
		}
		_dmgAmmo.px = px;
		_dmgAmmo.py = py;
		_dmgAmmo.vx = vx;
		_dmgAmmo.vy = vy;
		_dmgAmmo.dmg = dmg;
		_dmgAmmo.owner = owner;
		_dmgAmmo.SetRayon(rayon);
		CircleCollision curCol = null;
		float rayonCarre = rayon * rayon;
		// Targets come from the collision list for the team passed in, not from the team stored on
		// the shared ammo.
		CircleArray tab = (metaLayer.factoryObject as LevelLayer).GetRefCollisionOfTeam(team);
		float curX = default(float);
		float curY = default(float);
		float distCarre = default(float);
		Collision2D hit = null;
		for (int i = 0; i < tab.length; i++)
		{
			curCol = (tab.vectorArray[i] as CircleCollision);
			if (RuntimeServices.EqualityOperator(curCol, null))
			{
				continue;
			}
			curX = curCol.point.x - px;
			curY = curCol.point.y - py;
			distCarre = curX * curX + curY * curY;
			// Example: rayon 10 gives a rayonCarre of 100. A target of radius 3 at offset (6, 8)
			// has distCarre 100, which is within 100 + 9, so it is hit directly. Outside this
			// test, a still source skips the target, and a moving source is tested with
			// CheckCollision against that one target.
			if (distCarre > rayonCarre + curCol.rayon * curCol.rayon)
			{
				if (vx == 0 && vy == 0)
				{
					continue;
				}
				_doDamageArray[0] = curCol;
				hit = EquationVecto.CheckCollision(_dmgAmmo, null, _doDamageArray, 1);
				if (!RuntimeServices.EqualityOperator(hit, null))
				{
					curCol.OnHit(_dmgAmmo, hit);
					_dmgAmmo.OnHit(curCol, hit);
					if (!RuntimeServices.EqualityOperator(hit.line, null))
					{
						PhysicManager.getinstance().DestroyPhysicObject(hit.line);
					}
					// If the hit took the target out of tab, step i back so this index is read
					// again on the next pass.
					if (!tab.Contains(curCol))
					{
						i--;
					}
				}
				continue;
			}
			curCol.OnHit(_dmgAmmo, null);
			_dmgAmmo.OnHit(curCol, null);
			if (!tab.Contains(curCol))
			{
				i--;
			}
		}
	}

	 public virtual Actor CreateAmmo(MetaAmmo metaAmmo)
	{
		Actor ac = Create(metaAmmo) as Actor;
		ac.layer.GetAmmoContainer().addChild(ac.animationContainer);
		context.camera.AddActeur(ac);
		context.AddUpdatable(ac);
		return ac;
	}

	public virtual void DestroyAmmo(Actor ammo)
	{
		MovieClip containerAmmo = ammo.layer.GetAmmoContainer();
		// The container check lets this accept an actor whose animation was already taken out of
		// its parent, such as the shared damage ammo.
		if (containerAmmo.contains(ammo.animationContainer))
		{
			containerAmmo.removeChild(ammo.animationContainer);
		}
		context.camera.RemoveActeur(ammo);
		context.RemoveUpdatable(ammo);
		Destroy(ammo);
	}

	public virtual void AddTargetToAllAmmo(Circle oTarget, uint team)
	{
		for (int i = 0; i < numActive; i++)
		{
			IAmmo ammo = (activeFactoryObjects[i] as IAmmo);
			// The team test is a bitwise AND. A target team of 3 and a team of 2 share the bit 2,
			// so that ammo gets the target.
			if (!RuntimeServices.EqualityOperator(ammo, null) && ((long)ammo.GetTargetTeam() & team) != 0)
			{
				ammo.AddTarget(oTarget);
			}
		}
	}

	public virtual void RemoveTargetFromAllAmmo(Circle oTarget, uint team)
	{
		for (int i = 0; i < numActive; i++)
		{
			IAmmo ammo = (activeFactoryObjects[i] as IAmmo);
			if (RuntimeServices.EqualityOperator(ammo, null))
			{
				continue;
			}
			if (((long)ammo.GetTargetTeam() & team) != 0)
			{
				ammo.RemoveTarget(oTarget);
			}
		}
	}

	public virtual void DestroyAllAmmo()
	{
		// Each pass destroys the first active ammo, and the loop ends only once destroying has
		// brought numActive down to zero.
		while (numActive > 0)
		{
			DestroyAmmo(activeFactoryObjects[0] as Actor);
		}
	}
}
