using System;
using System.IO;

/// <summary>
/// Starts the game: registers the scenes, loads the menu, then runs the commands read from the
/// file named on the command line, or from standard input (one a line, "#" starts a comment).
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		Host.Command("load menu");
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		string line;
		while ((line = input.ReadLine()) != null)
			Host.Command(line);
		return 0;
	}
}
