/*
 * Typed wrapper that configures FactoryObjectManager for MetaBehavior and Behavior and casts its
 * generic Create result to Behavior. Behavior.End calls DestroyBehavior.
 */
using System;
using UnityEngine;

[System.Serializable]
public class BehaviorManager : FactoryObjectManager
{
 
    [System.NonSerialized]
    public static string ID_CREATE_BEHAVIOR = "ADDBEH";

    public BehaviorManager(Game context, BehaviorFactory behaviorFactory)
        : base(behaviorFactory, typeof(MetaBehavior), typeof(Behavior), context, ("Behavior"))
    {
    }

    virtual public Behavior CreateBehavior(MetaBehavior metaBehavior)
    {
        return Create(metaBehavior) as Behavior;
    }

    virtual public void DestroyBehavior(Behavior b)
    {
        Destroy(b);
    }
}
