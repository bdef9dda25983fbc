/// <summary>
/// Extends actor metadata with projectile data: the owner that fired it, damage, radius, target
/// team and speed. Init zeroes all five after the actor reset. cloneAttributes copies them after
/// the actor fields and keeps the same owner reference.
/// </summary>
[System.Serializable]
public class MetaAmmo : MetaActor
{
    private IHeurtableContainer		_owner;
    private float					_dmg;



    /// <summary>
    /// An int radius, whereas MetaCircle stores its radius as a float.
    /// </summary>
    private int					_rayon;

    private int					_targetTeam;
    private int					_speed;



    public MetaAmmo()
    { }

    public override void  Init(MetaObject m, Game context)
    {
        base.Init(m, context);

        owner					=	null;
        dmg						=	0;
        rayon					=	0;
        targetTeam				=	0;
        speed					=	0;
    }

    public override void  cloneAttributes(MetaObject  metaObject)
    {
        base.cloneAttributes(metaObject);

        // The source must be a MetaAmmo, or the reads below fail on the null that as returns.
        MetaAmmo source = metaObject as MetaAmmo;
        owner				=	source.owner;
        dmg					=	source.dmg;
        rayon				=	source.rayon;
        targetTeam			=	source.targetTeam;
        speed				=	source.speed;
    }

    public virtual IHeurtableContainer owner
    {
        get
        {
            return _owner;
        }
        set
        {
            _owner				=	value;
        }
    }

    public virtual float dmg
    {
        get
        {
            return _dmg;
        }
        set
        {
            _dmg				=	value;
        }
    }

    public virtual int targetTeam
    {
        get
        {
            return _targetTeam;
        }
        set
        {
            _targetTeam			=	value;
        }
    }

    public virtual int rayon
    {
        get
        {
            return _rayon;
        }
        set
        {
            _rayon				=	value;
        }
    }

    public virtual int speed
    {
        get
        {
            return _speed;
        }
        set
        {
            _speed				=	value;
        }
    }
}
