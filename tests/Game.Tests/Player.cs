using System;
using System.Diagnostics;
using System.IO;

// Plays a script through the host program, as a player starts it: one process a launch, since the game keeps static state.
public static class Player
{
	public static string NewPrefs()
	{
		return Path.Combine(Path.GetTempPath(), "santa-" + Guid.NewGuid().ToString("N") + ".prefs");
	}

	public static string Play(string script, params string[] options)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false };
		start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Host.dll"));
		// A fresh prefs file is added unless the caller passes one, so a launch never reads a save
		// another launch wrote.
		if (Array.IndexOf(options, "--prefs") < 0) { start.ArgumentList.Add("--prefs"); start.ArgumentList.Add(NewPrefs()); }
		foreach (string o in options) start.ArgumentList.Add(o);
		using (Process p = Process.Start(start))
		{
			// Scripts put "; " between commands, and the host reads one command per line.
			p.StandardInput.Write(script.Replace("; ", "\n"));
			// Closing stdin ends the script. All output is read before waiting for exit, so a full
			// output pipe cannot stall the host.
			p.StandardInput.Close();
			string output = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			if (p.ExitCode != 0) throw new Exception(output);
			return output;
		}
	}

	// The part of the output after the n-th "> show" (1-based).
	public static string Shown(string output, int n)
	{
		string[] parts = output.Split("> show\n");
		// With n = 1 this takes the text after the first "> show" and cuts it at the next prompt.
		return parts[n].Split("\n> ")[0];
	}
}
