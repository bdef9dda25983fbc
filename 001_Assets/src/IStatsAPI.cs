/* A stats service (the null one is EmptyController) */
public interface IStatsAPI
{
}
