// Stand-in for the Unity engine (UnityEngine): not the engine itself. It holds only the members
// that the game's scripts call, and the player loop (Engine) that the start in play/ and the tests
// drive: frames of fixed game time, Start/Update and coroutines, mouse presses on colliders,
// Destroy and level loads carried out at the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Bounds
	{
		public Vector3 min, max;
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent (Type requiredComponent) { type = requiredComponent; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Object
	{
		internal bool destroyed;

		public static void Destroy (Object obj)
		{
			if (obj != null)
				Engine.doomed.Add (obj);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject owner = target as GameObject ?? ((Component)target).gameObject;
			owner.kept = true;
		}

		// As in the engine, a destroyed object compares equal to null.
		static bool Gone (Object o) { return ReferenceEquals (o, null) || o.destroyed; }

		public static bool operator == (Object a, Object b) { return Gone (a) || Gone (b) ? Gone (a) && Gone (b) : ReferenceEquals (a, b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object other) { return other is Object o ? this == o : other == null && Gone (this); }
		public override int GetHashCode () { return base.GetHashCode (); }
	}

	public class GameObject : Object
	{
		public string name;
		internal bool kept;
		internal readonly List<Component> components = new List<Component> ();
		public readonly Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = (Transform)Attach (typeof(Transform));
			Engine.objects.Add (this);
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (o => o.name == name);
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)Attach (typeof(T));
		}

		Component Attach (Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes (typeof(RequireComponent), true))
				if (!components.Any (c => required.type.IsInstanceOfType (c)))
					Attach (required.type);
			Component component = (Component)Activator.CreateInstance (type, true);
			component.gameObject = this;
			components.Add (component);
			if (component is MonoBehaviour)
				Engine.Send (component, "Awake");
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public void SendMessage (string methodName)
		{
			// A name that no behaviour has is ignored silently. Unity's SendMessage, by default,
			// logs an error when there is no receiver.
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToList ())
				Engine.Send (behaviour, methodName);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string name { get { return gameObject.name; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// This is a plain field: switching it sends neither OnDisable nor OnEnable, both of which
		/// Unity sends.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine (string methodName)
		{
			StartCoroutine ((IEnumerator)Engine.Method (GetType (), methodName).Invoke (this, null));
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Routine running = new Engine.Routine { owner = this, body = routine };
			Engine.routines.Add (running);
			Engine.Step (running);
		}

		public static void print (object message)
		{
			Console.WriteLine (message);
		}
	}

	/// <summary>
	/// Positions are kept relative to the parent; a parent's scale and rotation do not carry over
	/// to its children.
	/// </summary>
	public class Transform : Component
	{
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Vector3 eulerAngles;

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				parentTransform = value;
				position = world;
			}
		}
	}

	/// <summary>
	/// A blank placeholder of the given size, centred on its object's position.
	/// </summary>
	public class Renderer : Component
	{
		public int sortingOrder;
		public Vector2 size = new Vector2 (1, 1);

		public Bounds bounds {
			get {
				Vector3 centre = transform.position;
				Vector3 half = new Vector3 (size.x * transform.localScale.x / 2, size.y * transform.localScale.y / 2);
				return new Bounds { min = centre - half, max = centre + half };
			}
		}
	}

	/// <summary>
	/// Takes its object's Renderer bounds as its shape.
	/// </summary>
	public class BoxCollider2D : Component
	{
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying stays true until Stop, whatever the clip. In Unity it turns false once the
		/// clip has finished.
		/// </summary>
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	/// <summary>
	/// Orthographic, with the screen centre at world (0,0).
	/// </summary>
	public class Camera
	{
		public static Camera main { get; } = new Camera ();

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			return new Vector3 ((position.x - Engine.ScreenWidth / 2) / Engine.PixelsPerUnit,
			                    (position.y - Engine.ScreenHeight / 2) / Engine.PixelsPerUnit, position.z);
		}
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }
	}

	public static class Time
	{
		/// <summary>
		/// Every frame is exactly 0.02 seconds of game time here. In Unity, deltaTime is the
		/// measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return Engine.FrameTime; } }
	}

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel (int index)
		{
			Engine.levelToLoad = index;
		}
	}

	/// <summary>
	/// The player loop: the host's part that the start and the tests drive, one frame at a time.
	/// </summary>
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		public const float ScreenWidth = 1280, ScreenHeight = 720, PixelsPerUnit = 100;

		/// <summary>
		/// What builds each level's objects, by level number.
		/// </summary>
		public static readonly Dictionary<int, Action> Levels = new Dictionary<int, Action> ();

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double resumeAt;
		}

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Object> doomed = new List<Object> ();
		internal static readonly List<Routine> routines = new List<Routine> ();
		internal static int levelToLoad = -1;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		static long frames;
		static GameObject held;
		static bool pressed, released;

		static double Now { get { return frames * (double)FrameTime; } }

		public static IEnumerable<GameObject> Objects { get { return objects.ToList (); } }

		public static IEnumerable<Component> ComponentsOf (GameObject owner)
		{
			return owner.components.ToList ();
		}

		/// <summary>
		/// Drops everything, as a fresh start of the player would, and builds the given level.
		/// </summary>
		public static void Open (int level)
		{
			foreach (GameObject o in objects) {
				o.destroyed = true;
				o.components.ForEach (c => c.destroyed = true);
			}
			objects.Clear ();
			doomed.Clear ();
			routines.Clear ();
			levelToLoad = -1;
			frames = 0;
			held = null;
			pressed = released = false;
			Build (level);
		}

		public static void Run (float seconds)
		{
			for (long n = (long)Math.Round (seconds / FrameTime); n > 0; n--)
				Frame ();
		}

		public static void Press (float x, float y)
		{
			Input.mousePosition = new Vector3 (x, y);
			pressed = true;
			Frame ();
		}

		public static void Move (float x, float y)
		{
			Input.mousePosition = new Vector3 (x, y);
			Frame ();
		}

		public static void Release ()
		{
			released = true;
			Frame ();
		}

		public static void Frame ()
		{
			frames++;
			foreach (MonoBehaviour behaviour in Behaviours ())
				if (!behaviour.started && behaviour.enabled && !behaviour.destroyed) {
					behaviour.started = true;
					Send (behaviour, "Start");
				}
			Mouse ();
			foreach (MonoBehaviour behaviour in Behaviours ())
				if (behaviour.started && behaviour.enabled && !behaviour.destroyed)
					Send (behaviour, "Update");
			foreach (Routine routine in routines.ToList ())
				if (routine.owner == null || routine.owner.gameObject == null)
					routines.Remove (routine);
				else if (Now >= routine.resumeAt - 1e-6)
					Step (routine);
			foreach (Object o in doomed.ToList ())
				Kill (o);
			doomed.Clear ();
			if (levelToLoad >= 0) {
				int level = levelToLoad;
				levelToLoad = -1;
				foreach (GameObject o in objects.ToList ())
					if (!Root (o).kept)
						Kill (o);
				Build (level);
			}
		}

		static void Build (int level)
		{
			Application.loadedLevel = level;
			Levels [level] ();
		}

		static List<MonoBehaviour> Behaviours ()
		{
			return objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
		}

		static void Mouse ()
		{
			if (pressed) {
				Vector3 point = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				// The press goes to the highest sortingOrder among collider objects under the
				// point, with a tie going to the object made last. Unity picks the object by
				// raycast, not by sorting order.
				held = objects.Where (o => o.GetComponent<BoxCollider2D> () != null).Select (o => o.GetComponent<Renderer> ())
					.Where (r => r != null && Holds (r.bounds, point))
					.OrderBy (r => r.sortingOrder).Select (r => r.gameObject).LastOrDefault ();
				Notify (held, "OnMouseDown");
			} else if (released) {
				Notify (held, "OnMouseUp");
				held = null;
			} else {
				Notify (held, "OnMouseDrag");
			}
			pressed = released = false;
		}

		static bool Holds (Bounds bounds, Vector3 point)
		{
			return point.x >= bounds.min.x && point.x <= bounds.max.x && point.y >= bounds.min.y && point.y <= bounds.max.y;
		}

		static void Notify (GameObject target, string message)
		{
			if (target == null)
				return;
			foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour> ().ToList ())
				if (behaviour.enabled && !behaviour.destroyed)
					Send (behaviour, message);
		}

		internal static void Step (Routine routine)
		{
			if (!routine.body.MoveNext ()) {
				routines.Remove (routine);
				return;
			}
			// Only WaitForSeconds sets a delay. Any other yielded value resumes after one frame,
			// where Unity gives other yield instructions their own meaning.
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.resumeAt = Now + (wait != null ? wait.seconds : FrameTime);
		}

		internal static MethodInfo Method (Type type, string name)
		{
			if (!methods.TryGetValue ((type, name), out MethodInfo method)) {
				for (Type t = type; method == null && t != null; t = t.BaseType)
					method = t.GetMethod (name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods [(type, name)] = method;
			}
			return method;
		}

		internal static void Send (Component receiver, string name)
		{
			// Only parameterless methods are found, and any returned value is dropped. An
			// IEnumerator Start therefore does not run as a coroutine, as it would in Unity.
			MethodInfo method = Method (receiver.GetType (), name);
			if (method == null)
				return;
			// An exception in a callback is rethrown out of the frame. Unity would log it and
			// carry on with the frame.
			try {
				method.Invoke (receiver, null);
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
		}

		static GameObject Root (GameObject o)
		{
			Transform t = o.transform;
			while (t.parent != null)
				t = t.parent;
			return t.gameObject;
		}

		static void Kill (Object target)
		{
			if (target.destroyed)
				return;
			GameObject owner = target as GameObject;
			if (owner == null) {
				Component component = (Component)target;
				// Only OnDisable is sent here. Unity would also send OnDestroy to each destroyed
				// MonoBehaviour.
				if (component is MonoBehaviour behaviour && behaviour.enabled)
					Send (behaviour, "OnDisable");
				component.destroyed = true;
				component.gameObject.components.Remove (component);
				return;
			}
			foreach (GameObject child in objects.Where (o => o.transform.parent == owner.transform).ToList ())
				Kill (child);
			foreach (Component component in owner.components.ToList ())
				Kill (component);
			owner.destroyed = true;
			objects.Remove (owner);
		}
	}
}
