/// <summary>
/// Game-wide metadata: width and height as whole numbers, a debug flag and a GameManagers
/// reference. CreateMetaGame fills the size by casting floats, so 800.7 becomes 800.
/// </summary>
[System.Serializable]
public class MetaGame : MetaObject
{
    private int				_width;
    private int				_height;
    private bool			_debug;

    private GameManagers 	_gameManagers;

    public MetaGame()
    { }

    public virtual int width
    {
        get
        {
            return _width;
        }
        set
        {
            _width				=	value;
        }
    }

    public virtual int height
    {
        get
        {
            return _height;
        }
        set
        {
            _height				=	value;
        }
    }

    public virtual bool debug
    {
        get
        {
            return _debug;
        }
        set
        {
            _debug				=	value;
        }
    }

    public virtual GameManagers gameManagers
    {
        get
        {
            return _gameManagers;
        }
        set
        {
            _gameManagers			=	value;
        }
    }
}
