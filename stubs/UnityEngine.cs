// Stand-in for the Unity engine (UnityEngine), which is not rebuilt here: only the members that the
// game's scripts call, so that they build and run without Unity. The host (example/) plays the scene.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static implicit operator Vector2 (Vector3 v)
		{
			return new Vector2 (v.x, v.y);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print (object message)
		{
			Debug.Log (message);
		}

		// With no clock here, the named method is called at once.
		public void Invoke (string methodName, float time)
		{
			Call (this, methodName);
		}

		internal static void Call (Component target, string methodName)
		{
			MethodInfo method = target.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (target, null);
		}
	}

	public class GameObject
	{
		// the loaded scene's objects
		internal static List<GameObject> scene = new List<GameObject> ();
		public string name;
		public bool activeSelf = true;
		public Transform transform;
		List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}

		public static GameObject Find (string name)
		{
			return scene.Find (o => o.activeSelf && o.name == name);
		}

		public void SetActive (bool value)
		{
			// Only the flag changes here; Unity also sends OnDisable or OnEnable to the object's
			// scripts when it is deactivated or activated.
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			MonoBehaviour.Call (component, "Awake");
			MonoBehaviour.Call (component, "OnEnable");
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			return (T)components.Find (c => c is T);
		}

		public void SendMessage (string methodName)
		{
			// A name no component has is skipped silently here; Unity's SendMessage by default
			// logs an error when nothing receives it.
			foreach (Component component in components)
				MonoBehaviour.Call (component, methodName);
		}
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Color color;

		// the object's position is in the viewport: 0 to 1 across the screen
		public Rect GetScreenRect ()
		{
			Vector3 position = transform.position;
			return new Rect (position.x * Screen.width + pixelInset.x, position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text;
		public int fontSize;
		public Vector2 pixelOffset;
	}

	public class AudioSource : Behaviour
	{
		public void Play ()
		{
			Debug.Log ("sound of " + gameObject.name + " plays");
		}
	}

	public class Screen
	{
		/// <summary>
		/// Fixed here; Unity reports the actual screen or window size.
		/// </summary>
		public static int width = 1280, height = 720;
	}

	// The mouse, which the host moves and presses.
	public class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseDown;

		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && mouseDown;
		}
	}

	// Kept in memory for the run.
	public class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object> ();

		public static string GetString (string key)
		{
			return prefs.GetValueOrDefault (key) as string ?? "";
		}

		public static void SetString (string key, string value)
		{
			prefs[key] = value;
		}

		public static int GetInt (string key)
		{
			return prefs.GetValueOrDefault (key) is int value ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			prefs[key] = value;
		}

		public static void Save ()
		{
		}

		public static void DeleteAll ()
		{
			prefs.Clear ();
		}
	}

	public class Application
	{
		// the scene last asked for
		public static string loadedLevelName;

		// Unloads the current scene: its scripts are disabled and its objects forgotten.
		public static void LoadLevel (string name)
		{
			// Unlike Unity, which loads the named scene's objects after the current frame, this
			// stub builds no scene and drops the old objects at once.
			foreach (GameObject o in GameObject.scene)
				o.SendMessage ("OnDisable");
			GameObject.scene.Clear ();
			loadedLevelName = name;
		}
	}

	public class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public class Mathf
	{
		public static float Floor (float f)
		{
			return (float)Math.Floor (f);
		}
	}
}
