/// <summary>
/// Describes an actor before it is spawned: owning layer metadata, a tag, scale, rotation, velocity
/// and position. The constructor sets the tag to "NONE" and the scale to 1. Init resets the layer,
/// rotation, velocity, position and scale, but not the tag, so an instance reused from the cache
/// keeps its previous tag. cloneAttributes copies every field through the virtual properties, so
/// subclass overrides of those setters also run during a clone.
/// </summary>
[System.Serializable]
public class MetaActor : MetaObject
{
    private MetaLayer 			_metaLayer;

    private string 			_tag;
    private float				_scaleX				=	1;
    private float				_scaleY				=	1;
    private float				_rotation				=	0;
    /// <summary>
    /// Velocity components, zero by default; nothing in this class applies them to x or y.
    /// </summary>
    private float				_vx						=	0;
    private float				_vy						=	0;

    private float				_x;
    private float				_y;

    public MetaActor()
    {
        _tag					=	"NONE";
        _scaleX					=	1;
        _scaleY					=	1;
    }

    public override void  Init(MetaObject metaObject, Game context)
    {
        base.Init(metaObject, context);

        _metaLayer				=	null;
        _rotation					=	0;
        _vx						=	0;
        _vy						=	0;
        _x						=	0;
        _y						=	0;

        _scaleX					=	1;
        _scaleY					=	1;
        _rotation				=	0;
        _scaleX					=	1;
        _scaleY					=	1;
    }

    public override void  cloneAttributes(MetaObject  metaObject)
    {
        base.cloneAttributes(metaObject);

        // The source must be a MetaActor or a subclass, because as yields null otherwise and the
        // reads below would fail. The layer reference is shared with the source, not duplicated.
        MetaActor source = metaObject as MetaActor;
        metaLayer				=	source.metaLayer;

        tag						=	source.tag;
        scaleX					=	source.scaleX;
        scaleY					=	source.scaleY;
        rotation				=	source.rotation;
        vx        				=	source.vx;
        vy      				=	source.vy;
        x      				=	source.x;
        y     				=	source.y;

    }

    // **************************************************************
    // Tag get/set
    // **************************************************************
    public virtual string tag
    {
        get
        {
            return _tag;
        }
        set
        {
            _tag					=	value;
        }
    }

    public virtual float scaleX
    {
        get
        {
            return _scaleX;
        }
        set
        {
            _scaleX					=	value;
        }
    }

    public virtual float scaleY
    {
        get
        {
            return _scaleY;
        }
        set
        {
            _scaleY					=	value;
        }
    }

    public virtual float rotation
    {
        get
        {
            return _rotation;
        }
        set
        {
            _rotation				=	value;
        }
    }

    public virtual MetaLayer metaLayer
    {
        get
        {
            return _metaLayer;
        }
        set
        {
            _metaLayer				=	value;
        }
    }

    public virtual float x
    {
        get
        {
            return _x;
        }
        set
        {
            _x						=	value;
        }
    }

    public virtual float y
    {
        get
        {
            return _y;
        }

        set
        {
            _y				=	value;
        }
    }

    public virtual float vy
    {
        get
        {
            return _vy;
        }
        set
        {
            _vy					=	value;
        }
    }

    public virtual float vx
    {
        get
        {
            return _vx;
        }
        set
        {
            _vx					=	value;
        }
    }
}
