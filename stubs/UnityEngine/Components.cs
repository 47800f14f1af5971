// Stand-in for Unity's UnityEngine physics and rendering components (a stand-in, not the
// engine): they hold values only. Nothing is simulated or drawn; the host builds each Collision
// and sends the contact messages itself.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity, centerOfMass;
		public bool isKinematic;
		public bool sleeping;
		public void Sleep() { sleeping = true; }
	}

	public class Collider : Component { }

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public class WheelCollider : Collider
	{
		public float motorTorque, rpm;
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public GameObject gameObject;
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts = new ContactPoint[0];
	}

	public class Material : Object
	{
		public Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Dictionary<string, float> floats = new Dictionary<string, float>();
		public Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
		public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		// Each renderer gets its own material on first use, as Unity's renderer.material does.
		[NonSerialized] Material own;
		public Material material
		{
			get { return own ?? (own = new Material { name = name }); }
			set { own = value; }
		}
	}

	public class Mesh : Object { }

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Texture : Object { }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		// The main camera is the first live one tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
					if (go.tag == "MainCamera" && !go.destroyed && go.activeInHierarchy && go.camera) return go.camera;
				return null;
			}
		}

		// Nothing is drawn, so screen and world coordinates are the same.
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
		public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
	}

	public class LensFlare : Behaviour
	{
		public float brightness = 1;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}
}
