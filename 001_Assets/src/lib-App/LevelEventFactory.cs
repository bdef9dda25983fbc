/// <summary>
/// Registers LevelEventNull first, storing its returned id in the static ID_LEVEL_NONE, then any
/// classes a subclass adds in AddGameClass.
/// </summary>
[System.Serializable]
public class LevelEventFactory : ObjectFactory
{
    [System.NonSerialized]
    public static int ID_LEVEL_NONE = 0;

    public LevelEventFactory()
    {
        AddEngineClass();
        AddGameClass();
    }

    protected virtual void  AddGameClass() { }

    private void  AddEngineClass()
    {
        ID_LEVEL_NONE = PushClassLink(typeof(LevelEventNull));
    }
}
