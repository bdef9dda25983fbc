/// <summary>
/// Builds and recycles metadata objects. CreateMetaData takes an object of the requested type from
/// the factory cache, marks it uncacheable, records the type id in metaInstanceType and runs Init
/// with a null source. Each typed Create method calls it with the matching MetaFactory id and then
/// fills in the fields it was given. DestroyMetaData returns the object to the cache under its
/// metaInstanceType before destroying it. The static instance, returned by getinstance, is what
/// MetaObject.clone relies on.
/// </summary>
[System.Serializable]
public class MetaManager : FactoryObjectManager
{
    [System.NonSerialized]
    public static MetaManager instance;
    /// <summary>
    /// The constructor stores itself in instance; getinstance returns null until a manager has been
    /// built.
    /// </summary>
    public MetaManager(Game context, MetaFactory metaFactory) : base(metaFactory, typeof(MetaObject), typeof(MetaObject), context, "Meta")
    {
        if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(instance, null))
        {
            new Error("Instance Already made, call MetaManager.instance");
        }

        instance = this;
    }

    public virtual MetaActor CreateMetaActor(MetaLayer metaLayer)
    {
        // typedFactory casts the base factory to MetaFactory. The as casts here and below yield
        // null if the object is not the expected class.
        MetaActor meta = CreateMetaData(typedFactory.META_ACTOR) as MetaActor;
        meta.metaLayer = metaLayer;
        return meta;
    }

    public virtual MetaAmmo CreateMetaAmmo(int idAmmo, MetaLayer metaLayer, int targetTeam, IHeurtableContainer owner)
    {
        MetaAmmo meta = CreateMetaData(typedFactory.META_AMMO) as MetaAmmo;
        // instanceType holds the ammo class id, while metaInstanceType, set in CreateMetaData,
        // holds the metadata class id.
        meta.instanceType = idAmmo;
        meta.metaLayer = metaLayer;
        meta.targetTeam = targetTeam;
        meta.owner = owner;
        return meta;
    }

    public virtual MetaAnimation CreateMetaAnimation(int idAnim)
    {
        MetaAnimation meta = CreateMetaData(typedFactory.META_ANIMATION) as MetaAnimation;
        meta.instanceType = idAnim;
        return meta;
    }

    public virtual MetaBehavior CreateMetaBehavior(int idBehavior, UnityScript.Lang.Array @params)
    {
        MetaBehavior meta = CreateMetaData(typedFactory.META_BEHAVIOR) as MetaBehavior;
        meta.param = @params;
        meta.instanceType = idBehavior;
        return meta;
    }

    /// <summary>
    /// The position arrives as ints and is stored into the float x and y.
    /// </summary>
    public virtual MetaGameEffect CreateMetaGameEffect(int  idGameFx, int  idAnim, int  idContainer, int  px, int  py, int  repeat, bool  loop, MetaLayer  metaLayer)
    {
        MetaGameEffect meta = CreateMetaData(typedFactory.META_GAME_EFFECT) as MetaGameEffect;
        meta.instanceType = idGameFx;
        meta.idAnim = idAnim;
        meta.idContainer = idContainer;
        meta.metaLayer = metaLayer;
        meta.repeat = repeat;
        meta.loop = loop;
        meta.x = px;
        meta.y = py;
        return meta;
    }

    public virtual MetaItem CreateMetaItem(int  idItem, MetaLayer  metaLayer)
    {
        MetaItem meta = CreateMetaData(typedFactory.META_ITEM) as MetaItem;
        meta.instanceType = idItem;
        meta.metaLayer = metaLayer;
        return meta;
    }

    public virtual MetaLevelEvent CreateMetaLevelEvent(int  idLevelEvent)
    {
        MetaLevelEvent meta = CreateMetaData(typedFactory.META_LEVEL_EVENT) as MetaLevelEvent;
        meta.instanceType = idLevelEvent;
        return meta;
    }

    public virtual MetaMusic CreateMetaMusic(int  idSfx)
    {
        MetaMusic meta = CreateMetaData(typedFactory.META_MUSIC) as MetaMusic;
        meta.instanceType = idSfx;
        // Music is always created looping; CreateMetaSound2D leaves loop as Init left it.
        meta.loop = true;
        return meta;
    }

    public virtual MetaScreen CreateMetaScreen(int  idScreen)
    {
        MetaScreen meta = CreateMetaData(typedFactory.META_SCREEN) as MetaScreen;
        meta.instanceType = idScreen;
        return meta;
    }

    public virtual MetaSound2D CreateMetaSound2D(int  idSfx)
    {
        MetaSound2D meta = CreateMetaData(typedFactory.META_SOUND) as MetaSound2D;
        meta.instanceType = idSfx;
        return meta;
    }

    public virtual MetaWeapon CreateMetaWeapon(int  idWeapon)
    {
        MetaWeapon meta = CreateMetaData(typedFactory.META_WEAPON) as MetaWeapon;
        meta.instanceType = idWeapon;
        return meta;
    }

    public virtual MetaGame CreateMetaGame(float  w, float  h)
    {
        MetaGame meta = CreateMetaData(typedFactory.META_GAME) as MetaGame;
        // The cast truncates toward zero: 1023.9 becomes 1023.
        meta.width = (int)w;
        meta.height = (int)h;
        return meta;
    }

    public virtual MetaLayer CreateMetaLayer(XML  layerXML, Game  context)
    {
        MetaLayer meta = CreateMetaData(typedFactory.META_LAYER) as MetaLayer;
        // Layer and level metadata load their own fields from XML after Init; the loader names
        // differ in case (LoadFromXml here, LoadFromXML for levels).
        meta.LoadFromXml(layerXML, context);
        return meta;
    }

    public virtual MetaLevel CreateMetaLevel(XML  lvlXml, Game  context)
    {
        MetaLevel meta = CreateMetaData(typedFactory.META_LEVEL) as MetaLevel;
        meta.LoadFromXML(lvlXml, context);
        return meta;
    }

    public virtual MetaGameEventSwitch CreateMetaGameEventSwitch(MetaLayer  metaLayer, float  x, float  y, float  nRayon, string  strTeam)
    {
        MetaGameEventSwitch meta = CreateMetaData(typedFactory.META_GAME_EVENT_SWITCH) as MetaGameEventSwitch;
        meta.metaLayer = metaLayer;
        meta.x = x;
        meta.y = y;
        meta.rayon = nRayon;
        meta.team = strTeam;
        return meta;
    }

    public virtual MetaCircle CreateMetaCircle(float  x, float  y, float  rayon)
    {
        MetaCircle meta = CreateMetaData(typedFactory.META_CIRCLE) as MetaCircle;
        meta.x = x;
        meta.y = y;
        meta.rayon = rayon;
        return meta;
    }

    public virtual MetaCircleCollision CreateMetaCircleCollision(float  x, float  y, float  rayon)
    {
        MetaCircleCollision meta = CreateMetaData(typedFactory.META_CIRCLE_COLLISION) as MetaCircleCollision;
        meta.x = x;
        meta.y = y;
        meta.rayon = rayon;
        return meta;
    }


    /// <summary>
    /// Takes its coordinates in x1, x2, y1, y2 order, matching PhysicManager.CreateLine rather than
    /// LevelEvent.AddLine.
    /// </summary>
    public virtual MetaLine CreateMetaLine(float  x1, float  x2, float  y1, float  y2, bool  canDrop, bool canWallKick)
    {
        MetaLine meta = CreateMetaData(typedFactory.META_LINE) as MetaLine;
        meta.x1 = x1;
        meta.x2 = x2;
        meta.y1 = y1;
        meta.y2 = y2;
        meta.canDrop = canDrop;
        meta.canWallKick = canWallKick;
        return meta;
    }

    /// <summary>
    /// Same as CreateMetaLine, plus the owner reference.
    /// </summary>
    public virtual MetaLineCollision CreateMetaLineCollision(float  x1, float  x2, float  y1, float  y2, bool  canDrop, bool  canWallKick, IHeurtableContainer owner)
    {
        MetaLineCollision meta = CreateMetaData(typedFactory.META_LINE_COLLISION) as MetaLineCollision;
        meta.x1 = x1;
        meta.x2 = x2;
        meta.y1 = y1;
        meta.y2 = y2;
        meta.canDrop = canDrop;
        meta.canWallKick = canWallKick;
        meta.owner = owner;
        return meta;
    }

    public virtual MetaObject CreateMetaData(int  metaDataType)
    {
        // The cast to MetaObject throws if the cache returns an object of another class.
        MetaObject metaData		=	(MetaObject)factoryCache.GetFactoryObject(metaDataType);
        // Cleared on every object handed out; DestroyMetaData passes the object back to the cache
        // itself.
        metaData.canBeCached		=	false;
        metaData.metaInstanceType		=	metaDataType;

        // The source is null here, so every Init override must accept a null first argument.
        metaData.Init(null, context);

        return metaData;
    }

    public virtual void  DestroyMetaData(MetaObject  m)
    {
        // Cached first, then destroyed, because MetaObject.Destroy sets metaInstanceType to -1 and
        // reading it afterwards would give the wrong cache key.
        factoryCache.AddToCache(m, m.metaInstanceType);
        m.Destroy();
    }

    public virtual MetaFactory typedFactory
    {
        get
        {
            return factory as MetaFactory;
        }
    }

    /// <summary>
    /// Returns the manager stored by the constructor, or null if none has been built.
    /// </summary>
    public static MetaManager getinstance()
    {
        return instance;
    }
}
