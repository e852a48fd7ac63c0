// Stand-in for the Unity engine, which is not here: only the members the game's scripts call, and the
// engine's own side (Engine) that the start drives: the scene's objects, frames, coroutines, Invoke,
// messages, keys and level loads. It renders nothing and plays no sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Only Escape is defined, unlike Unity's KeyCode, which names every key.
	/// </summary>
	public enum KeyCode { Escape }

	public class Component
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Transform parent;

		public Transform FindChild(string name)
		{
			return Engine.Objects.Select(o => o.transform).FirstOrDefault(t => t.parent == this && t.gameObject.name == name);
		}
	}

	public class GameObject
	{
		/// <summary>
		/// Any tag can be set here, while Unity throws for a tag not defined in the project.
		/// </summary>
		public string name, tag = "Untagged";
		public Transform transform;
		bool active = true;
		internal readonly List<Component> components = new List<Component>();

		/// <summary>
		/// Unity has no constructor taking a parent; this one sets the parent and adds the object
		/// to Engine.Objects.
		/// </summary>
		public GameObject(string name, Transform parent = null)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			transform.parent = parent;
			Engine.Objects.Add(this);
		}

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Only the flag changes, while Unity also calls OnEnable or OnDisable on the object's
		/// scripts.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(routine);
		}

		public void Invoke(string methodName, float time)
		{
			StartCoroutine(Delayed(methodName, time));
		}

		IEnumerator Delayed(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Engine.Call(this, methodName, null);
		}
	}

	// Plays nothing: there is no audio device.
	public class AudioSource : Component
	{
		public void Play()
		{
		}
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public static class Time
	{
		public static float deltaTime, timeScale = 1;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Input
	{
		internal static KeyCode? down;

		public static bool GetKeyDown(KeyCode key)
		{
			return down == key;
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		internal static int? pending;

		public static void LoadLevel(int index)
		{
			pending = index;
		}

		/// <summary>
		/// Only logs, where Unity opens the address.
		/// </summary>
		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL: " + url);
		}

		/// <summary>
		/// Only logs, where Unity ends the player.
		/// </summary>
		public static void Quit()
		{
			Debug.Log("Quit");
		}
	}

	// The engine's own side: what the Unity player does between the scripts' calls.
	public static class Engine
	{
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static Action<int> Build;
		static readonly List<Wait> waiting = new List<Wait>();
		static double time;

		class Wait
		{
			public IEnumerator routine;
			public double due;
		}

		public static void Load(int scene)
		{
			Application.pending = null;
			Objects.Clear();
			waiting.Clear();
			Application.loadedLevel = scene;
			Build(scene);
			MonoBehaviour[] scripts = Scripts();
			foreach (MonoBehaviour script in scripts)
				Call(script, "Awake", null);
			foreach (MonoBehaviour script in scripts)
				Call(script, "Start", null);
		}

		public static void Press(KeyCode key)
		{
			Input.down = key;
		}

		public static void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour script in Scripts())
				Call(script, methodName, value);
		}

		// One frame: Update, then the coroutine waits and invokes that are due in game time, then a pending LoadLevel.
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			SendMessage("Update");
			Input.down = null;
			foreach (Wait wait in waiting.ToArray())
			{
				if (wait.due <= time)
				{
					waiting.Remove(wait);
					Resume(wait.routine);
				}
			}
			if (Application.pending != null)
				Load(Application.pending.Value);
		}

		// As in Unity, an exception a script throws is logged and the game goes on.
		internal static void Resume(IEnumerator routine)
		{
			try
			{
				if (routine.MoveNext())
				{
					WaitForSeconds wait = routine.Current as WaitForSeconds;
					waiting.Add(new Wait { routine = routine, due = time + (wait == null ? 0 : wait.seconds) });
				}
			}
			catch (Exception e)
			{
				Log(e);
			}
		}

		internal static void Call(MonoBehaviour script, string methodName, object value)
		{
			MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			try
			{
				if (method != null)
					method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (Exception e)
			{
				Log(e.InnerException ?? e);
			}
		}

		static void Log(Exception e)
		{
			Debug.Log(e.GetType().Name + ": " + e.Message);
		}

		static MonoBehaviour[] Scripts()
		{
			return Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}
}
