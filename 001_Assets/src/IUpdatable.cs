/* An object Game updates each frame */
public interface IUpdatable
{
	/// <summary>
	/// Called each frame with the Game that owns the object.
	/// </summary>
	void Update(Game context);
	bool IsEnabled();
	void SetEnable(bool b);
	void OnAdd(Game context);
	void OnRemove(Game context);
}
