/* A high-score service (the null one is EmptyController) */
public interface IScoreAPI
{
	/// <summary>
	/// Sends a score with extra data to the given scoreboard.
	/// </summary>
	void SendScore(int score, object extra, MetaExternalScoreboard m);
	void ShowHighscore(MetaExternalScoreboard m);
}
