/// <summary>
/// Registers each engine metadata class with the object factory and keeps the id PushClassLink
/// returns for it. The read-only META_* properties expose those ids, and MetaManager passes them to
/// CreateMetaData to choose the class to build. Subclass registrations in AddGameClass run before
/// the engine ones, the reverse of the order in LevelEventFactory. Every property only returns a
/// stored id, so none is meaningful until the constructor has finished.
/// </summary>
[System.Serializable]
public class MetaFactory : ObjectFactory
{
    private int _metaActor;
    private int _metaAnimation;
    private int _metaAmmo;
    private int _metaBehavior;
    private int _metaEffect;
    private int _metaGame;
    private int _metaItem;
    private int _metaLevel;
    private int _metaLevelEvent;
    private int _metaLayer;
    private int _metaScreen;
    private int _metaSound2D;
    private int _metaMusic;
    private int _metaWeapon;
    private int _metaGameEventSwitch;
    private int _metaCircle;
    private int _metaCircleCollision;
    private int _metaLine;
    private int _metaLineCollision;

    public MetaFactory()
    {
        // AddGameClass is virtual and called from the base constructor. A subclass override
        // therefore runs after the subclass's field initializers but before its own constructor
        // body.
        AddGameClass();
        AddEngineClass();
    }

    protected virtual void  AddGameClass() { }

    private void  AddEngineClass()
    {
        // Each MetaManager Create method reads one of these ids through the matching META_*
        // property.
        _metaActor				=	PushClassLink(typeof(MetaActor));
        _metaAnimation			=	PushClassLink(typeof(MetaAnimation));
        _metaAmmo				=	PushClassLink(typeof(MetaAmmo));
        _metaBehavior				=	PushClassLink(typeof(MetaBehavior));
        _metaEffect				=	PushClassLink(typeof(MetaGameEffect));
        _metaGame				=	PushClassLink(typeof(MetaGame));
        _metaItem				=	PushClassLink(typeof(MetaItem));
        _metaLevel				=	PushClassLink(typeof(MetaLevel));
        _metaLevelEvent			=	PushClassLink(typeof(MetaLevelEvent));
        _metaLayer				=	PushClassLink(typeof(MetaLayer));
        _metaScreen				=	PushClassLink(typeof(MetaScreen));
        _metaSound2D				=	PushClassLink(typeof(MetaSound2D));
        _metaMusic				=	PushClassLink(typeof(MetaMusic));
        _metaWeapon				=	PushClassLink(typeof(MetaWeapon));
        _metaGameEventSwitch				=	PushClassLink(typeof(MetaGameEventSwitch));
        _metaCircle					=	PushClassLink(typeof(MetaCircle));
        _metaCircleCollision					=	PushClassLink(typeof(MetaCircleCollision));
        _metaLine					=	PushClassLink(typeof(MetaLine));
        _metaLineCollision					=	PushClassLink(typeof(MetaLineCollision));        
    } 
    
    public virtual int 
 META_ACTOR 
    {
        get
        {
            return _metaActor;
        } 
    }

    public virtual int 
 META_ANIMATION 
    {
        get
        {
            return _metaAnimation;
        } 
    }

    public virtual int 
 META_AMMO 
    {
        get
        {
            return _metaAmmo;
        } 
    }

    public virtual int 
 META_BEHAVIOR 
    {
        get
        {
            return _metaBehavior;
        } 
    }

    public virtual int 
 META_GAME 
    {
        get
        {
            return _metaGame;
        } 
    }

    /// <summary>
    /// Named differently from its field: it returns the id registered for MetaGameEffect.
    /// </summary>
    public virtual int 
 META_GAME_EFFECT 
    {
        get
        {
            return _metaEffect;
        } 
    }

    public virtual int 
 META_ITEM 
    {
        get
        {
            return _metaItem;
        } 
    }

    public virtual int 
 META_LEVEL 
    {
        get
        {
            return _metaLevel;
        } 
    }

    public virtual int 
 META_LEVEL_EVENT 
    {
        get
        {
            return _metaLevelEvent;
        } 
    }

    public virtual int 
 META_LAYER 
    {
        get
        {
            return _metaLayer;
        } 
    }

    public virtual int 
 META_SCREEN 
    {
        get
        {
            return _metaScreen;
        } 
    }

    /// <summary>
    /// Returns the id registered for MetaSound2D.
    /// </summary>
    public virtual int 
 META_SOUND 
    {
        get
        {
            return _metaSound2D;
        } 
    }

    public virtual int 
 META_MUSIC 
    {
        get
        {
            return _metaMusic;
        } 
    }

    public virtual int 
 META_WEAPON 
    {
        get
        {
            return _metaWeapon;
        } 
    }

    public virtual int 
 META_GAME_EVENT_SWITCH 
    {
        get
        {
            return _metaGameEventSwitch;
        } 
    }

    public virtual int 
 META_CIRCLE 
    {
        get
        {
            return _metaCircle;
        } 
    }

    public virtual int 
 META_CIRCLE_COLLISION 
    {
        get
        {
            return _metaCircleCollision;
        } 
    }

    public virtual int 
 META_LINE 
    {
        get
        {
            return _metaLine;
        } 
    }
    public virtual int 
 META_LINE_COLLISION 
    {
        get
        {
            return _metaLineCollision;
        } 
    }
}
