/* Ammo that keeps the targets it can hit */
public interface IAmmo : IHeurtable
{
	/// <summary>
	/// The circles this ammo keeps as targets it can hit.
	/// </summary>
	void AddTarget(Circle target);
	bool RemoveTarget(Circle target);
	int GetTargetTeam();
}
