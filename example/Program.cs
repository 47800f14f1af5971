// Starts the game as Unity would: registers the scenes, loads CarSelect and plays the input
// commands read from standard input, one a line (see README.md).
using System;

public static class Program
{
	public static void Main()
	{
		Host.Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "") continue;
			Console.WriteLine("> " + line.Trim());
			Host.Run(line);
		}
	}
}
