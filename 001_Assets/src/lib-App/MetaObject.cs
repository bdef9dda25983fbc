/// <summary>
/// Base class for all metadata. It carries the id of the class to instantiate (instanceType), the
/// id of its own metadata class (metaInstanceType) and a linked factory object. clone asks the
/// MetaManager singleton for a fresh object of the same metadata class and copies attributes into
/// it. Subclasses extend cloneAttributes to copy their own fields.
/// </summary>
[System.Serializable]
public class MetaObject : FactoryObject
{
    private FactoryObject		_factoryObject;
    private int				_instanceType;
    private int				_metaInstanceType;

    public MetaObject()
    {
    }

    public override void  Destroy()
    {
        base.Destroy();
        _factoryObject				=	null;
        // -1 marks a destroyed meta object, so metaInstanceType must be read before Destroy, as
        // DestroyMetaData does.
        _metaInstanceType			=	-1;
    }

    public virtual int instanceType
    {
        get
        {
            return _instanceType;
        }
        set
        {
            _instanceType				=	value;
        }
    }

    public virtual int metaInstanceType
    {
        get
        {
            return _metaInstanceType;
        }
        set
        {
            _metaInstanceType				=	value;
        }
    }

    public virtual FactoryObject factoryObject
    {
        get
        {
            return _factoryObject;
        }
        set
        {
            _factoryObject				=	value;
        }
    }

    public virtual MetaObject clone()
    {
        // Needs MetaManager to exist; the new object comes from the cache and has already run
        // Init.
        MetaObject metaObject			=	MetaManager.getinstance().CreateMetaData(_metaInstanceType);

        metaObject.cloneAttributes(this);

        return metaObject;
    }

    /// <summary>
    /// Copies only the two ids; the factoryObject link on the new object is left as it was.
    /// </summary>
    public virtual void  cloneAttributes(MetaObject  metaObject)
    {
        instanceType				=	metaObject.instanceType;
        metaInstanceType				=	metaObject.metaInstanceType;
    }
}
