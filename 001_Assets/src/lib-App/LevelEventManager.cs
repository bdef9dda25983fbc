/// <summary>
/// Holds at most one current level event. InitLevel destroys the previous one, builds a
/// MetaLevelEvent for the requested id, and creates the event from it through the base factory
/// manager. UpdateLevel forwards to the current event only when one exists.
/// </summary>
[System.Serializable]
public class LevelEventManager : FactoryObjectManager
{
    private LevelEvent _crntLevel;
    public LevelEventManager(Game context, LevelEventFactory levelEventFactory) : base(levelEventFactory, typeof(MetaLevelEvent), typeof(LevelEvent), context, "LevelEventManager")
    {}

    public virtual void  InitLevel(Game context, int levelEventId)
    {
        DestroyLevel(context);
        MetaLevelEvent meta = MetaManager.getinstance().CreateMetaLevelEvent(levelEventId);
        _crntLevel = Create(meta) as LevelEvent;
    }

    public virtual LevelEvent GetCurrentLevelEvent()
    {
        return _crntLevel;
    }

    public virtual void  UpdateLevel(Game  context)
    {
        if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(_crntLevel, null))
        {
            _crntLevel.UpdateLevel(context);
        }
    }

    public virtual void  DestroyLevel(Game  context)
    {
        if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(_crntLevel, null))
        {
            Destroy(_crntLevel);
            _crntLevel = null;
        }
    }

    public virtual void  DoActionLevel(Game  context, int  action)
    {
        // Requires a current level event, set by InitLevel or SetCurrentLevelEvent.
        _crntLevel.DoAction(context, action);
    }

    /// <summary>
    /// Replaces the reference without destroying the previous event.
    /// </summary>
    public virtual void  SetCurrentLevelEvent(LevelEvent  levelEvent)
    {
        _crntLevel = levelEvent;
    }
}
