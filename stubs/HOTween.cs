// Stand-in for the HOTween tweening plug-in (Holoville.HOTween), a small replacement: it tweens a
// named public field or property of the target frame by frame (float, Vector2, Vector3, Color and
// string), with eases, delays, loops, speed-based durations and time-scale-independent updates.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
	/// <summary>
	/// Only three of HOTween's ease types exist here; the library itself offers many more, such as
	/// the sine, quad and elastic families.
	/// </summary>
	public enum EaseType { Linear, EaseOutExpo, EaseOutBack }

	public enum LoopType { Restart, Yoyo, YoyoInverse }

	/// <summary>
	/// HOTween also has LateUpdate and FixedUpdate update types; this stub has only these two.
	/// </summary>
	public enum UpdateType { Update, TimeScaleIndependentUpdate }

	public class TweenParms
	{
		internal class Property { public string name; public object value; public bool relative; }

		internal List<Property> props = new List<Property>();
		internal EaseType ease;
		internal float delay;
		internal int loops = 1;
		internal LoopType loopType;
		internal bool speedBased;
		internal Holoville.HOTween.UpdateType updateType;
		internal Action onComplete;

		public TweenParms Prop(string propName, object endValue, bool isRelative = false)
		{
			props.Add(new Property { name = propName, value = endValue, relative = isRelative });
			return this;
		}

		public TweenParms Ease(EaseType easeType) { ease = easeType; return this; }
		public TweenParms Delay(float delay) { this.delay = delay; return this; }
		public TweenParms Loops(int loops, LoopType loopType) { this.loops = loops; this.loopType = loopType; return this; }
		public TweenParms SpeedBased() { speedBased = true; return this; }
		public TweenParms UpdateType(Holoville.HOTween.UpdateType updateType) { this.updateType = updateType; return this; }
		public TweenParms OnComplete(Action function) { onComplete = function; return this; }
	}

	public static class HOTween
	{
		static readonly List<Tweener> tweens = new List<Tweener>();

		/// <summary>
		/// Returns nothing here, whereas HOTween's To returns the Tweener it creates.
		/// </summary>
		public static void To(object target, float duration, TweenParms parms)
		{
			Tweener t = new Tweener { target = target, duration = duration, p = parms };
			tweens.Add(t);
			Engine.AddJob(() =>
			{
				if (t.Update()) return true;
				tweens.Remove(t);
				return false;
			});
		}

		public static void Kill(object target)
		{
			foreach (Tweener t in tweens) if (t.target == target) t.killed = true;
		}
	}

	class Tweener
	{
		public object target;
		public float duration, elapsed;
		public TweenParms p;
		public bool killed;
		object[] from, to;
		MemberInfo[] members;

		// Advances one frame; false once finished, killed or its target is gone.
		public bool Update()
		{
			UnityEngine.Object o = target as UnityEngine.Object;
			if (killed || ((object)o != null && !o)) return false;
			elapsed += p.updateType == UpdateType.TimeScaleIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime;
			float time = elapsed - p.delay;
			if (time < 0) return true;
			if (members == null) Begin();
			bool done = p.loops >= 0 && time >= duration * p.loops;
			float u = duration <= 0 ? 1 : done ? 1 : (time % duration) / duration;
			int loop = duration <= 0 || done ? Math.Max(p.loops, 1) - 1 : (int)(time / duration);
			float e = Ease(u);
			if (loop % 2 == 1 && p.loopType == LoopType.Yoyo) e = Ease(1 - u);
			if (loop % 2 == 1 && p.loopType == LoopType.YoyoInverse) e = 1 - Ease(u);
			for (int i = 0; i < members.Length; i++) Set(members[i], Lerp(from[i], to[i], e));
			if (done && p.onComplete != null) p.onComplete();
			return !done;
		}

		void Begin()
		{
			int n = p.props.Count;
			members = new MemberInfo[n];
			from = new object[n];
			to = new object[n];
			for (int i = 0; i < n; i++)
			{
				members[i] = (MemberInfo)target.GetType().GetProperty(p.props[i].name) ?? target.GetType().GetField(p.props[i].name);
				from[i] = Get(members[i]);
				object end = p.props[i].value;
				if (from[i] is float) end = Convert.ToSingle(end);
				to[i] = p.props[i].relative ? Add(from[i], end) : end;
			}
			if (p.speedBased && duration > 0) duration = Distance(from[0], to[0]) / duration;
		}

		object Get(MemberInfo m)
		{
			return m is PropertyInfo pi ? pi.GetValue(target) : ((FieldInfo)m).GetValue(target);
		}

		void Set(MemberInfo m, object value)
		{
			if (m is PropertyInfo pi) pi.SetValue(target, value);
			else ((FieldInfo)m).SetValue(target, value);
		}

		float Ease(float t)
		{
			switch (p.ease)
			{
				case EaseType.EaseOutExpo: return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
				case EaseType.EaseOutBack: t -= 1; return t * t * (2.70158f * t + 1.70158f) + 1;
				default: return t;
			}
		}

		static object Add(object a, object b)
		{
			if (a is float f) return f + (float)b;
			if (a is Vector2 v2) return v2 + (Vector2)b;
			return (Vector3)a + (Vector3)b;
		}

		static float Distance(object a, object b)
		{
			if (a is float f) return Math.Abs((float)b - f);
			if (a is Vector2 v2) return (v2 - (Vector2)b).magnitude;
			return ((Vector3)a - (Vector3)b).magnitude;
		}

		static object Lerp(object a, object b, float t)
		{
			if (a is float f) return f + ((float)b - f) * t;
			if (a is Vector2 v2) return v2 + ((Vector2)b - v2) * t;
			if (a is Vector3 v3) return v3 + ((Vector3)b - v3) * t;
			if (a is Color c)
			{
				Color d = (Color)b;
				return new Color(c.r + (d.r - c.r) * t, c.g + (d.g - c.g) * t, c.b + (d.b - c.b) * t, c.a + (d.a - c.a) * t);
			}
			// Text builds up toward the end string, over what is left of the start string.
			string s = (string)a ?? "", e = (string)b;
			int n = (int)Math.Round(e.Length * Mathf.Clamp01(t));
			return e.Substring(0, n) + (n < s.Length ? s.Substring(n) : "");
		}
	}
}
