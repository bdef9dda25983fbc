/// <summary>
/// Effect metadata on top of actor data: animation id, container id, repeat count and loop flag.
/// The constructor sets repeat to 1. CreateMetaGameEffect assigns all four, along with the effect
/// id and the position.
/// </summary>
[System.Serializable]
public class MetaGameEffect : MetaActor
{
    private int 	_repeat;
    private bool 	_loop;
    private int 	_idAnim;
    private int 	_idContainer;

    public MetaGameEffect()
    {
        _repeat		=	1;
    }

    public virtual int repeat
    {
        get
        {
            return _repeat;
        }
        set
        {
            _repeat				=	value;
        }
    }

    public virtual bool loop
    {
        get
        {
            return _loop;
        }
        set
        {
            _loop				=	value;
        }
    }

    public virtual int idContainer
    {
        get
        {
            return _idContainer;
        }
        set
        {
            _idContainer				=	value;
        }
    }

    public virtual int idAnim
    {
        get
        {
            return _idAnim;
        }
        set
        {
            _idAnim				=	value;
        }
    }
}
