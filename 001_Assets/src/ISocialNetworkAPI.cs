/* A social network service (the null one is EmptyController) */
public interface ISocialNetworkAPI
{
}
