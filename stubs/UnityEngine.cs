// Stand-in for the Unity engine, which can't be had here: not the engine, only the members the
// game's scripts call, in plain C# so that they build and run. Nothing is drawn or played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in the engine, a destroyed object compares equal to null.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return (!a && !b) || ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		List<Component> components = new List<Component>();
		public Transform transform = new Transform();
		public bool activeSelf { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform.gameObject = this;
			all.Add(this);
		}

		/// <summary>
		/// Only records the flag, whereas Unity also calls OnEnable or OnDisable on the object's
		/// scripts.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		/// <summary>
		/// Searches every object in the scene, including inactive ones, unlike Unity, whose
		/// GameObject.Find returns only active objects.
		/// </summary>
		public static GameObject Find(string name) { return all.Find(g => g.name == name); }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			// Awake runs at once even on an inactive object, unlike Unity, which waits until the
			// object is activated.
			if (behaviour != null) behaviour.Send("Awake");
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		internal void Destroy()
		{
			foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>()) behaviour.Send("OnDestroy");
			foreach (Component component in components) component.destroyed = true;
			destroyed = true;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion { }

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal object Send(string method)
		{
			MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return info == null ? null : info.Invoke(this, null);
		}

		// A coroutine runs to its end at once: what it yields waits for nothing.
		public void StartCoroutine(IEnumerator routine) { while (routine.MoveNext()) { } }

		public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Send(methodName)); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class CanvasGroup : Behaviour { public float alpha = 1; }

	public class AudioClip : Object { }

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class WaitForSeconds
	{
		public WaitForSeconds(float seconds) { }
	}

	public static class Time { public static float timeScale = 1; }

	public static class AudioListener { public static bool pause; }

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public enum RuntimePlatform { Android, IPhonePlayer, LinuxPlayer }

	public static class Application
	{
		/// <summary>
		/// Always reports LinuxPlayer, whatever the machine is.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		// There is no browser and no player to close, so each says what it did.
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
		public static void Quit() { Console.WriteLine("Application quit"); }
	}

	public class WWW
	{
		static HttpClient http = new HttpClient();
		public string text;
		public string error;
		public Texture2D texture;
		public float progress;

		// Downloads at once; a URL that is not absolute is read from data/ beside the program.
		public WWW(string url)
		{
			try
			{
				Uri uri = new Uri(url, UriKind.RelativeOrAbsolute);
				if (!uri.IsAbsoluteUri) uri = new Uri(Path.Combine(AppContext.BaseDirectory, "data", url));
				byte[] bytes = uri.IsFile ? File.ReadAllBytes(uri.LocalPath) : http.GetByteArrayAsync(uri).Result;
				text = Encoding.UTF8.GetString(bytes);
				texture = new Texture2D { name = url };
				progress = 1;
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for the process, unlike Unity, which saves them between runs.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue) { int value; return ints.TryGetValue(key, out value) ? value : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text; }

	public class RawImage : Behaviour { public Texture texture; }
}

namespace UnityEngine.SceneManagement
{
	public struct Scene { public string name; }

	public static class SceneManager
	{
		static Scene active;
		public static event Action<Scene> sceneLoaded;

		public static Scene GetActiveScene() { return active; }

		// Destroys the scene before, lets the start build the new one, then starts its behaviours.
		public static void LoadScene(string sceneName)
		{
			// The whole load runs before LoadScene returns, whereas Unity finishes a LoadScene
			// call on the next frame.
			foreach (GameObject old in GameObject.all) old.Destroy();
			GameObject.all.Clear();
			active.name = sceneName;
			if (sceneLoaded != null) sceneLoaded(active);
			foreach (GameObject created in GameObject.all.ToArray())
			{
				foreach (MonoBehaviour behaviour in created.GetComponents<MonoBehaviour>())
				{
					IEnumerator routine = behaviour.Send("Start") as IEnumerator;
					if (routine != null) behaviour.StartCoroutine(routine);
				}
			}
		}
	}
}
