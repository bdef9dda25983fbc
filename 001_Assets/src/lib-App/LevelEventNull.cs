/// <summary>
/// Level event with no behavior of its own, registered as ID_LEVEL_NONE.
/// </summary>
[System.Serializable]
public class LevelEventNull : LevelEvent
{
    public LevelEventNull()
    { }
}
