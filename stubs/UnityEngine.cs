// Stand-in for the Unity engine, which no registry serves: only the members that the game's
// scripts call, plus what the example host needs to build scenes and run frames. It draws
// nothing; what a player would see is printed instead.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public static Object FindObjectOfType (Type type)
		{
			return SceneManager.objects.Where (o => o.activeSelf).SelectMany (o => o.components).FirstOrDefault (c => type.IsInstanceOfType (c));
		}

		public static T FindObjectOfType<T> ()
		{
			return (T)(object)FindObjectOfType (typeof (T));
		}
	}

	public class GameObject : Object
	{
		public string name;
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		bool active = true;

		/// <summary>
		/// Unity's constructor takes component types after the name, not a parent; here the second
		/// argument adds the new Transform to that parent's children, and every object joins the
		/// current scene's list.
		/// </summary>
		public GameObject (string name, Transform parent = null)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			if (parent != null)
			{
				parent.children.Add (transform);
			}
			SceneManager.objects.Add (this);
		}

		public bool activeSelf
		{
			get { return active; }
		}

		/// <summary>
		/// Unity also calls OnEnable and OnDisable when the active state changes; this stub calls
		/// neither, only Awake on a showing outside a scene load.
		/// </summary>
		public void SetActive (bool value)
		{
			if (value == active)
			{
				return;
			}
			active = value;
			Engine.Show (name + (value ? " shown" : " hidden"));
			if (value && !Engine.loading)
			{
				Engine.Awake (this);
			}
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		/// <summary>
		/// Unity's SendMessage by default logs an error when no script takes the message; this stub
		/// silently skips scripts whose method is missing or takes another number of parameters.
		/// </summary>
		public void SendMessage (string methodName, object value)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToList ())
			{
				script.Call (methodName, value);
			}
		}

		public static GameObject Find (string name)
		{
			return SceneManager.objects.FirstOrDefault (o => o.active && o.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return SceneManager.objects.FirstOrDefault (o => o.active && o.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform> ();

		public Transform GetChild (int index)
		{
			return children [index];
		}
	}

	public class Collider : Component
	{
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public static void print (object message)
		{
			Console.WriteLine (message);
		}

		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add ((this, methodName, Engine.time + time));
		}

		internal void Call (string methodName, params object[] args)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null && method.GetParameters ().Length == args.Length)
			{
				method.Invoke (this, args);
			}
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		internal static HashSet<KeyCode> down = new HashSet<KeyCode> ();

		public static bool GetKeyDown (KeyCode key)
		{
			return down.Contains (key);
		}

		// The host's part: the key goes down for the next frame.
		public static void Press (KeyCode key)
		{
			down.Add (key);
		}
	}

	public static class Time
	{
		static float scale = 1;

		public static float timeScale
		{
			get { return scale; }
			set
			{
				if (value != scale)
				{
					Console.WriteLine (value == 0 ? "time paused" : "time runs");
				}
				scale = value;
			}
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class PlayerPrefs
	{
		// Kept in the working folder, so progress lasts from one run to the next.
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split ('=')).ToDictionary (p => p [0], p => int.Parse (p [1])) : new Dictionary<string, int> ();
				}
				return values;
			}
		}

		public static int GetInt (string key, int defaultValue = 0)
		{
			return Values.TryGetValue (key, out int value) ? value : defaultValue;
		}

		public static bool HasKey (string key)
		{
			return Values.ContainsKey (key);
		}

		/// <summary>
		/// Unity keeps PlayerPrefs in memory until quit or PlayerPrefs.Save; this stub rewrites its
		/// file on every SetInt and DeleteAll.
		/// </summary>
		public static void SetInt (string key, int value)
		{
			Values [key] = value;
			Save ();
			Console.WriteLine ("PlayerPrefs " + key + " = " + value);
		}

		public static void DeleteAll ()
		{
			Values.Clear ();
			Save ();
		}

		static void Save ()
		{
			File.WriteAllLines (file, Values.Select (p => p.Key + "=" + p.Value));
		}
	}

	public static class Application
	{
		public static event Action quitting;

		public static void OpenURL (string url)
		{
			Console.WriteLine ("open " + url);
		}

		public static void Quit ()
		{
			Console.WriteLine ("quit");
			quitting?.Invoke ();
		}

		public static void LoadLevel (string name)
		{
			SceneManager.LoadScene (name);
		}
	}

	// The engine's frame loop, run by the host.
	public static class Engine
	{
		internal static bool loading;
		internal static float time;
		internal static List<(MonoBehaviour script, string method, float due)> invokes = new List<(MonoBehaviour, string, float)> ();

		internal static void Show (string message)
		{
			if (!loading)
			{
				Console.WriteLine (message);
			}
		}

		internal static void Awake (GameObject gameObject)
		{
			foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour> ().Where (s => !s.awoken).ToList ())
			{
				script.awoken = true;
				script.Call ("Awake");
			}
		}

		static List<MonoBehaviour> Scripts ()
		{
			return SceneManager.objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
		}

		static void StartScripts ()
		{
			foreach (MonoBehaviour script in Scripts ().Where (s => s.gameObject.activeSelf && !s.started))
			{
				script.started = true;
				script.Call ("Start");
			}
		}

		public static void Frame (float deltaTime)
		{
			StartScripts ();
			foreach (MonoBehaviour script in Scripts ().Where (s => s.gameObject.activeSelf))
			{
				script.Call ("Update");
			}
			time += deltaTime * Time.timeScale;
			foreach (var invoke in invokes.Where (i => i.due <= time).ToList ())
			{
				invokes.Remove (invoke);
				invoke.script.Call (invoke.method);
			}
			Input.down.Clear ();
			if (SceneManager.next != null)
			{
				SceneManager.Build ();
				StartScripts ();
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static string next;
		static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();

		// The host's part: how the scene of that name is built.
		public static void Add (string name, Action build)
		{
			scenes [name] = build;
		}

		public static void LoadScene (string name)
		{
			next = name;
		}

		internal static void Build ()
		{
			Console.WriteLine ("scene " + next);
			objects.Clear ();
			Engine.invokes.Clear ();
			Engine.loading = true;
			scenes [next] ();
			next = null;
			Engine.loading = false;
			foreach (GameObject gameObject in objects.Where (o => o.activeSelf).ToList ())
			{
				Engine.Awake (gameObject);
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Button : Component
	{
		bool enabled = true;

		public bool interactable
		{
			get { return enabled; }
			set
			{
				enabled = value;
				Engine.Show (gameObject.name + (value ? " interactable" : " not interactable"));
			}
		}
	}
}
