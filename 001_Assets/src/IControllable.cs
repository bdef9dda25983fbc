/* An object a Behavior moves */
public interface IControllable
{
	/// <summary>
	/// Position in 3D space, read and written by a Behavior.
	/// </summary>
	Vector3D GetPosition3D();
	void SetPosition3D(Vector3D p);
}
