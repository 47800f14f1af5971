// Starts the game as Unity would: registers the scenes, loads CarSelect and plays the input
// commands read from standard input, one a line (see README.md).
using System;
using UnityEngine;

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
			string scene = Application.loadedLevelName;
			Host.Run(line);
			if (Application.loadedLevelName != scene) Console.WriteLine("(scene " + Application.loadedLevelName + ")");
		}
	}
}
