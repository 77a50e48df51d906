// Stand-in for the Unity engine: only what src/ and Program.cs call. Nothing is drawn or played; it is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement { }

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
		public static Vector2 operator *(Vector2 a, float f) => new(a.x * f, a.y * f);
		public static Vector2 operator /(Vector2 a, float f) => new(a.x / f, a.y / f);
		public override string ToString() => $"({x:F2}, {y:F2})";
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public class GUISkin { }

	public static class GUI
	{
		public static GUISkin skin;
		public static List<string> labels = new();
		public static Vector2? click;
		public static void Label(Rect r, string text) => labels.Add(text);
		public static bool Button(Rect r, string text) =>
			click is Vector2 c && c.x >= r.x && c.x < r.x + r.width && c.y >= r.y && c.y < r.y + r.height;
	}

	public class Object { public string name; }

	public class GameObject : Object
	{
		public string tag;
		public Transform transform;
		internal List<Component> components = new();
		public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); Engine.scene.Add(this); }
		public static GameObject Find(string name) => Engine.scene.Find(o => o.name == name);
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this, name = name };
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public void SendMessage(string method, object value = null)
		{
			// A method that no script has is skipped silently here, whereas Unity's SendMessage by
			// default logs an error when no receiver is found.
			foreach (var s in components.OfType<MonoBehaviour>().ToList()) s.Call(method, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component { public Vector2 position; }
	public class Camera : Component { }

	public class MonoBehaviour : Component
	{
		internal bool started;
		List<IEnumerator> routines = new();
		// Runs to the first yield at once; Resume goes on once the wait has passed.
		public void StartCoroutine(IEnumerator routine) { if (routine.MoveNext()) routines.Add(routine); }
		internal void Resume()
		{
			foreach (var r in routines.ToList())
				if (Time.time >= ((r.Current as WaitForSeconds)?.until ?? 0) && !r.MoveNext()) routines.Remove(r);
		}
		// Messages reach private methods by name.
		internal void Call(string method, object value = null)
		{
			var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(this, m.GetParameters().Length > 0 ? new[] { value } : null);
		}
	}

	public class WaitForSeconds
	{
		internal float until;
		public WaitForSeconds(float seconds) => until = Time.time + seconds;
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
		internal Vector2 force;
		public Vector2 position { get => transform.position; set => transform.position = value; }
		public void AddForce(Vector2 f) => force += f;
	}

	public class Collider2D : Component
	{
		public bool isTrigger;
		internal HashSet<Collider2D> touching = new();
		public Rigidbody2D attachedRigidbody => GetComponent<Rigidbody2D>();
	}

	public class BoxCollider2D : Collider2D { public Vector2 size; }
	public class Collision2D { public Collider2D collider; }

	public static class Random
	{
		static System.Random r = new();
		public static int Range(int min, int max) => r.Next(min, max);
		/// <summary>
		/// The upper bound is never returned here, unlike Unity's float Range, which includes it.
		/// </summary>
		public static float Range(float min, float max) => min + (float)r.NextDouble() * (max - min);
	}

	public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
	/// <summary>
	/// Every frame advances time by the same 0.02 seconds, unlike Unity, where deltaTime is the
	/// measured length of the last frame.
	/// </summary>
	public static class Time { public static float deltaTime = 0.02f, time; }

	public static class Input
	{
		// axis name -> (positive key, negative key); an axis not set up throws
		public static Dictionary<string, (string, string)> axes = new();
		public static HashSet<string> keys = new();
		public static float GetAxisRaw(string axis)
		{
			var (plus, minus) = axes[axis];
			return (keys.Contains(plus) ? 1 : 0) - (keys.Contains(minus) ? 1 : 0);
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public float pitch = 1;
		public void PlayOneShot(AudioClip clip) => Console.WriteLine($"{clip.name} pitch {pitch}");
	}

	public static class Resources
	{
		// A file of that name, any extension, in Resources/ beside the build; null where there is none.
		public static T Load<T>(string path) where T : Object, new() =>
			Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".*").Any() ? new T { name = path } : null;
	}

	public enum FullScreenMode { MaximizedWindow }

	public static class Screen
	{
		public static bool fullScreen;
		public static void SetResolution(int width, int height, FullScreenMode mode, int rate) =>
			Console.WriteLine($"Screen {width}x{height} {mode} {rate}Hz");
	}

	// Runs the scene, one frame a call, in Unity's order.
	public static class Engine
	{
		public static List<GameObject> scene = new();

		public static void Frame()
		{
			var all = scene.SelectMany(o => o.components).ToList();
			var scripts = all.OfType<MonoBehaviour>().ToList();
			foreach (var s in scripts.Where(s => !s.started)) { s.started = true; s.Call("Start"); }
			Step(all.OfType<Rigidbody2D>(), all.OfType<BoxCollider2D>().ToList());
			foreach (var s in scripts) s.Call("Update");
			Time.time += Time.deltaTime;
			foreach (var s in scripts) s.Resume();
			// A click is a GUI event of its own, before the repaint that draws the labels.
			if (GUI.click != null) { foreach (var s in scripts) s.Call("OnGUI"); GUI.click = null; }
			GUI.labels.Clear();
			foreach (var s in scripts) s.Call("OnGUI");
		}

		// No gravity, mass 1; a dynamic box that first overlaps another collider triggers or bounces.
		static void Step(IEnumerable<Rigidbody2D> bodies, List<BoxCollider2D> boxes)
		{
			float dt = Time.deltaTime;
			foreach (var b in bodies) { b.velocity += b.force * dt; b.force = default; b.position += b.velocity * dt; }
			foreach (var a in boxes.Where(c => c.attachedRigidbody is { isKinematic: false }))
				foreach (var b in boxes.Where(c => c != a))
				{
					float ox = (a.size.x + b.size.x) / 2 - Math.Abs(a.transform.position.x - b.transform.position.x);
					float oy = (a.size.y + b.size.y) / 2 - Math.Abs(a.transform.position.y - b.transform.position.y);
					if (ox <= 0 || oy <= 0) { a.touching.Remove(b); continue; }
					if (!a.touching.Add(b)) continue;
					if (a.isTrigger || b.isTrigger)
					{
						a.gameObject.SendMessage("OnTriggerEnter2D", b);
						b.gameObject.SendMessage("OnTriggerEnter2D", a);
						continue;
					}
					var r = a.attachedRigidbody;
					if (ox < oy) r.velocity.x = -r.velocity.x; else r.velocity.y = -r.velocity.y;
					a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { collider = b });
					b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { collider = a });
				}
		}
	}
}
