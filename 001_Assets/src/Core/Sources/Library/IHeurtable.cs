/* An object that can be hit (collision shapes, ammo) */
public interface IHeurtable
{
}
