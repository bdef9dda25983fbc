/* A node of the debug tree */
public interface IDebugTreeChild
{
}
