/// <summary>
/// Circle metadata extended with a name, owning layer metadata, team and message strings, and a
/// destroyable flag. The constructor sets destroyable to true and the message to empty. Init sets
/// destroyable to true again after the circle reset but leaves the name, layer, team and message as
/// they were.
/// </summary>
[System.Serializable]
public class MetaGameEventSwitch : MetaCircle
{
    private string 		_name;
    private MetaLayer 	_metaLayer;
    /// <summary>
    /// The team is a string here, while MetaAmmo keeps an integer targetTeam.
    /// </summary>
    private string 		_team;
    private bool			_destroyable;
    private string 		_message;


    public MetaGameEventSwitch()
    {
        _destroyable				=	true;
        _message					=	string.Empty;
    }

    public override void  Init(MetaObject m, Game context)
    {
        base.Init(m, context);
        _destroyable			=	true;
    }

    public virtual MetaLayer metaLayer
    {
        get
        {
            return _metaLayer;
        }
        set
        {
            _metaLayer			=	value;
        }
    }

    public virtual bool destroyable
    {
        get
        {
            return _destroyable;
        }
        set
        {
            _destroyable				=	value;
        }
    }

    public virtual string name
    {
        get
        {
            return _name;
        }
        set
        {
            _name = value;
        }
    }

    public virtual string team
    {
        get
        {
            return _team;
        }
        set
        {
            _team				=	value;
        }
    }

    public virtual string message
    {
        get
        {
            return _message;
        }
        set
        {
            _message				=	value;
        }
    }
}
