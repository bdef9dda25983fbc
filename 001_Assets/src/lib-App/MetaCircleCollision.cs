/// <summary>
/// Circle metadata tied to an owning IHeurtableContainer. Destroy runs the base teardown and then
/// drops the owner reference; Init does not clear it.
/// </summary>
[System.Serializable]
public class MetaCircleCollision : MetaCircle
{
    private IHeurtableContainer		_owner;

    public MetaCircleCollision()
    { }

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

    public override void  Destroy()
    {
        base.Destroy();
        _owner			=	null;
    }
}
