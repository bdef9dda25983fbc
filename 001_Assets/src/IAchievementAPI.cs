/* An achievements service (the null one is EmptyController) */
public interface IAchievementAPI
{
}
