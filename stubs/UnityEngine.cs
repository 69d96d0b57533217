// Stand-in for the Unity engine, not the engine itself: only the members that the scripts in src/ call,
// plus Engine and a few setters through which a host (the example program) builds a scene and runs
// its frames. What the engine would show or do is printed instead.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Destroys a GameObject and its children at once.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject go && !go.destroyed)
			{
				go.destroyed = true;
				GameObject.all.Remove(go);
				Debug.Log(go.name + " destroyed");
				foreach (Transform child in go.transform.children.ToList())
				{
					Destroy(child.gameObject);
				}
			}
		}

		public static void DestroyObject(Object obj)
		{
			Destroy(obj);
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();

		internal bool destroyed;

		internal List<Component> components = new List<Component>();

		bool isActive = true;

		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		/// <summary>
		/// An inactive object gets no Update and is not found by Find.
		/// </summary>
		public bool active
		{
			get { return isActive; }
			set
			{
				if (value != isActive)
				{
					Debug.Log(name + (value ? " shown" : " hidden"));
				}
				isActive = value;
			}
		}

		public Animation animation
		{
			get { return GetComponent<Animation>(); }
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { name = name, gameObject = this };
			components.Add(component);
			return component;
		}

		/// <summary>
		/// name may be a path such as "parent/child".
		/// </summary>
		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			return all.FirstOrDefault(go => go.active && go.transform.IsAt(path, path.Length - 1));
		}

		public void SendMessage(string methodName)
		{
			foreach (Component component in components.ToList())
			{
				component.Call(methodName);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Animation animation
		{
			get { return gameObject.animation; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		/// <summary>
		/// Calls a public method by name, as Unity finds Start, Update and messages; one that returns
		/// IEnumerator runs as a coroutine.
		/// </summary>
		internal void Call(string methodName)
		{
			object result = gameObject.destroyed ? null : GetType().GetMethod(methodName)?.Invoke(this, null);
			if (result is IEnumerator routine)
			{
				((MonoBehaviour)this).StartCoroutine(routine);
			}
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public static void print(object message)
		{
			Debug.Log(message);
		}

		public void Invoke(string methodName, float time)
		{
			StartCoroutine(Later(methodName, time));
		}

		IEnumerator Later(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Call(methodName);
		}

		/// <summary>
		/// Runs the routine to its first yield at once.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Step(this, routine);
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;

		internal List<Transform> children = new List<Transform>();

		public Vector3 position;

		public Vector3 forward;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public void LookAt(Transform target)
		{
			Vector3 to = target.position - position;
			float distance = to.magnitude;
			if (distance > 0)
			{
				forward = new Vector3(to.x / distance, to.y / distance, to.z / distance);
			}
		}

		public void DetachChildren()
		{
			foreach (Transform child in children.ToList())
			{
				child.parent = null;
			}
		}

		internal bool IsAt(string[] path, int index)
		{
			return gameObject.name == path[index] && (index == 0 || parent != null && parent.IsAt(path, index - 1));
		}
	}

	public struct Vector2
	{
		public float x;

		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude
		{
			get { return (float)Math.Sqrt(x * x + y * y + z * z); }
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		/// <summary>
		/// Moves current toward target by at most maxDistanceDelta, never past it.
		/// </summary>
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 to = target - current;
			float distance = to.magnitude;
			if (distance <= maxDistanceDelta || distance == 0)
			{
				return target;
			}
			float part = maxDistanceDelta / distance;
			return new Vector3(current.x + to.x * part, current.y + to.y * part, current.z + to.z * part);
		}

		public override string ToString()
		{
			return $"({x:0.00}, {y:0.00}, {z:0.00})";
		}
	}

	public struct Rect
	{
		public float x;

		public float y;

		public float width;

		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public static class Time
	{
		internal static float scale = 1f;

		public static float deltaTime;

		/// <summary>
		/// deltaTime, WaitForSeconds and Invoke run on scaled time; Update runs at any scale.
		/// </summary>
		public static float timeScale
		{
			get { return scale; }
			set
			{
				scale = value;
				Debug.Log("timeScale " + value);
			}
		}
	}

	public class AnimationState
	{
		public bool enabled;

		internal float length;

		internal float time;
	}

	public class Animation : Component
	{
		Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get { return clips[name]; }
		}

		public void AddClip(string name, float length)
		{
			clips[name] = new AnimationState { length = length };
		}

		/// <summary>
		/// Starts the clip and stops the others; a clip already playing goes on.
		/// </summary>
		public void Play(string name)
		{
			foreach (KeyValuePair<string, AnimationState> clip in clips)
			{
				clip.Value.enabled &= clip.Key == name;
			}
			AnimationState state = clips[name];
			if (!state.enabled)
			{
				state.enabled = true;
				state.time = 0f;
				Debug.Log(this.name + " plays " + name);
			}
		}

		internal void Advance(float deltaTime)
		{
			foreach (AnimationState state in clips.Values.Where(state => state.enabled))
			{
				state.time += deltaTime;
				state.enabled = state.time < state.length;
			}
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
			Debug.Log("pref " + key + " = " + value);
		}

		public static int GetInt(string key)
		{
			return ints.GetValueOrDefault(key);
		}

		public static bool HasKey(string key)
		{
			return ints.ContainsKey(key);
		}
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		Android,
	}

	public static class Application
	{
		public static RuntimePlatform platform;

		public static string loadedLevelName;

		/// <summary>
		/// Scenes are not here: records and prints the level's name, and the caller goes on.
		/// </summary>
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Debug.Log("loads " + name);
		}

		public static void OpenURL(string url)
		{
			Debug.Log("opens " + url);
		}

		public static void Quit()
		{
			Debug.Log("quit");
		}
	}

	public enum TouchPhase
	{
		Began,
		Ended,
	}

	public enum KeyCode
	{
		Escape,
	}

	public struct Touch
	{
		public TouchPhase phase;

		public Vector2 position;
	}

	/// <summary>
	/// The host sets touches and keysDown for the next frame; Engine.Frame clears them after it.
	/// </summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];

		public static KeyCode[] keysDown = new KeyCode[0];

		public static int touchCount
		{
			get { return touches.Length; }
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}
	}

	public class Texture2D : Object
	{
	}

	public class GUITexture : Component
	{
		Texture2D shownTexture;

		public Rect pixelInset;

		public Texture2D texture
		{
			get { return shownTexture; }
			set
			{
				if (value != shownTexture)
				{
					Debug.Log(name + " texture " + value.name);
				}
				shownTexture = value;
			}
		}

		public bool HitTest(Vector2 screenPosition)
		{
			return pixelInset.Contains(screenPosition);
		}
	}

	public class AudioSource : Component
	{
		public void Play()
		{
			Debug.Log(name + " sound plays");
		}

		public void Pause()
		{
			Debug.Log(name + " sound paused");
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// The host's side of the stand-in: a fresh scene, and frames of game time.
	/// </summary>
	public static class Engine
	{
		static float now;

		static List<(MonoBehaviour owner, IEnumerator routine, float due)> waiting = new List<(MonoBehaviour, IEnumerator, float)>();

		public static void Reset()
		{
			GameObject.all.Clear();
			waiting.Clear();
			PlayerPrefs.ints.Clear();
			now = 0f;
			Time.scale = 1f;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Application.loadedLevelName = null;
		}

		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				waiting.Add((owner, routine, now + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
			}
		}

		/// <summary>
		/// One frame: Awake and Start for new behaviours, Update, due coroutines, then animations.
		/// </summary>
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			List<MonoBehaviour> live = GameObject.all.Where(go => go.active).SelectMany(go => go.components).OfType<MonoBehaviour>().ToList();
			List<MonoBehaviour> fresh = live.Where(behaviour => !behaviour.started).ToList();
			fresh.ForEach(behaviour => behaviour.Call("Awake"));
			fresh.ForEach(behaviour => { behaviour.started = true; behaviour.Call("Start"); });
			live.ForEach(behaviour => behaviour.Call("Update"));
			var due = waiting.Where(wait => wait.due <= now).ToList();
			waiting.RemoveAll(wait => wait.due <= now);
			due.Where(wait => !wait.owner.gameObject.destroyed).ToList().ForEach(wait => Step(wait.owner, wait.routine));
			GameObject.all.Where(go => go.active && go.animation != null).ToList().ForEach(go => go.animation.Advance(Time.deltaTime));
			Input.touches = new Touch[0];
			Input.keysDown = new KeyCode[0];
		}
	}
}
