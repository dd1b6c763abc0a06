// Stand-in for the Unity engine: only the members that the game's scripts call, plus Engine, the
// stand-in's own calls that play the engine's part (a frame, an application pause).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		// There are no scene loads here, so every object already outlives its scene.
		public static void DontDestroyOnLoad(Object target) { }
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			all.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			(component as MonoBehaviour)?.SendMessage("Awake");
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
				if (component is T found)
					return found;
			return default(T);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
	}

	public class BoxCollider : Component
	{
		public Vector3 size;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		// Engine messages are found by name, private methods included, as the engine finds them.
		public void SendMessage(string methodName, params object[] args)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(this, args);
		}
	}

	public static class Engine
	{
		// Plays one frame of the given length: time moves on, then every behaviour of an active object
		// gets Start once before its first Update, then Update.
		public static void PlayFrame(float seconds)
		{
			Time.time += seconds * Time.timeScale;
			Time.realtimeSinceStartup += seconds;
			Time.timeSinceLevelLoad += seconds;
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (!behaviour.gameObject.activeInHierarchy)
					continue;
				if (!behaviour.started)
				{
					behaviour.started = true;
					behaviour.SendMessage("Start");
				}
				behaviour.SendMessage("Update");
			}
		}

		public static void ApplicationPause(bool pause)
		{
			foreach (MonoBehaviour behaviour in Behaviours())
				behaviour.SendMessage("OnApplicationPause", pause);
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject go in GameObject.all.ToArray())
				foreach (Component component in go.components)
					if (component is MonoBehaviour behaviour)
						behaviours.Add(behaviour);
			return behaviours;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public class Texture2D : Object { }

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		// Reads a file that src/Resources/ ships beside the build, named by its path without the extension.
		public static T Load<T>(string path) where T : Object
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			if (!File.Exists(file))
				return null;
			TextAsset asset = new TextAsset();
			asset.name = path;
			asset.text = File.ReadAllText(file);
			return asset as T;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		// The maximum is excluded, as in the engine.
		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values = new Dictionary<string, string>();

		public static string GetString(string key, string defaultValue)
		{
			string value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public enum RuntimePlatform { Android, IPhonePlayer }

	public static class Application
	{
		// The game's target.
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
	}

	public static class AndroidJNI
	{
		// No Java VM here, so there is no thread to attach.
		public static void AttachCurrentThread() { }
	}
}
