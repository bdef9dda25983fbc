/* A metrics service (the null one is EmptyController) */
public interface IMetricsAPI
{
	/// <summary>
	/// Records one stat entry under a name and a group.
	/// </summary>
	void RecordStats(string name, string group);
}
