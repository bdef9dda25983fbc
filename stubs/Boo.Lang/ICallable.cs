// Stand-in for the Boo runtime's ICallable, the interface Unity's UnityScript code calls functions through.
namespace Boo.Lang
{
	public interface ICallable
	{
		object Call(object[] args);
	}
}
