/* An object that receives messages (Actor, GameCamera) */
public interface IMessageListener
{
}
