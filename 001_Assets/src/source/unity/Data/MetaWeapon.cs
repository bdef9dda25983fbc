/*
 * Weapon data: shot timing, sound and effect ids, a visual id, aim error, cooldown values and an
 * optional MetaAmmo. Init sets the timing and cooldown values to 0 (regen to 1) and the ids to -1,
 * and clears the ammo reference. Only the constructor sets angleErreur to 1, and neither sets
 * idVisual. cloneAttributes copies every value from another weapon, and Destroy hands the ammo
 * back to MetaManager.
 */
using System;

[Serializable]
public class MetaWeapon : MetaObject
{
	private float _waitBetweenShot;

	private float _waitTime;

	private int _idSound;
	
	private int _idFx;

	private int _idSoundLoop;
	
	private int _idFxLoop;

	private int _idVisual;

	private float _angleErreur;

	private float _coolDownRegen;

	private float _coolDownCost;
	
	private float _coolDown;
	
	private float _coolDownMinToStartShooting;	
	
	private MetaAmmo _metaAmmo;

	public MetaWeapon() : base()
	{
		// Only the constructor sets this value; Init leaves angleErreur as it was.
		_angleErreur = 1;
	}

	override public void Init(MetaObject metaInfo, Game context)
	{
		base.Init(metaInfo, context);

		_coolDownRegen = 1;

		_coolDownCost = 0;

		_coolDown = 0;

		_waitBetweenShot = 0;

		_waitTime = 0;

		_idSound = -1;
		
		_idSoundLoop = -1;
		
		_idFx = -1;
		
		_idFxLoop = -1;

		_coolDownMinToStartShooting = 0;

		_metaAmmo = null;
	}

	override public void Destroy()
	{
		base.Destroy();

		// The ammo is handed back to MetaManager before the reference is cleared.
		if (_metaAmmo != null)
		{
			MetaManager.getinstance().DestroyMetaData(_metaAmmo);

			_metaAmmo = null;
		}
	}

	/// <summary>
	/// metaObject must be a MetaWeapon: otherwise the as cast yields null and the first property
	/// read throws. Values are copied through the properties after the base copy.
	/// </summary>
	override public void cloneAttributes(MetaObject metaObject)
	{
		base.cloneAttributes(metaObject);

		MetaWeapon tmpMetaObject = metaObject as MetaWeapon;

		waitBetweenShot = tmpMetaObject.waitBetweenShot;

		waitTime = tmpMetaObject.waitTime;

		idSound = tmpMetaObject.idSound;

		idFx = tmpMetaObject.idFx;

		idSoundLoop = tmpMetaObject.idSoundLoop;

		idFxLoop = tmpMetaObject.idFxLoop;

		idVisual = tmpMetaObject.idVisual;

		angleErreur = tmpMetaObject.angleErreur;

		coolDownRegen = tmpMetaObject.coolDownRegen;

		coolDownCost = tmpMetaObject.coolDownCost;
		
		coolDown = tmpMetaObject.coolDown;

		coolDownMinToStartShooting = tmpMetaObject.coolDownMinToStartShooting;

		// The source's ammo is not assigned directly; the result of its clone() is used instead,
		// or null when the source has no ammo.
		metaAmmo = tmpMetaObject.metaAmmo != null ? tmpMetaObject.metaAmmo.clone() as MetaAmmo : null;
		
	}

	public virtual int idSound { get {return _idSound;} set {_idSound = value;} }

	public virtual int idFx { get {return _idFx;} set {_idFx = value;} }

	public virtual float angleErreur { get {return _angleErreur;} set {_angleErreur = value;} }

	public virtual MetaAmmo metaAmmo { get {return _metaAmmo;} set {_metaAmmo = value;} }

	public virtual float coolDownRegen { get {return _coolDownRegen;} set {_coolDownRegen = value;} }

	public virtual float coolDownCost { get {return _coolDownCost;} set {_coolDownCost = value;} }

	public virtual float coolDown { get {return _coolDown;} set {_coolDown = value;} }

	public virtual float waitBetweenShot { get {return _waitBetweenShot;} set {_waitBetweenShot = value;} }
	
	public virtual float waitTime { get {return _waitTime;} set {_waitTime = value;} }
	
	public virtual int idSoundLoop { get {return _idSoundLoop;} set {_idSoundLoop = value;} }
	
	public virtual int idFxLoop { get {return _idFxLoop;} set {_idFxLoop = value;} }

	public virtual float coolDownMinToStartShooting { get {return _coolDownMinToStartShooting;} set {_coolDownMinToStartShooting = value;} }

	public virtual int idVisual { get {return _idVisual;} set {_idVisual = value;} }
}
