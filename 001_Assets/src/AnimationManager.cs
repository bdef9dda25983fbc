/*
 * Keeps one shared registry of live FlashAnimation objects. Create gets an instance from the
 * cache, appends it to a growable active array, raises a per-type counter and then calls Init on
 * it. Destroy undoes those steps, returns the instance to the cache when canBeCached allows it,
 * releases its meta data through MetaManager and calls the animation's own Destroy. The
 * constructor stores itself in a static field that every static accessor reads, so an
 * AnimationManager must be built before any of them is called.
 */
using System;
using UnityEngine;

[System.Serializable]
public class AnimationManager  {

    [System.NonSerialized]
    static private AnimationManager _instance;

    /// <summary>
    /// Wraps the factory passed to the constructor. Create takes instances from here, and Destroy
    /// hands back the ones whose canBeCached is true.
    /// </summary>
    private AnimationCache _factoryCache;

    private FlashAnimation[] _activeFactoryObjects;
    /// <summary>
    /// Count of used slots in _activeFactoryObjects. Slots at this index and above are null.
    /// </summary>
    private int _activeFactoryObjectsID;
    
    private int[] _activeById;//tabelau avec nb d'animation actif (pour le moment) de chaque classes ( voir LvlXXView.as )
    
    public AnimationManager(AnimationFactory objFactory)
    {
        _factoryCache = new AnimationCache(objFactory);

        _activeFactoryObjects = new FlashAnimation[10];
        _activeFactoryObjectsID = 0;

        if (_instance != null)
            new Error("AnimationManager already instanciated : use AnimationManager.instance");
        _instance = this;

	    // Sized from the factory's class count and indexed by MetaAnimation.instanceType, so every
	    // instanceType must lie in 0..nbClass-1.
	    _activeById = new int[objFactory.nbClass];
		for (int i= 0;i< _activeById.Length;i++)
			_activeById[i] = 0;
    }


    private void AddFactoryObject(FlashAnimation obj)
    {
        _activeFactoryObjects[_activeFactoryObjectsID] = obj;
        _activeFactoryObjectsID++;

        // Grows by 10 as soon as the last slot fills, so a free slot always exists at the count
        // index. With length 10, the tenth add makes it 20.
        if (_activeFactoryObjectsID >= _activeFactoryObjects.Length)
        {
            FlashAnimation[]  objTemp = new FlashAnimation[_activeFactoryObjects.Length + 10];
            for (int i = 0; i < _activeFactoryObjects.Length; i++)
                objTemp[i] = _activeFactoryObjects[i];
            _activeFactoryObjects = objTemp;
        }
    }

    private void RemoveFactoryObject(FlashAnimation obj)
    {
        bool found = false;
        int i = 0;
        int j = 0;

        // iInArrayTemp is only a position hint. It is used only if it is in range and still points
        // at obj; otherwise the loop scans from 0.
        if (obj.iInArrayTemp >= 0 && obj.iInArrayTemp < _activeFactoryObjectsID && obj == _activeFactoryObjects[obj.iInArrayTemp])
        {
            j = obj.iInArrayTemp;
            found = true;
        }

        // Once obj is found, each later entry shifts left by one and gets its hint updated, so
        // order is kept. The loop ends with i equal to the count, so i - 1 is the duplicated last
        // slot to clear.
        for (i = j; i < _activeFactoryObjectsID; i++)
        {
            if (!found && _activeFactoryObjects[i] == obj)
                found = true;

            if (found && i < _activeFactoryObjectsID - 1)
            {
                _activeFactoryObjects[i] = _activeFactoryObjects[i + 1];
                _activeFactoryObjects[i].iInArrayTemp = i;
            }
        }

        if (found)
        {
            obj.iInArrayTemp = -1;
            _activeFactoryObjects[i - 1] = null;
            _activeFactoryObjectsID--;
        }
    }


    virtual public FlashAnimation CreateAnimation(int idAnim)
    {
        MetaAnimation metaAnim = MetaManager.getinstance().CreateMetaAnimation(idAnim);
        return Create( metaAnim);
    }

    public FlashAnimation Create(MetaAnimation metaObject)
    {
        // The type is counted before the instance is fetched and initialised.
        AddNumberAtId(metaObject.instanceType, 1);

        FlashAnimation obj = _factoryCache.GetFactoryObject(metaObject);
        AddFactoryObject(obj);
        
        obj.Init(metaObject);

        return obj;
    }




    public void Destroy( FlashAnimation animation)
    {
        AddNumberAtId(animation.metaAnimation.instanceType,-1);

        RemoveFactoryObject(animation);

        if(animation.canBeCached)
            _factoryCache.AddToCache(animation);
        MetaManager.getinstance().DestroyMetaData(animation.metaAnimation);

        animation.Destroy();
    }

    void AddNumberAtId (int id, int mod)
    {
        _activeById[id]= _activeById[id]+mod;
    }
    virtual public int GetNbActiveById(int id){return _activeById[id];}

    virtual public FlashAnimation[] activeFactoryObjects
    {
        get { return _activeFactoryObjects; }
    }

    static public AnimationManager instance
    {
        get { return _instance; }
    }

    static public AnimationManager getinstance() { return _instance; }
    static public AnimationFactory getfactory() { return _instance._factoryCache.factory; }
    static public AnimationCache getfactoryCache() { return _instance._factoryCache; }
	  
}
