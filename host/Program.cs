// The start's entry point: dotnet run --project host -- [--scene initgame] [--prefs FILE] [--build google|amazon|nook] [script]
// Runs the script's commands (or standard input's) one line at a time through GameHost; '#' starts a comment line.
using System;
using System.IO;

public static class Program
{
	public static int Main(string[] args)
	{
		string script = null;
		for (int i = 0; i < args.Length; i++)
			if (args[i].StartsWith("--")) i++;
			else script = args[i];
		try
		{
			GameHost host = new GameHost(args);
			using (TextReader input = script == null ? Console.In : new StreamReader(script))
				for (string line; (line = input.ReadLine()) != null;)
				{
					if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
					Console.WriteLine("> " + line.Trim());
					if (!host.Run(line)) break;
				}
			host.Quit();
			return 0;
		}
		catch (Exception e)
		{
			Console.WriteLine("exception: " + e);
			return 1;
		}
	}
}
