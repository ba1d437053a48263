// A stand-in for the Unity engine: the frame loop, time, input, levels, cameras and sound.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	/// <summary>The host's hold on the running level: it runs one frame at a time.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<Object> pending = new HashSet<Object>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static Camera shown;

		/// <summary>
		/// Updates in the order objects were made (an object to be destroyed at the frame's end gets no more calls),
		/// then moves bodies, sends the trigger messages, destroys, and shows a new main camera.
		/// </summary>
		public static void Frame()
		{
			foreach (GameObject g in objects.ToArray())
				foreach (MonoBehaviour script in g.components.OfType<MonoBehaviour>().ToArray())
				{
					if (!g.activeInHierarchy || pending.Contains(g))
						continue;
					if (!script.started)
					{
						script.started = true;
						Send(script, "Start");
					}
					Send(script, "Update");
				}
			foreach (Rigidbody body in Active<Rigidbody>().Where(b => !b.isKinematic).ToArray())
				body.Step(Time.deltaTime);
			Collider[] colliders = Active<Collider>().ToArray();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (!(a.isTrigger || b.isTrigger) || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy || !a.Overlaps(b))
						continue;
					now.Add((a, b));
					if (touching.Contains((a, b)))
						continue;
					SendAll(a.gameObject, "OnTriggerEnter", b);
					SendAll(b.gameObject, "OnTriggerEnter", a);
				}
			touching = now;
			Flush();
			Camera main = Camera.main;
			if (main != null && main != shown)
				Console.WriteLine("camera: " + main.name);
			shown = main;
		}

		static IEnumerable<T> Active<T>() where T : Component =>
			objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>());

		internal static void Flush()
		{
			foreach (GameObject g in pending.OfType<GameObject>())
				Remove(g);
			pending.Clear();
		}

		internal static void Remove(GameObject g)
		{
			g.destroyed = true;
			g.components.ForEach(c => c.destroyed = true);
			objects.Remove(g);
			foreach (Transform child in g.transform.children)
				Remove(child.gameObject);
		}

		/// <summary>Awake (once) and OnEnable for an object that enters the running level or is set active, and its active children.</summary>
		internal static void Enable(GameObject g)
		{
			foreach (MonoBehaviour script in g.components.OfType<MonoBehaviour>().ToArray())
				Wake(script);
			foreach (Transform child in g.transform.children.ToArray())
				if (child.gameObject.activeSelf)
					Enable(child.gameObject);
		}

		internal static void Wake(MonoBehaviour script)
		{
			if (!script.awake)
			{
				script.awake = true;
				Send(script, "Awake");
			}
			Send(script, "OnEnable");
		}

		internal static void SendAll(GameObject g, string message, params object[] args)
		{
			foreach (MonoBehaviour script in g.components.OfType<MonoBehaviour>().ToArray())
				Send(script, message, args);
		}

		static void Send(MonoBehaviour script, string message, params object[] args)
		{
			MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				method?.Invoke(script, method.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}

	public static class Time
	{
		public static float timeScale = 1;

		/// <summary>Each frame is a fixed 1/60 s of real time.</summary>
		public static float unscaledDeltaTime => 1f / 60;
		public static float deltaTime => unscaledDeltaTime * timeScale;
	}

	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);

		/// <summary>The host's call: what a player holds on that axis.</summary>
		public static void SetAxis(string axisName, float value) => axes[axisName] = value;
	}

	public static class Application
	{
		static readonly List<(string name, Action build)> levels = new List<(string, Action)>();
		internal static bool loading;

		public static string loadedLevelName { get; private set; }

		/// <summary>The host's call: the code that builds a level, in place of its scene file.</summary>
		public static void AddLevel(string name, Action build) => levels.Add((name, build));

		/// <summary>
		/// Destroys every root object, with its children, that DontDestroyOnLoad does not keep, builds the level
		/// (a name with no builder loads empty), wakes what it made, then tells the kept objects.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Engine.Flush();
			foreach (GameObject g in Engine.objects.Where(g => g.transform.parent == null && !g.kept).ToArray())
				Engine.Remove(g);
			GameObject[] kept = Engine.objects.ToArray();
			int index = levels.FindIndex(l => l.name == name);
			loading = true;
			if (index >= 0)
				levels[index].build();
			loading = false;
			loadedLevelName = name;
			foreach (GameObject g in Engine.objects.Except(kept).Where(g => g.transform.parent == null && g.activeSelf).ToArray())
				Engine.Enable(g);
			foreach (GameObject g in kept)
				Engine.SendAll(g, "OnLevelWasLoaded", index);
		}
	}

	public class Camera : Component
	{
		/// <summary>The first active camera tagged MainCamera.</summary>
		public static Camera main => Engine.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(camera => camera != null);
	}

	/// <summary>Its speaker prints the sound's name.</summary>
	public class AudioSource : Component
	{
		public void Play() => Console.WriteLine("sound: " + name);
	}
}
