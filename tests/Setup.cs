using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

// The engine stand-in is one shared world: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Setup
{
	// Gives the run a save of its own before anything reads PlayerPrefs, and registers the host's scenes.
	[ModuleInitializer]
	internal static void Init()
	{
		string dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dir);
		Host.Init();
	}

	// Runs the host in a process of its own on a fresh save, feeding it the commands; returns what it printed.
	public static string RunHost(string commands, string lang = "en_US.UTF-8", string save = null)
	{
		save = save ?? Path.Combine(Path.GetTempPath(), "game-host-" + Guid.NewGuid().ToString("N"));
		var info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll"))
		{
			RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false
		};
		info.Environment["PERSISTENT_DATA_PATH"] = save;
		info.Environment["LANG"] = lang;
		info.Environment["LC_ALL"] = lang;
		using var process = Process.Start(info);
		process.StandardInput.Write(commands);
		process.StandardInput.Close();
		var error = process.StandardError.ReadToEndAsync();
		string output = process.StandardOutput.ReadToEnd();
		process.WaitForExit();
		return output + error.Result;
	}
}
