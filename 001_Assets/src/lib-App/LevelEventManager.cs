[System.Serializable]
public class LevelEventManager : FactoryObjectManager
{
    private LevelEvent _crntLevel;
    public LevelEventManager(Game context, LevelEventFactory levelEventFactory) : base(levelEventFactory, typeof(MetaLevelEvent), typeof(LevelEvent), context, "LevelEventManager")
    {}

    public virtual void  InitLevel(Game context, int levelEventId)
    {
        LevelEventManager manager = this;
        DestroyLevel(context);
        MetaLevelEvent meta = MetaManager.getinstance().CreateMetaLevelEvent(levelEventId);
        _crntLevel = (object)manager.Create(meta) as LevelEvent;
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
        LevelEventManager manager = this;

        if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(_crntLevel, null))
        {
            manager.Destroy(_crntLevel);
            _crntLevel = null;
        }
    }

    public virtual void  DoActionLevel(Game  context, int  action)
    {
        _crntLevel.DoAction(context, action);
    }

    public virtual void  SetCurrentLevelEvent(LevelEvent  levelEvent)
    {
        _crntLevel = levelEvent;
    }
}
