/*
 * Base for behaviours that act on an IControllable when Control is called. This class's Control
 * does nothing, and subclasses supply the motion. End runs the optional end callback before asking
 * the game's behaviorManager to destroy this behaviour, so the callback still sees it in place.
 */
using UnityEngine;
using System;



[System.Serializable]
public class Behavior : FactoryObject
{
    private Callback _endCallback;

    public Behavior()
    {
    }

    virtual public void Control(Game context, IControllable obj)
    {
    }

    override public void Init(MetaObject metaObject, Game context)
    {
        base.Init(metaObject,context);
    }


    virtual public void End(Game context)
    {
        if (_endCallback != null)
            _endCallback.DoCallback();
        
        context.behaviorManager.DestroyBehavior(this);
    }

    override public void Destroy()
    {
        base.Destroy();
    }



    virtual public Callback endCallback
    {
        set { _endCallback = value; }
        get { return _endCallback; }
    }

    virtual public MetaBehavior metaBehavior
    {
        get { return metaInfo as MetaBehavior; }
    }
}
