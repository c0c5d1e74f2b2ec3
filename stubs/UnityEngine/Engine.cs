// Stand-in for the Unity engine (a host program: not rebuilt). Only the objects, messages and
// services that the scripts in src/ call, and Player: the player loop that runs them frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void DontDestroyOnLoad(Object target)
		{
			(target as GameObject ?? ((Component)target).gameObject).kept = true;
		}
	}

	public class GameObject : Object
	{
		public string tag;
		public readonly List<Component> components = new List<Component>();
		internal bool active = true, kept;

		public GameObject(string name, string tag = "Untagged")
		{
			this.name = name;
			this.tag = tag;
			AddComponent<Transform>();
			Player.objects.Add(this);
		}

		public Transform transform => GetComponent<Transform>();
		public bool activeSelf => active;

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			active = value;
			foreach (var b in components.OfType<MonoBehaviour>())
				if (b.awoken)
					b.Message(value ? "OnEnable" : "OnDisable");
				else if (value)
					Player.Wake(b);
		}

		/// <summary>Calls the method of that name on every behaviour of this object that has one.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
				b.Message(methodName, value);
		}

		public static GameObject Find(string name) => Player.objects.FirstOrDefault(o => o.active && o.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => Player.objects.FirstOrDefault(o => o.active && o.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
	}

	public class Transform : Component
	{
		public Vector2 position;
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>Runs the coroutine to its first yield, then steps it once a frame.</summary>
		public void StartCoroutine(string methodName)
		{
			var routine = (IEnumerator)GetType().GetMethod(methodName, Any).Invoke(this, null);
			if (routine.MoveNext())
				Player.routines.Add((this, methodName, routine));
		}

		public void StopCoroutine(string methodName) => Player.routines.RemoveAll(r => r.owner == this && r.name == methodName);

		/// <summary>Delivers a message by name, as the engine does: a behaviour without the method ignores it.</summary>
		internal void Message(string method, params object[] args)
		{
			var m = GetType().GetMethod(method, Any);
			if (m != null)
				m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
		}
	}

	/// <summary>
	/// The player loop (the engine's part, not a Unity API): scenes registered by index and name and
	/// loaded at the end of a frame; Awake, OnEnable, Start and Update by name; coroutines stepped once a
	/// frame; frames of a fixed length.
	/// </summary>
	public static class Player
	{
		public const float frameLength = 0.02f;
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(MonoBehaviour owner, string name, IEnumerator routine)> routines = new List<(MonoBehaviour, string, IEnumerator)>();
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static int loaded = -1, pending = -1;
		internal static double time;
		public static bool quit;
		static bool launched;

		/// <summary>A new launch: no objects, scenes or time. PlayerPrefs stay, as on a device.</summary>
		public static void Reset()
		{
			objects.Clear();
			routines.Clear();
			scenes.Clear();
			loaded = pending = -1;
			time = 0;
			Time.timeScale = 1f;
			AudioListener.pause = false;
			quit = false;
			launched = false;
		}

		public static void AddScene(string name, Action build) => scenes.Add((name, build));
		public static string sceneName => scenes[loaded].name;
		internal static int IndexOf(string name) => scenes.FindIndex(s => s.name == name);

		/// <summary>Drops every object not kept by DontDestroyOnLoad, builds the scene and wakes its objects.</summary>
		public static void Load(int index)
		{
			foreach (var o in objects.Where(o => !o.kept).ToList())
			{
				if (o.active)
					o.SendMessage("OnDisable");
				objects.Remove(o);
			}
			routines.RemoveAll(r => !objects.Contains(r.owner.gameObject));
			loaded = index;
			pending = -1;
			Console.WriteLine("[scene " + index + " " + scenes[index].name + " loaded]");
			int first = objects.Count;
			scenes[index].build();
			foreach (var b in objects.Skip(first).Where(o => o.active).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
				Wake(b);
		}

		internal static void Wake(MonoBehaviour b)
		{
			b.awoken = true;
			b.Message("Awake");
			b.Message("OnEnable");
		}

		/// <summary>The behaviours of the active objects.</summary>
		public static List<MonoBehaviour> live => objects.Where(o => o.active).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		public static void Send(string method, object value) => live.ForEach(b => b.Message(method, value));

		public static void Frame()
		{
			time += frameLength;
			foreach (var b in live.Where(b => !b.started))
			{
				b.started = true;
				b.Message("Start");
			}
			// As on a device, a launch reports the app as resumed once, after the first Start calls.
			if (!launched)
			{
				launched = true;
				Send("OnApplicationPause", false);
			}
			live.ForEach(b => b.Message("Update"));
			foreach (var r in routines.ToList())
				if (routines.Contains(r) && r.owner.gameObject.active && !r.routine.MoveNext())
					routines.Remove(r);
			if (pending >= 0)
				Load(pending);
		}

		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds / frameLength); n > 0 && !quit; n--)
				Frame();
		}
	}

	public enum RuntimePlatform { Android }

	public static class Application
	{
		/// <summary>This stand-in plays the Android player.</summary>
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static int loadedLevel => Player.loaded;
		public static void LoadLevel(int index) => Player.pending = index;
		public static void LoadLevel(string name) => Player.pending = Player.IndexOf(name);
		public static void Quit() => Player.quit = true;
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime => Player.frameLength * timeScale;
		public static float realtimeSinceStartup => (float)Player.time;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class QualitySettings
	{
		/// <summary>Nothing is rendered here: there is no quality to set.</summary>
		public static void SetQualityLevel(int index) { }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}
}
