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

	protected static int Count(string line) { return Engine.log.Count(l => l.Contains(line)); }

	protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }

	protected static GameObject Find(string name) { return Host.Find(name); }

	protected static int Live(string name) { return Engine.SceneObjects.Count(o => o.name == name && o.activeInHierarchy); }

	protected static float Scale(string name) { return Host.Find(name).transform.localScale.x; }

	protected static string Scene { get { return Application.loadedLevelName; } }

	// The game scene as loaded from Loading, once its criminals are out (about 0.1 s in).
	protected static void Chase(params string[] commands)
	{
		Load("Demo3_Mobile2");
		Run("wait 0.2");
		Run(commands);
	}

	// From level select, through Loading, into the game scene.
	protected static void Play()
	{
		Load("LevelSelect");
		Run("click Play", "wait 2.3");
	}

	// Runs frames until the log holds that line (30 s at most).
	protected static void Until(string line)
	{
		for (int n = 0; n < 900 && !Logged(line); n++) Engine.Step();
		Assert.True(Logged(line), line);
	}

	// Level 1 won: a hard knock on a wall, then the police car rams the getaway car from behind.
	protected static void Win(params string[] first)
	{
		Play();
		Run(first);
		Run("wait 2", "crash Criminal1(Clone) Tank 700", "wait 1.1", "crash PoliceCar1(Clone) Criminal1(Clone) 20");
		Until("Sound: wintext");
	}
}
