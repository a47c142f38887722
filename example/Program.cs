// The start: dotnet run --project example -- [SCENE [WIDTH HEIGHT]]. Loads SCENE (Main by default)
// on a screen of WIDTH x HEIGHT pixels (1920 x 1080 by default) and takes one command a line from
// standard input until it ends.
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		if (args.Length >= 3)
		{
			Screen.width = int.Parse(args[1]);
			Screen.height = int.Parse(args[2]);
		}
		Host host = new Host(args.Length > 0 ? args[0] : "Main");
		string line;
		while ((line = System.Console.ReadLine()) != null)
		{
			host.Command(line);
		}
	}
}
