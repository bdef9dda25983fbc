/* The owner of collision shapes and ammo, told when one of them hits */
public interface IHeurtableContainer
{
	void OnOwnerHit(IHeurtable victim, IHeurtable attacker, Collision2D col);
}
