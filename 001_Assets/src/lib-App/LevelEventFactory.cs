[System.Serializable]
public class LevelEventFactory : ObjectFactory
{
    [System.NonSerialized]
    public static int ID_LEVEL_NONE = 0;

    public LevelEventFactory()
    {
        LevelEventFactory factory = this;
        factory.AddEngineClass();
        AddGameClass();
    }

    protected virtual void  AddGameClass() { }

    private void  AddEngineClass()
    {
        LevelEventFactory factory = this;
        ID_LEVEL_NONE = factory.PushClassLink(typeof(LevelEventNull));
    }
}
