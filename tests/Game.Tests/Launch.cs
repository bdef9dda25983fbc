using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Loader;

// A launch of the game inside this test process, for a test that must make its own call into the program (a store's answer) or whose
// job has a random part: the host, the game and the stand-ins are loaded afresh, so their static state is new, and driven through GameHost.
public class Launch : AssemblyLoadContext
{
	/// <summary>
	/// dynamic, because GameHost from this load is not the type the test was compiled against.
	/// </summary>
	public readonly dynamic host;
	object seeded;

	/// <summary>
	/// A collectible context, so the load and its statics can be freed.
	/// </summary>
	public Launch(params string[] options) : base(true)
	{
		host = Activator.CreateInstance(Type("GameHost"), new object[] { options });
	}

	/// <summary>
	/// Used by Elsewhere, which needs the loaded assemblies but no host.
	/// </summary>
	Launch() : base(true) { }

	protected override Assembly Load(AssemblyName name)
	{
		string path = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
		// Returning null leaves any other assembly to the default context, so xunit and the
		// framework stay the same types on both sides.
		return new[] { "Host", "Game", "Stubs", "Game.Tests" }.Contains(name.Name) ? LoadFromAssemblyPath(path) : null;
	}

	// For a test that reaches into the program's classes: runs the calling test again in a fresh load of the program,
	// as a new process would, and answers true; in that fresh load it answers false and the test goes on.
	public static bool Elsewhere(object test, [CallerMemberName] string method = null)
	{
		// The rerun's assembly lives in a Launch context, which stops it from rerunning again.
		if (GetLoadContext(test.GetType().Assembly) != Default) return false;
		Type type = new Launch().LoadFromAssemblyName(test.GetType().Assembly.GetName()).GetType(test.GetType().FullName);
		try { type.GetMethod(method).Invoke(Activator.CreateInstance(type), null); }
		catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		return true;
	}

	// Runs script lines ("; " between them) and returns what they printed; with echo, each line first as "> line", as the host program
	// prints it. The game's random draws (items met in a climb ...) come out the same each time: after a line in which the game seeded
	// its Math.random afresh (Math.Init, in the first frames), its generator is replaced by one with a set seed.
	public string Run(string script, bool echo = false)
	{
		return Printed(() =>
		{
			FieldInfo random = Type("Math").GetField("_random", BindingFlags.NonPublic | BindingFlags.Static);
			foreach (string line in script.Split("; "))
			{
				if (echo) Console.WriteLine("> " + line.Trim());
				bool on = host.Run(line);
				// Compared to the last generator set here, so a generator the game made anew is
				// replaced each time, and the first check replaces whatever was there.
				if (random.GetValue(null) != seeded) random.SetValue(null, seeded = new Random(1));
				// A line the host reports as ending the run stops the script; its output is still
				// kept.
				if (!on) break;
			}
		});
	}

	// Plays a script as Player.Play does (the same output), but on a launch in this process, with the game's random draws fixed.
	public static string Play(string script, params string[] options)
	{
		// A fresh prefs file unless the caller gave one, so no run reads another's save.
		if (Array.IndexOf(options, "--prefs") < 0) options = options.Concat(new[] { "--prefs", Player.NewPrefs() }).ToArray();
		Launch launch = null;
		string start = Printed(() => launch = new Launch(options));
		// The output of launch, script and quit, in that order.
		return start + launch.Run(script, true) + Printed(() => launch.host.Quit());
	}

	// What the action printed.
	public static string Printed(Action run)
	{
		StringWriter w = new StringWriter();
		TextWriter old = Console.Out;
		Console.SetOut(w);
		try { run(); }
		finally { Console.SetOut(old); }
		return w.ToString();
	}

	public Type Type(string name)
	{
		// The first of Host, Game and Stubs that has the type; throws if none has it.
		return new[] { "Host", "Game", "Stubs" }.Select(a => LoadFromAssemblyName(new AssemblyName(a)).GetType(name)).First(t => t != null);
	}

	// Raises a static event field (a plug-in's callback) of the launched program and returns what that printed.
	public string Raise(string type, string field, params object[] args)
	{
		return Printed(() => ((Delegate)Type(type).GetField(field).GetValue(null)).DynamicInvoke(args));
	}
}
