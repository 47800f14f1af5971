// Unity's part between the player and the scripts: taps, holds, keys, tilt, frames, physics
// contacts, and a look at objects and saved values. The example and the tests both drive the game
// through Run.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// Run splits a line into a verb and its arguments and picks the case by verb and argument count.
/// The input commands then advance one frame, while load, wait and the printing commands return
/// early.
/// </summary>
public static class Host
{
	/// <summary>
	/// Register fills the scene builders, prefab builders and layer names first, so the scene named
	/// here can be built.
	/// </summary>
	public static void Start(string scene = "CarSelect")
	{
		Scenes.Register();
		Load(scene);
	}

	public static void Load(string scene)
	{
		Engine.LoadLevelNow(scene);
		Engine.Step();
	}

	// The live object of that name, else an inactive one.
	public static GameObject Find(string name)
	{
		// With two objects named Back, one active and one not, the active one wins; null comes
		// back only when no object has the name.
		return Engine.SceneObjects.FirstOrDefault(o => o.name == name && o.activeInHierarchy)
			?? Engine.SceneObjects.FirstOrDefault(o => o.name == name);
	}

	public static void Run(string line)
	{
		string[] a = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return;
		// For example hold Gas 3 4 gives hold/3, a held touch at (3, 4), while hold Gas gives
		// hold/1; a known verb with the wrong count falls to the default.
		switch (a[0] + "/" + (a.Length - 1))
		{
			case "load/1": Load(a[1]); return;
			case "click/1": Tap(a[1], null, true, true); break;
			case "hold/1": Tap(a[1], null, true, false); break;
			case "hold/3": Tap(a[1], new Vector2(Number(a[2]), Number(a[3])), true, false); break;
			case "release/1": Tap(a[1], null, false, true); break;
			// The key name is matched without case, so escape and Escape give the same KeyCode; a
			// name that is no KeyCode makes Enum.Parse throw.
			case "key/1": Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), a[1], true)); break;
			case "tilt/1": Engine.Tilt(Number(a[1])); break;
			case "wait/1": Engine.Run(Number(a[1])); return;
			case "crash/3": Crash(a[1], a[2], Number(a[3])); break;
			case "enter/2": Trigger(a[1], a[2], "OnTriggerEnter"); break;
			case "leave/2": Trigger(a[1], a[2], "OnTriggerExit"); break;
			case "show/0": Console.Write(List()); return;
			case "show/1": Console.Write(Show(a[1])); return;
			case "prefs/0": Console.Write(Prefs()); return;
			default: Console.WriteLine("unknown command: " + line); return;
		}
		Engine.Step();
	}

	/// <summary>
	/// Invariant culture keeps 0.5 meaning one half whatever the machine's locale.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static GameObject Live(string name)
	{
		// Only active objects are found here, unlike Find; a miss is printed and the caller stops
		// on null.
		GameObject go = GameObject.Find(name);
		if (go == null) Console.WriteLine("no active object named " + name);
		return go;
	}

	// A tap: press (at a touch position, by default the object's own), then release and click.
	// An item scaled to nothing cannot be touched.
	static void Tap(string name, Vector2? at, bool press, bool release)
	{
		GameObject go = Live(name);
		if (go == null) return;
		// Any zero x or y scale on the object or an ancestor hides it, which is how the panels
		// Scenes.Hidden shrinks keep their buttons untappable.
		for (Transform t = go.transform; t != null; t = t.parent)
			if (t.localScale.x == 0 || t.localScale.y == 0) { Console.WriteLine(name + " is hidden"); return; }
		tk2dButton button = go.GetComponent<tk2dButton>();
		// A tk2dButton gets one Press whatever the command, so hold, click and release all act
		// alike on it.
		if (button != null) { button.Press(); return; }
		tk2dUIItem item = go.GetComponent<tk2dUIItem>();
		if (item == null) { Console.WriteLine(name + " is not a button"); return; }
		if (press) item.Down(at ?? (Vector2)go.transform.position);
		if (release) item.Up();
		if (press && release) item.Click();
	}

	// Both objects get OnCollisionEnter, each with the other, the speed and the contact midway.
	static void Crash(string nameA, string nameB, float speed)
	{
		GameObject a = Live(nameA), b = Live(nameB);
		if (a == null || b == null) return;
		// Example: A at (0,0,0), B at (0,0,10), speed 20 gives A a relative velocity of (0,0,20),
		// B (0,0,-20), and both the contact (0,0,5); objects on the same spot use forward in place
		// of a zero direction.
		Vector3 d = (b.transform.position - a.transform.position).normalized;
		if (d == Vector3.zero) d = Vector3.forward;
		ContactPoint[] contact = { new ContactPoint { point = (a.transform.position + b.transform.position) / 2 } };
		Engine.Message(a, "OnCollisionEnter", new Collision { gameObject = b, relativeVelocity = d * speed, contacts = contact });
		Engine.Message(b, "OnCollisionEnter", new Collision { gameObject = a, relativeVelocity = -d * speed, contacts = contact });
	}

	static void Trigger(string triggerName, string otherName, string message)
	{
		GameObject trigger = Live(triggerName), other = Live(otherName);
		if (trigger == null || other == null) return;
		Engine.Message(trigger, message, other.GetComponent<Collider>());
		Engine.Message(other, message, trigger.GetComponent<Collider>());
	}

	public static string List()
	{
		StringBuilder s = new StringBuilder();
		// Roots are objects with no parent; each level below is found by scanning all scene
		// objects again and indented two more spaces, and inactive reflects the object's own flag.
		foreach (GameObject go in Engine.SceneObjects.Where(o => o.transform.parent == null)) List(s, go.transform, "");
		return s.ToString();
	}

	static void List(StringBuilder s, Transform t, string indent)
	{
		s.Append(indent + t.name + (t.gameObject.activeSelf ? "" : " (inactive)") + "\n");
		foreach (GameObject child in Engine.SceneObjects.Where(o => o.transform.parent == t)) List(s, child.transform, indent + "  ");
	}

	// The public fields and properties of the object's own components.
	public static string Show(string name)
	{
		GameObject go = Find(name);
		if (go == null) return "no object named " + name + "\n";
		StringBuilder s = new StringBuilder(string.Format("{0}{1} layer {2} position {3} rotation {4} scale {5}\n", go.name,
			go.activeInHierarchy ? "" : " (inactive)", LayerMask.LayerToName(go.layer), go.transform.position, go.transform.eulerAngles, go.transform.localScale));
		// Members declared on these base types are left out, all but enabled, so the listing shows
		// the game component's own state.
		Type[] engine = { typeof(UnityEngine.Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour) };
		foreach (Component c in go.GetComponents<Component>())
		{
			if (c is Transform) continue;
			s.Append("  " + c.GetType().Name + ":");
			foreach (MemberInfo m in c.GetType().GetMembers(BindingFlags.Instance | BindingFlags.Public))
			{
				if (engine.Contains(m.DeclaringType) && m.Name != "enabled") continue;
				object v;
				// Indexed properties are skipped because they cannot be read without arguments.
				if (m is FieldInfo f) v = f.GetValue(c);
				else if (m is PropertyInfo p && p.GetIndexParameters().Length == 0) v = p.GetValue(c);
				else continue;
				s.Append(" " + m.Name + "=" + Value(v));
			}
			s.Append("\n");
		}
		return s.ToString();
	}

	static string Value(object v)
	{
		// Unity objects print by name; one whose truth test fails prints null.
		if (v is UnityEngine.Object o) return o ? o.name : "null";
		if (v == null) return "null";
		// Strings are caught before IEnumerable, which they also are, so they print quoted and not
		// as a list of characters.
		if (v is string) return "\"" + v + "\"";
		if (v is IEnumerable list) return "[" + string.Join(", ", list.Cast<object>().Select(Value)) + "]";
		// Floats keep at most three decimals: 1.23456 prints 1.235 and 2 prints 2.
		if (v is float x) return x.ToString("0.###", CultureInfo.InvariantCulture);
		return Convert.ToString(v, CultureInfo.InvariantCulture);
	}

	public static string Prefs()
	{
		return string.Concat(Engine.Prefs.Select(p => p.Key + " = " + p.Value + "\n"));
	}
}
