// Stand-in for the Unity engine: not Unity. Only the members that src/ calls, and the frame loop
// and scene loading that Unity runs around them, so that the game's scripts run here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// Unity's bool test: a missing object is false.
		public static implicit operator bool(Object thing) { return (object)thing != null; }
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) { Engine.Resume(routine); }
	}

	public class GameObject : Object
	{
		public readonly GameObject parent;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		// The object joins the scene being built or loaded.
		public GameObject(string name, GameObject parent = null)
		{
			this.name = name;
			this.parent = parent;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { return active && (parent == null || parent.activeInHierarchy); } }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public void SetActive(bool value)
		{
			active = value;
			Engine.WakeActive();
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			Engine.WakeActive();
			return component;
		}
	}

	/// <summary>
	/// Unity's part, driven by the start: scenes registered under their build index and name, and
	/// the frame loop that calls the scripts' Awake, Start and Update and resumes their coroutines.
	/// </summary>
	public static class Engine
	{
		/// <summary>The game time that one frame advances.</summary>
		public const float step = 1f / 32;
		public static float time;
		public static bool quit;
		/// <summary>Every object of the loaded scene, in the order they were made.</summary>
		public static List<GameObject> objects = new List<GameObject>();
		internal static int pendingLevel = -1;
		static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
		static readonly List<(float at, IEnumerator routine)> coroutines = new List<(float, IEnumerator)>();
		static bool building;

		public static void RegisterScene(int index, string name, Action build) { scenes[index] = (name, build); }

		internal static bool HasScene(int index) { return scenes.ContainsKey(index); }

		/// <summary>Drops the old scene's objects, then builds the new one and wakes it.</summary>
		public static void Load(int index)
		{
			objects = new List<GameObject>();
			coroutines.Clear();
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].name;
			building = true;
			scenes[index].build();
			building = false;
			WakeActive();
		}

		/// <summary>One frame; the player's input, if any, comes after the Start calls and before Update.</summary>
		public static void Frame(Action input)
		{
			time += step;
			foreach (MonoBehaviour script in ActiveScripts())
				if (!script.started)
				{
					script.started = true;
					Call(script, "Start");
				}
			if (input != null)
				input();
			foreach (MonoBehaviour script in ActiveScripts())
				if (script.started)
					Call(script, "Update");
			List<(float at, IEnumerator routine)> due = coroutines.FindAll(waiting => time >= waiting.at);
			coroutines.RemoveAll(due.Contains);
			foreach ((float at, IEnumerator routine) waiting in due)
				Resume(waiting.routine);
			Input.pressed = null;
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				Load(level);
			}
		}

		// Runs a coroutine to its next yield.
		internal static void Resume(IEnumerator routine)
		{
			if (!routine.MoveNext())
				return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			coroutines.Add((time + (wait == null ? 0 : wait.seconds), routine));
		}

		// Awake for each script whose object is active in hierarchy and that has not woken yet.
		internal static void WakeActive()
		{
			if (building)
				return;
			for (int i = 0; i < objects.Count; i++)
				if (objects[i].activeInHierarchy)
					foreach (MonoBehaviour script in objects[i].components.OfType<MonoBehaviour>().ToList())
						if (!script.awoken)
						{
							script.awoken = true;
							Call(script, "Awake");
						}
		}

		static List<MonoBehaviour> ActiveScripts()
		{
			return objects.Where(thing => thing.activeInHierarchy).SelectMany(thing => thing.components)
				.OfType<MonoBehaviour>().Where(script => script.awoken).ToList();
		}

		static void Call(MonoBehaviour script, string method)
		{
			MethodInfo found = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found != null)
				found.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		/// <summary>There is no browser here: the last address opened.</summary>
		public static string openedURL { get; private set; }

		// Takes effect at the end of the frame.
		public static void LoadLevel(int index)
		{
			if (Engine.HasScene(index))
				Engine.pendingLevel = index;
			else
				Debug.LogError("Level " + index + " couldn't be loaded: no scene is registered under it");
		}

		public static void OpenURL(string url)
		{
			openedURL = url;
			Debug.Log("OpenURL " + url);
		}

		public static void Quit() { Engine.quit = true; }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		/// <summary>The key that the player pressed in this frame.</summary>
		public static KeyCode? pressed;

		public static bool GetKeyDown(KeyCode key) { return pressed == key; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }

		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// Saved values, one "key=value" a line in the file that PLAYERPREFS_FILE names, else in
	/// playerprefs.txt in the working folder. A missing key reads 0.
	/// </summary>
	public static class PlayerPrefs
	{
		static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"; } }

		static Dictionary<string, int> Read()
		{
			Dictionary<string, int> values = new Dictionary<string, int>();
			if (File.Exists(FilePath))
				foreach (string[] pair in File.ReadAllLines(FilePath).Select(line => line.Split('=', 2)).Where(pair => pair.Length == 2))
					values[pair[0].Trim()] = int.Parse(pair[1]);
			return values;
		}

		public static int GetInt(string key)
		{
			Read().TryGetValue(key, out int value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> values = Read();
			values[key] = value;
			File.WriteAllLines(FilePath, values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}
}
