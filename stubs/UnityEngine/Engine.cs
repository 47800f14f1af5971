// Stand-in for the Unity player (a stand-in, not the engine): the host side that Unity keeps to
// itself. It holds the scene's objects, the scene builders and prefabs, the layer names, runs the
// frames (Awake, Start, FixedUpdate, Update, Invoke, OnGUI, Destroy, LoadLevel) and resets
// between tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Each step advances a fixed 1/30 second of unscaled time, whereas Unity's frame time
		/// varies with the real frame rate.
		/// </summary>
		public const float frame = 1 / 30f;
		public static bool echo = true;
		public static readonly List<string> log = new List<string>();
		public static readonly string[] layers = new string[32];
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		// Work run once a frame after Update until it answers false (tweens, delayed calls).
		static readonly List<Func<bool>> jobs = new List<Func<bool>>();
		static readonly Dictionary<string, GameObject> built = new Dictionary<string, GameObject>();
		internal static bool prefabMode, loading;
		internal static double now;
		internal static string pendingLevel;

		internal class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public double due;
		}

		static Engine() { Reset(); }

		public static IEnumerable<GameObject> SceneObjects { get { return objects.Where(o => !o.destroyed); } }

		public static IDictionary<string, object> Prefs { get { return PlayerPrefs.values; } }

		public static void AddJob(Func<bool> job) { jobs.Add(job); }

		public static void Reset()
		{
			foreach (GameObject go in objects) Kill(go);
			objects.Clear();
			destroyQueue.Clear();
			invokes.Clear();
			jobs.Clear();
			built.Clear();
			log.Clear();
			PlayerPrefs.values.Clear();
			Input.keys.Clear();
			Input.axes.Clear();
			Input.acceleration = Vector3.zero;
			now = 0;
			Time.timeScale = 1;
			pendingLevel = null;
			Application.loadedLevelName = "";
			Array.Clear(layers, 0, layers.Length);
			layers[0] = "Default";
		}

		// The host's input for the next frame.
		public static void Key(KeyCode key) { Input.keys.Add(key); }
		public static void Tilt(float x) { Input.acceleration = new Vector3(x, 0, 0); }
		public static void Axis(string name, float value) { Input.axes[name] = value; }

		// The template registered under that name, built once; its scripts never run.
		public static GameObject Prefab(string name)
		{
			GameObject go;
			if (built.TryGetValue(name, out go)) return go;
			Func<GameObject> make;
			if (!prefabs.TryGetValue(name, out make)) return null;
			bool was = prefabMode;
			prefabMode = true;
			try { go = built[name] = make(); }
			finally { prefabMode = was; }
			return go;
		}

		public static void LoadLevelNow(string name)
		{
			// Objects that are not kept are only marked destroyed here, and no OnDestroy is sent,
			// whereas Unity sends OnDestroy to the scripts of the objects a level load removes.
			foreach (GameObject go in objects)
				if (!Root(go).keep) Kill(go);
			objects.RemoveAll(o => o.destroyed);
			invokes.RemoveAll(i => !i.target);
			loading = true;
			try { if (scenes.ContainsKey(name)) scenes[name](); else Debug.Log("Level '" + name + "' is not registered"); }
			finally { loading = false; }
			Application.loadedLevelName = name;
			foreach (GameObject go in objects.ToList()) if (go.transform.parent == null) AwakeTree(go);
		}

		public static void Run(float seconds)
		{
			for (int n = (int)Math.Ceiling(seconds / frame - 0.001); n > 0; n--) Step();
		}

		public static void Step()
		{
			Time.unscaledDeltaTime = frame;
			Time.deltaTime = frame * Time.timeScale;
			now += Time.deltaTime;
			foreach (MonoBehaviour mb in Behaviours())
				if (!mb.started) { mb.started = true; Call(mb, "Start", null); }
			// FixedUpdate runs at most once per step and is skipped at time scale zero; Unity runs
			// it on its own fixed timestep, which can be zero, one or several times in one frame.
			if (Time.timeScale > 0)
				foreach (MonoBehaviour mb in Behaviours()) if (mb.started) Call(mb, "FixedUpdate", null);
			foreach (MonoBehaviour mb in Behaviours()) if (mb.started) Call(mb, "Update", null);
			foreach (Func<bool> job in jobs.ToList())
				if (!Catch(job)) jobs.Remove(job);
			foreach (Invocation i in invokes.Where(i => i.due <= now).OrderBy(i => i.due).ToList())
			{
				if (!i.target.gameObject.activeInHierarchy || !invokes.Remove(i)) continue;
				Call(i.target, i.method, null);
			}
			// OnGUI is called once per step with no GUI event; Unity calls it at least twice per
			// frame, for layout and for repaint.
			foreach (MonoBehaviour mb in Behaviours()) Call(mb, "OnGUI", null);
			Input.keys.Clear();
			foreach (Object o in destroyQueue.ToList())
			{
				GameObject go = o as GameObject;
				if (go != null) { Kill(go); go.transform.SetParentLocal(null); }
				else if (o) { o.destroyed = true; ((Component)o).go.components.Remove((Component)o); }
			}
			destroyQueue.Clear();
			objects.RemoveAll(o => o.destroyed);
			invokes.RemoveAll(i => !i.target);
			if (pendingLevel != null)
			{
				string name = pendingLevel;
				pendingLevel = null;
				LoadLevelNow(name);
			}
		}

		static bool Catch(Func<bool> job)
		{
			try { return job(); }
			catch (Exception e) { Debug.Log("Exception: " + e); return false; }
		}

		static GameObject Root(GameObject go)
		{
			Transform t = go.transform;
			while (t.parent != null) t = t.parent;
			return t.gameObject;
		}

		static void Kill(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children) Kill(child.gameObject);
		}

		internal static bool Live(GameObject go)
		{
			return !go.isPrefab && !loading && !go.destroyed && go.activeInHierarchy;
		}

		// The live, enabled behaviours of the scene, in the order their objects were made.
		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToList())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components.ToList())
						if (c is MonoBehaviour mb && mb.enabled && mb.awoken) list.Add(mb);
			return list;
		}

		internal static void Awake(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.awoken) return;
			mb.awoken = true;
			Call(mb, "Awake", null);
		}

		internal static void AwakeTree(GameObject go)
		{
			if (!Live(go)) return;
			foreach (Component c in go.components.ToList()) Awake(c);
			foreach (Transform child in go.transform.children.ToList()) AwakeTree(child.gameObject);
		}

		// Calls a method by name, public or not; false when the object has none.
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		static MethodInfo Method(Type type, string name)
		{
			MethodInfo m;
			if (methods.TryGetValue((type, name), out m)) return m;
			for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
			return methods[(type, name)] = m;
		}

		static bool Call(MonoBehaviour mb, string name, object arg)
		{
			MethodInfo m = Method(mb.GetType(), name);
			if (m == null) return false;
			try { m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Debug.Log("Exception in " + mb.GetType().Name + "." + name + ": " + e.InnerException); }
			return true;
		}

		// Sends a message to every behaviour of the object, as SendMessage and the contacts do.
		public static bool Message(GameObject go, string name, object arg = null)
		{
			bool any = false;
			foreach (Component c in go.components.ToList())
				if (c is MonoBehaviour mb && !mb.destroyed) any |= Call(mb, name, arg);
			return any;
		}

		// Instantiate: copies the object's hierarchy, components and field values; references
		// inside the hierarchy point at the copies.
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject root = Copy(src, null, map);
			root.name = src.name + "(Clone)";
			if (position.HasValue) root.transform.localPosition = position.Value;
			if (rotation.HasValue) root.transform.localRotation = rotation.Value;
			foreach (var pair in map)
			{
				if (pair.Key is GameObject || pair.Key is Transform) continue;
				// Every instance field not marked NonSerialized is copied, private ones included;
				// Unity's Instantiate copies only public and SerializeField fields, so the other
				// fields of a Unity clone keep their initial values.
				for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsNotSerialized) f.SetValue(pair.Value, CopyValue(f.GetValue(pair.Key), map));
			}
			AwakeTree(root);
			return map[original];
		}

		static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name) { layer = src.layer, tag = src.tag, active = src.active };
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.SetParentLocal(parent);
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
				if (!(c is Transform))
				{
					Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
					copy.go = go;
					go.components.Add(copy);
					map[c] = copy;
				}
			foreach (Transform child in src.transform.children) Copy(child.gameObject, go.transform, map);
			return go;
		}

		// As Unity's serializer leaves them: public arrays, lists and strings empty, not null.
		internal static void Deserialize(Component c)
		{
			// Only public fields are given empty strings, arrays and lists here; Unity does the
			// same for private fields marked SerializeField.
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (f.GetValue(c) == null && !f.IsNotSerialized)
				{
					Type t = f.FieldType;
					if (t == typeof(string)) f.SetValue(c, "");
					else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
					else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
				}
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value == null || value is Delegate) return null;
			Object o = value as Object;
			if ((object)o != null) { Object copy; return map.TryGetValue(o, out copy) ? copy : o; }
			Type type = value.GetType();
			if (value is Array a)
			{
				Array copy = Array.CreateInstance(type.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && type.IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(type);
				foreach (object item in list) copy.Add(CopyValue(item, map));
				return copy;
			}
			// Objects of classes not marked Serializable are shared by reference between the
			// original and the copy; Unity does not serialize such fields, so in a Unity clone
			// they keep their initial value.
			if (type.IsValueType || value is string || !type.IsSerializable) return value;
			object c = RuntimeHelpers.GetUninitializedObject(type);
			for (Type t = type; t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(c, CopyValue(f.GetValue(value), map));
			return c;
		}
	}
}
