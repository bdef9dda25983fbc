/// <summary>
/// Supplies fresh GameProgress and GamePrefs objects to FileManager; overriding either virtual
/// method substitutes subclasses.
/// </summary>
[System.Serializable]
public class GameProgressFactory {

    public GameProgressFactory() {
    }

    virtual public GameProgress GetNewInstance() {
        return new GameProgress();
    }

    virtual public GamePrefs GetNewGamePrefs(MainGame main) {
        return new GamePrefs(main);
    }
}
