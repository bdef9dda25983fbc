/// <summary>
/// Behavior metadata holding a parameter array. Init clears it to null, and CreateMetaBehavior sets
/// it along with the behavior id in instanceType.
/// </summary>
[System.Serializable]
public class MetaBehavior : MetaObject
{
    private UnityScript.Lang.Array 		_param;


    public MetaBehavior()
    { }

    public override void  Init(MetaObject m, Game context)
    {
        base.Init(m, context);
        _param			=	null;
    }

    public virtual UnityScript.Lang.Array param
    {
        get
        {
            return _param;
        }
        set
        {
            _param					=	value;
        }
    }
}
