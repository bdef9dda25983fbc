/*
 * Melee ammo that deals damage on every Update around its current position. A target that overlaps
 * it (squared distance within the squared radius plus the target's squared radius) is hit each
 * frame it overlaps. Otherwise, while the ammo moves, the target is tested with CheckCollision
 * against it alone. A swept hit may remove the target and destroys the hit line's physics object.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;


[Serializable]
public class AmmoMelee : Ammo
{
	 private Circle _cercleCol;
	 
	 private bool _bIsExplosive;
	 
	 private bool _removeTargetAfterHit;
	 
	 private Point _p;
	 
	 private Circle[] _targetOneAtTime;

	public AmmoMelee()
	{
		_removeTargetAfterHit = true;
		_p = new Point();
		_targetOneAtTime = new Circle[1];
	}

	public override void Destroy()
	{
		base.Destroy();
		_cercleCol = null;
	}

	/// <summary>
	/// The explosive flag lives in this class's own field, and IsExplosive is overridden to read
	/// it.
	/// </summary>
	public override void SetIsExplosive(bool b)
	{
		_bIsExplosive = b;
	}

	 public virtual void SetRemoveTargetAfterHit(bool b)
	{
		_removeTargetAfterHit = b;
	}

	private void MakeSplashDmgMelee(Game context)
	{
		
		CircleCollision curCol = null;
		float rayonCarre = rayon*rayon;
		
		// The reused point _p holds the position for the distance test.
		_p.x = px;
		_p.y = py;
		
		for (int i= 0; i < tabTarget.length; i++){
			
			curCol = (tabTarget.vectorArray[i] as CircleCollision);
			if (RuntimeServices.EqualityOperator(curCol, null))
			{
				continue;
			}
			
			if(EquationVecto.GetDistAuCarre(curCol.point, _p) <= rayonCarre + curCol.rayon*curCol.rayon){
			
				curCol.OnHit(this, null);
				OnHit(curCol, null);
				if (RuntimeServices.EqualityOperator(tabTarget, null))
				{
					return;
				}
				continue;
			}
			
			if (vx == 0 && vy == 0)
			{
				continue;
			}
			_targetOneAtTime[0] = curCol;
			Collision2D hit = EquationVecto.CheckCollision(this, null, _targetOneAtTime, 1);
			
			if (!RuntimeServices.EqualityOperator(hit, null))
			{
				curCol.OnHit(this, null);
				OnHit(curCol, null);
				// The target is dropped only when removal after a hit is on and RemoveTarget
				// reports success. In that case i steps back so this index is read again.
				if (_removeTargetAfterHit && RemoveTarget(curCol))
				{
					i--;
				}
				// A hit may have destroyed this ammo, which clears the target list, so stop here.
				if (RuntimeServices.EqualityOperator(tabTarget, null))
				{
					return;
				}
				if (!RuntimeServices.EqualityOperator(hit.line, null))
				{
					PhysicManager.getinstance().DestroyPhysicObject(hit.line);
				}
			}
		}
	}

	public override bool IsExplosive()
	{
		return _bIsExplosive;
	}

	public override void Update(Game context)
	{
		base.Update(context);
		MakeSplashDmgMelee(context);
		
	}
}
