// The tests' base: each test starts from the engine stand-in's reset and the example's scenes,
// and drives the game with the example's own commands.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Game
{
	protected Game()
	{
		Engine.echo = false;
		Engine.Reset();
		Random.seed = 1;
		Scenes.Register();
	}

	protected static void Load(string scene) { Host.Load(scene); }

	protected static void Run(params string[] commands)
	{
		foreach (string c in commands) Host.Run(c);
	}

	protected static T Get<T>(string name) where T : Component { return Host.Find(name).GetComponent<T>(); }

	protected static string Text(string name) { return Get<EasyFontTextMesh>(name).Text; }

	protected static bool Logged(string line) { return Engine.log.Any(l => l.Contains(line)); }

	protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }
}
