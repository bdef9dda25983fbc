/// <summary>
/// Circle metadata: a centre, a radius, and a detection range bounded by a start angle and an end
/// angle. Init zeroes the centre and radius and sets the range to -180 through 180.
/// </summary>
[System.Serializable]
public class MetaCircle : MetaObject
{
    private float _x;
    private float _y;
    private float _rayon;
    /// <summary>
    /// A freshly constructed instance holds 0 for both bounds until Init sets -180 and 180.
    /// </summary>
    private float _angleDetectStart;
    private float _angleDetectEnd;

    public MetaCircle()
    {}

    public override void  Init(MetaObject m, Game context)
    {
        base.Init(m, context);
        _angleDetectStart			=	-180;
        _angleDetectEnd			=	180;

        _x						=	0;
        _y						=	0;
        _rayon					=	0;
    }

    public virtual float x
    {
        get
        {
            return _x;
        }
        set
        {
            _x = value;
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
            _y = value;
        }
    }

    public virtual float rayon
    {
        get
        {
            return _rayon;
        }
        set
        {
            _rayon = value;
        }
    }

    public virtual float angleDetectStart
    {
        get
        {
            return _angleDetectStart;
        }
        set
        {
            _angleDetectStart = value;
        }
    }

    public virtual float angleDetectEnd
    {
        get
        {
            return _angleDetectEnd;
        }
        set
        {
            _angleDetectEnd = value;
        }
    }
}
