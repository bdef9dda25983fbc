using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Loader;

// A launch of the game inside this test process, for a test that must make its own call into the program (a store's answer):
// the host, the game and the stand-ins are loaded afresh, so their static state is new, and driven through GameHost.
public class Launch : AssemblyLoadContext
{
	public readonly dynamic host;

	public Launch(params string[] options) : base(true)
	{
		host = Activator.CreateInstance(Type("GameHost"), new object[] { options });
	}

	Launch() : base(true) { }

	protected override Assembly Load(AssemblyName name)
	{
		string path = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
		return new[] { "Host", "Game", "Stubs", "Game.Tests" }.Contains(name.Name) ? LoadFromAssemblyPath(path) : null;
	}

	// For a test that reaches into the program's classes: runs the calling test again in a fresh load of the program,
	// as a new process would, and answers true; in that fresh load it answers false and the test goes on.
	public static bool Elsewhere(object test, [CallerMemberName] string method = null)
	{
		if (GetLoadContext(test.GetType().Assembly) != Default) return false;
		Type type = new Launch().LoadFromAssemblyName(test.GetType().Assembly.GetName()).GetType(test.GetType().FullName);
		try { type.GetMethod(method).Invoke(Activator.CreateInstance(type), null); }
		catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		return true;
	}

	public Type Type(string name)
	{
		return new[] { "Host", "Game", "Stubs" }.Select(a => LoadFromAssemblyName(new AssemblyName(a)).GetType(name)).First(t => t != null);
	}

	// Raises a static event field (a plug-in's callback) of the launched program.
	public void Raise(string type, string field, params object[] args)
	{
		((Delegate)Type(type).GetField(field).GetValue(null)).DynamicInvoke(args);
	}
}
