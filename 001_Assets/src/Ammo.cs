/*
 * Base projectile. Init copies the owner, damage, radius and target team from a MetaAmmo, and
 * SetTarget fetches the layer's collision list for that team into _tabTarget. MakeSplashDmg walks
 * that list. For each collision in range it calls the target's OnHit and then this ammo's OnHit,
 * which forwards to the owner's OnOwnerHit when an owner is set. Destroy clears _tabTarget, and
 * the splash loop checks for that after each hit.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;


[Serializable]
public class Ammo : Actor, IAmmo
{
	private CircleArray _tabTarget;
	
	private IHeurtableContainer _owner;
	
	private float _dmg;
	
	private int _vitesse;
	
	private Game _context;
	
	private int _nTeam;
	
	private float _knockBack;
	
	private bool _isExplosive;

	public Ammo()
	{
		// A new ammo has no gravity and a _vitesse of zero until SetVitesse is called.
		_nGravite = 0;
		_vitesse = 0;
	}

	public override void Init(MetaObject metaObject, Game context)
	{
		base.Init(metaObject, context);
		_context = context;
		MetaAmmo metaAmmo = (metaObject as MetaAmmo);
		_owner = metaAmmo.owner;
		_dmg = metaAmmo.dmg;
		SetTarget(metaAmmo.targetTeam, false);
		SetRayon(metaAmmo.rayon);
	}

	public virtual float GetKnockBack()
	{
		return _knockBack;
	}

	public virtual void SetKnockBack(float n)
	{
		_knockBack = n;
	}

	public virtual int GetVitesse()
	{
		return _vitesse;
	}

	public virtual void SetVitesse(int n)
	{
		_vitesse = n;
	}

	/// <summary>
	/// The float team is truncated to int for _nTeam, while the layer lookup gets the float
	/// unchanged.
	/// </summary>
	public virtual void SetTarget(float nTeam, bool onlyFOVTarget)
	{
		_nTeam = (int)nTeam;
		_tabTarget = layer.GetRefCollisionOfTeam(nTeam);
	}

	public virtual int GetTargetTeam()
	{
		return _nTeam;
	}

	public virtual void AddTarget(Circle target)
	{
	}

	public virtual bool RemoveTarget(Circle target)
	{
		return false;
	}

	public override void Update(Game context)
	{
		base.Update(context);
	}

	public override void OnAdd(Game context)
	{
		base.OnAdd(context);
	}

	public override void OnRemove(Game context)
	{
	}

	public override void Destroy()
	{
		base.Destroy();
		_tabTarget = null;
	}

	protected virtual bool MakeSplashDmg(int nRayonCarre)
	{
		return MakeSplashDmg(nRayonCarre, false, true);
	}

	protected virtual bool MakeSplashDmg(int nRayonCarre, bool removeTargetIfHit)
	{
		return MakeSplashDmg(nRayonCarre, removeTargetIfHit, true);
	}

	/// <summary>
	/// A target is hit when its squared distance to pos is at most nRayonCarre, plus the target's
	/// squared radius unless ignoreOtherRayon is set. Example: nRayonCarre 100, a target radius of
	/// 4 and ignoreOtherRayon false give a limit of 116, so a target 10.5 away (110.25) is hit.
	/// </summary>
	protected virtual bool MakeSplashDmg(int nRayonCarre, bool removeTargetIfHit, bool ignoreOtherRayon)
	{
		CircleCollision curCol = null;
		bool hasHit = false;
		if (RuntimeServices.EqualityOperator(_tabTarget, null))
		{
			return false;
		}
		for (int i = 0; i < _tabTarget.length; i++)
		{
			curCol = (_tabTarget.vectorArray[i] as CircleCollision);
			// Entries with no collision, or with no metaInfo, are skipped.
			if (RuntimeServices.EqualityOperator(curCol, null) || RuntimeServices.EqualityOperator(curCol.metaInfo, null))
			{
				continue;
			}
			float curColRayon = (ignoreOtherRayon ? 0 : curCol.rayon * curCol.rayon);
			if (EquationVecto.GetDistAuCarre(curCol.point, pos) <= nRayonCarre + curColRayon)
			{
				curCol.OnHit(this, null);
				OnHit(curCol, null);
				hasHit = true;
				// If handling the hit destroyed this ammo, Destroy has already cleared _tabTarget,
				// so the loop stops.
				if (RuntimeServices.EqualityOperator(_tabTarget, null))
				{
					break;
				}
			}
		}
		
		return hasHit;
	}

	public virtual bool IsExplosive()
	{
		return _isExplosive;
	}

	public virtual void SetIsExplosive(bool b)
	{
		_isExplosive = b;
	}

	/// <summary>
	/// The base ammo always reports -1.
	/// </summary>
	public virtual float GetExplosionForce()
	{
		return -1;
	}

	public virtual void OnHit(IHeurtable h, Collision2D oCol)
	{
		if (!RuntimeServices.EqualityOperator(_owner, null))
		{
			_owner.OnOwnerHit(h, this, oCol);
		}
	}

	public virtual Point GetPosition()
	{
		return new Point(px, py);
	}
	
	public virtual float dmg
	{
		get
		{
			return this._dmg;
		}
		set
		{
			this._dmg = value;
		}
	}
	
	protected virtual CircleArray tabTarget
	{
		get
		{
			return _tabTarget;
		}
	}
	
	public virtual IHeurtableContainer owner
	{
		get
		{
			return _owner;
		}
		
		set
		{
			_owner = value;
		}
	}
	
	public virtual int nTeam
	{
		get
		{
			return _nTeam;
		}
	}
}
