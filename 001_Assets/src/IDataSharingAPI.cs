/* A shared-data service (the null one is EmptyController) */
public interface IDataSharingAPI
{
}
