// Stand-in for the Unity engine, which does not run here: only the members the game's scripts call,
// plus Engine, the frame driver that a host runs in the engine's place.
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

		public static implicit operator bool(Object o)
		{
			return o != null;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			// Every object gets a RectTransform here as its first component, which transform
			// casts; Unity gives a new GameObject a plain Transform.
			AddComponent<RectTransform>();
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public void SetActive(bool value)
		{
			if (value == active)
				return;
			active = value;
			// Only this object's own components get OnEnable or OnDisable here; Unity also sends
			// them to the components of its active children.
			foreach (Component c in components.ToList())
				Engine.Call(c, value ? "OnEnable" : "OnDisable");
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			// Awake runs here even on an inactive object; Unity delays it until the object is
			// first activated.
			Engine.Call(c, "Awake");
			if (active)
				Engine.Call(c, "OnEnable");
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return GetComponentsInChildren<T>(false).FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			if (!includeInactive && !gameObject.activeSelf)
				return new T[0];
			return gameObject.components.OfType<T>().Concat(transform.children.SelectMany(c => c.GetComponentsInChildren<T>(includeInactive))).ToArray();
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return _parent; }
			set
			{
				// The old parent keeps this child in its list, unlike Unity, which moves the child
				// to the new parent.
				_parent = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public Transform FindChild(string name)
		{
			return children.FirstOrDefault(c => c.name == name);
		}

		public IEnumerator GetEnumerator()
		{
			return children.GetEnumerator();
		}
	}

	public class RectTransform : Transform
	{
		public Vector3 anchoredPosition;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(routine);
		}
	}

	public class Coroutine
	{
	}

	public class WaitForSeconds
	{
		public WaitForSeconds(float seconds)
		{
		}
	}

	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<IEnumerator> coroutines = new List<IEnumerator>();

		// Drops the scene, as the engine does before it loads another.
		public static void Clear()
		{
			objects.Clear();
			coroutines.Clear();
		}

		public static void Frame()
		{
			foreach (GameObject o in objects.ToList())
				foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
				{
					if (!o.activeInHierarchy)
						continue;
					if (!b.started)
					{
						b.started = true;
						Call(b, "Start");
					}
					Call(b, "Update");
				}
			foreach (IEnumerator routine in coroutines.ToList())
				Step(routine);
			Input.pressed = null;
		}

		// One step a frame, whatever a step yields: nothing here waits for time or another coroutine.
		internal static Coroutine StartCoroutine(IEnumerator routine)
		{
			coroutines.Add(routine);
			Step(routine);
			return new Coroutine();
		}

		static void Step(IEnumerator routine)
		{
			if (!routine.MoveNext())
				coroutines.Remove(routine);
		}

		// The engine calls these by name, private ones too.
		internal static void Call(object target, string method)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return new Vector3 { x = a.x + (b.x - a.x) * t, y = a.y + (b.y - a.y) * t, z = a.z + (b.z - a.z) * t };
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b) : this(r, g, b, 1f)
		{
		}

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		// The host presses a key for the next frame.
		public static KeyCode? pressed;

		public static bool GetKeyDown(KeyCode key)
		{
			return pressed == key;
		}
	}

	public static class Application
	{
		public static Action<string> sceneLoader;
		public static string loadedLevelName;

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			sceneLoader(name);
		}

		public static void Quit()
		{
			// Only logs; Unity's Quit closes the player.
			Debug.Log("Application.Quit");
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		/// <summary>
		/// Assumes a fixed 60 frames a second, scaled by timeScale; Unity measures the real frame
		/// time.
		/// </summary>
		public static float deltaTime { get { return timeScale / 60f; } }
	}

	public static class Mathf
	{
		public static float Abs(float f)
		{
			return Math.Abs(f);
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in this dictionary for the life of the process, unlike Unity, which
		/// saves them to disk.
		/// </summary>
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static bool HasKey(string key)
		{
			return prefs.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			// A key holding a string throws InvalidCastException here, unlike Unity, which returns
			// the default 0.
			return prefs.TryGetValue(key, out object value) ? (int)value : 0;
		}

		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
		}

		public static string GetString(string key)
		{
			return prefs.TryGetValue(key, out object value) ? (string)value : "";
		}

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
		}

		public static void DeleteAll()
		{
			prefs.Clear();
		}
	}

	public class LocalUser
	{
		public bool authenticated;
		public string id = Environment.UserName;
	}

	public class SocialPlatform
	{
		public LocalUser localUser = new LocalUser();
	}

	public static class Social
	{
		public static SocialPlatform Active = new SocialPlatform();
		public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			scores[board] = score;
			Debug.Log("Social: score " + score + " reported to " + board);
			callback(true);
		}

		public static void ShowAchievementsUI()
		{
			Debug.Log("Social: achievements shown");
		}

		public static void ShowLeaderboardUI()
		{
			Debug.Log("Social: leaderboards shown");
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		UnityAction calls;

		public void AddListener(UnityAction call)
		{
			calls += call;
		}

		public void Invoke()
		{
			if (calls != null)
				calls();
		}
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Image : Component
	{
		public Sprite sprite;
	}

	public class Text : Component
	{
		public string text;
		public Color color;
	}

	public class Shadow : Component
	{
		public Color effectColor;
	}

	public class Button : Component
	{
		public UnityEvent onClick = new UnityEvent();
		public Image image { get { return GetComponent<Image>(); } }
	}
}
