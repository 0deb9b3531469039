// Stand-in for the engine's player loop (part of the plain stand-in of the Unity engine): the simulated clock,
// the life cycle in Unity's order, coroutines, destruction at the end of the frame, copies of objects, and the few
// host calls that the example host and the tests use (not Unity API).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class EngineHost
	{
		public const float step = 1f / 60f;
		public static readonly List<string> Log = new List<string> ();
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>> ();
		internal static readonly HashSet<KeyCode> keysNext = new HashSet<KeyCode> (), keysNow = new HashSet<KeyCode> ();
		internal static int frame;
		internal static double realTime, gameTime;
		internal static bool building;

		public static void Reset ()
		{
			foreach (GameObject go in objects.ToArray ())
				if (go.transform.parent == null)
					DestroyNow (go);
			objects.Clear ();
			coroutines.Clear ();
			doomed.Clear ();
			scenes.Clear ();
			Log.Clear ();
			keysNext.Clear ();
			keysNow.Clear ();
			PlayerPrefs.DeleteAll ();
			Caching.CleanCache ();
			SceneManager.Reset ();
			frame = 0;
			realTime = gameTime = 0;
			Time.timeScale = 1;
			Application.targetFrameRate = -1;
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
			Time.deltaTime = Time.unscaledDeltaTime = 0;
			building = false;
			Random.InitState (0);
		}

		public static void RegisterScene (string name, Action builder)
		{
			scenes [name] = builder;
		}

		public static void PressKey (KeyCode key)
		{
			keysNext.Add (key);
		}

		public static void Run (float seconds)
		{
			int n = (int)Math.Round (seconds / step);
			for (int i = 0; i < n; i++)
				Step ();
		}

		public static GameObject Find (string name)
		{
			foreach (GameObject go in objects)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		public static GameObject FindAny (string name)
		{
			foreach (GameObject go in objects)
				if (go.name == name && !go.destroyed)
					return go;
			return null;
		}

		public static void Step ()
		{
			frame++;
			realTime += step;
			gameTime += step * Time.timeScale;
			Time.unscaledDeltaTime = step;
			Time.deltaTime = step * Time.timeScale;
			keysNow.Clear ();
			keysNow.UnionWith (keysNext);
			keysNext.Clear ();
			List<MonoBehaviour> live = Live ();
			foreach (MonoBehaviour mb in live)
				if (mb.running && !mb.started) {
					mb.started = true;
					object r = Call (mb, "Start", null);
					if (r is IEnumerator)
						StartCoroutine (mb, (IEnumerator)r);
				}
			foreach (MonoBehaviour mb in Live ())
				if (mb.running && mb.started)
					Call (mb, "Update", null);
			foreach (Coroutine c in coroutines.ToArray ())
				if (!c.done && c.Ready ())
					c.Resume ();
			coroutines.RemoveAll (c => c.done);
			// Bodies only move by velocity, once per frame after coroutines and with the scaled
			// frame time: no gravity, constraints or collisions, and no FixedUpdate calls; Unity
			// runs physics and FixedUpdate on a fixed timestep before Update.
			foreach (Rigidbody rb in Components<Rigidbody> ())
				if (!rb.isKinematic)
					rb.transform.position += rb.velocity * Time.deltaTime;
			foreach (MonoBehaviour mb in Live ())
				if (mb.running && mb.started)
					Call (mb, "LateUpdate", null);
			keysNow.Clear ();
			EndOfFrame ();
		}

		static void EndOfFrame ()
		{
			for (int i = 0; i < doomed.Count; i++)
				if (doomed [i].Value <= gameTime + 1e-6) {
					Object o = doomed [i].Key;
					doomed.RemoveAt (i--);
					DestroyNow (o);
				}
			SceneManager.EndOfFrame ();
		}

		static List<MonoBehaviour> Live ()
		{
			return Components<MonoBehaviour> ();
		}

		internal static List<T> Components<T> () where T : Component
		{
			List<T> list = new List<T> ();
			foreach (GameObject go in objects.ToArray ())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is T && !c.destroyed)
							list.Add ((T)c);
			return list;
		}

		// Runs a scene builder: what it creates wakes only after it returns, with its fields set, as scene loading does.
		internal static void Build (Action builder)
		{
			int first = objects.Count;
			building = true;
			try {
				builder ();
			} finally {
				building = false;
			}
			Wake (objects.GetRange (first, objects.Count - first));
		}

		static void Wake (List<GameObject> created)
		{
			List<MonoBehaviour> all = new List<MonoBehaviour> ();
			foreach (GameObject go in created)
				foreach (Component c in go.components.ToArray ())
					if (c is MonoBehaviour && go.activeInHierarchy && !c.destroyed)
						all.Add ((MonoBehaviour)c);
			foreach (MonoBehaviour mb in all)
				if (!mb.awoken && !mb.destroyed) {
					mb.awoken = true;
					Call (mb, "Awake", null);
				}
			foreach (MonoBehaviour mb in all)
				Refresh (mb, false);
		}

		internal static void Refresh (GameObject go)
		{
			if (building)
				return;
			foreach (Component c in go.components.ToArray ())
				if (c is MonoBehaviour)
					Refresh ((MonoBehaviour)c, false);
			foreach (Transform child in go.transform)
				Refresh (child.gameObject);
		}

		internal static void Refresh (MonoBehaviour mb, bool added)
		{
			if (building || mb.destroyed)
				return;
			bool active = mb.gameObject.activeInHierarchy;
			if (active && !mb.awoken) {
				mb.awoken = true;
				Call (mb, "Awake", null);
			}
			bool run = active && mb.isEnabled && !mb.destroyed;
			if (run && !mb.running) {
				mb.running = true;
				Call (mb, "OnEnable", null);
			} else if (!run && mb.running) {
				mb.running = false;
				Call (mb, "OnDisable", null);
			}
			if (!active)
				StopCoroutines (mb);
		}

		internal static void Destroy (Object obj, float t)
		{
			if (obj == null)
				return;
			doomed.Add (new KeyValuePair<Object, double> (obj, gameTime + t));
		}

		internal static void DestroyNow (Object obj)
		{
			if (obj == null)
				return;
			GameObject go = obj as GameObject;
			if (go == null) {
				Component c = (Component)obj;
				Retire (c as MonoBehaviour);
				c.destroyed = true;
				c.gameObject.components.Remove (c);
				return;
			}
			List<GameObject> tree = new List<GameObject> ();
			Collect (go, tree);
			foreach (GameObject g in tree)
				foreach (Component c in g.components.ToArray ())
					Retire (c as MonoBehaviour);
			go.transform.Detach ();
			foreach (GameObject g in tree) {
				foreach (Component c in g.components)
					c.destroyed = true;
				g.destroyed = true;
				objects.Remove (g);
			}
		}

		static void Retire (MonoBehaviour mb)
		{
			if (mb == null || mb.destroyed)
				return;
			if (mb.running) {
				mb.running = false;
				Call (mb, "OnDisable", null);
			}
			if (mb.awoken)
				Call (mb, "OnDestroy", null);
			StopCoroutines (mb);
		}

		internal static void Collect (GameObject go, List<GameObject> list)
		{
			list.Add (go);
			foreach (Transform child in go.transform)
				Collect (child.gameObject, list);
		}

		// Copies an object with its children and components; references inside the copy point at the copy, as in Unity.
		internal static Object Clone (Object original)
		{
			Component comp = original as Component;
			GameObject src = comp != null ? comp.gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			List<GameObject> created = new List<GameObject> ();
			GameObject copy = CopyTree (src, null, map, created);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields ((Component)pair.Key, (Component)pair.Value, map);
			copy.name = src.name + "(Clone)";
			copy.transform.position = src.transform.position;
			copy.transform.rotation = src.transform.rotation;
			if (!building)
				Wake (created);
			return comp != null ? map [comp] : copy;
		}

		static GameObject CopyTree (GameObject src, Transform parent, Dictionary<Object, Object> map, List<GameObject> created)
		{
			GameObject go = new GameObject (src.name);
			created.Add (go);
			go.tag = src.tag;
			go.layer = src.layer;
			if (!src.activeSelf)
				go.SetActive (false);
			if (parent != null)
				go.transform.SetParent (parent, false);
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			map [src] = go;
			map [src.transform] = go.transform;
			foreach (Component c in src.components)
				if (!(c is Transform)) {
					Component n = (Component)Activator.CreateInstance (c.GetType ());
					n.Attach (go);
					go.components.Add (n);
					map [c] = n;
				}
			foreach (Transform child in src.transform)
				CopyTree (child.gameObject, go.transform, map, created);
			return go;
		}

		/// <summary>
		/// Private fields are copied too unless marked NonSerialized; Unity's Instantiate copies
		/// only serialized fields, so there a private field without SerializeField starts in the
		/// copy from its initializer.
		/// </summary>
		static void CopyFields (Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour)
				((Behaviour)to).isEnabled = ((Behaviour)from).isEnabled;
			for (Type t = from.GetType (); t != typeof (MonoBehaviour) && t != typeof (Behaviour) && t != typeof (Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!typeof (Delegate).IsAssignableFrom (f.FieldType) && !f.IsNotSerialized)
						f.SetValue (to, Remap (f.GetValue (from), map));
		}

		static object Remap (object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (!ReferenceEquals (o, null))
				return map.ContainsKey (o) ? map [o] : o;
			Array a = value as Array;
			if (a != null && typeof (Object).IsAssignableFrom (a.GetType ().GetElementType ())) {
				Array copy = (Array)a.Clone ();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue (Remap (copy.GetValue (i), map), i);
				return copy;
			}
			IList list = value as IList;
			if (list != null && value.GetType ().IsGenericType && typeof (Object).IsAssignableFrom (value.GetType ().GetGenericArguments () [0])) {
				IList copy = (IList)Activator.CreateInstance (value.GetType ());
				foreach (object item in list)
					copy.Add (Remap (item, map));
				return copy;
			}
			// Other arrays, lists and objects come back as the same reference, so copy and
			// original share them; Unity's Instantiate gives the copy its own serialized arrays
			// and lists.
			return value;
		}

		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();

		static MethodInfo Method (Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo m;
			if (methods.TryGetValue (key, out m))
				return m;
			for (Type t = type; m == null && t != null && t != typeof (MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo candidate in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (candidate.Name == name && candidate.GetParameters ().Length <= 1) {
						m = candidate;
						break;
					}
			methods [key] = m;
			return m;
		}

		static object Call (MonoBehaviour mb, string name, object arg)
		{
			MethodInfo m = Method (mb.GetType (), name);
			if (m == null)
				return null;
			return Invoke (mb, m, arg);
		}

		// SendMessage without a value, or with one its method can't take: the method is not called.
		internal static readonly object NoValue = new object ();

		internal static object CallByName (MonoBehaviour mb, string name, object arg)
		{
			return Call (mb, name, arg);
		}

		static object Invoke (MonoBehaviour mb, MethodInfo m, object arg)
		{
			ParameterInfo[] p = m.GetParameters ();
			bool noValue = arg == NoValue;
			if (p.Length == 1 && (noValue || arg != null && !p [0].ParameterType.IsInstanceOfType (arg))) {
				Debug.LogError ("Failed to call function " + m.Name + " of class " + mb.GetType ().Name + "\nCalling function " + m.Name + " with " + (noValue ? "no parameters" : "a value of type " + arg.GetType ().Name) + " but the function requires " + (noValue ? "1" : p [0].ParameterType.Name) + ".");
				return null;
			}
			if (noValue)
				arg = null;
			try {
				return m.Invoke (mb, p.Length == 1 ? new object[] { arg } : null);
			} catch (TargetInvocationException e) {
				Report (e.InnerException);
				return null;
			}
		}

		internal static void Report (Exception e)
		{
			Debug.LogError ("Exception: " + e.GetType ().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null)
				return null;
			if (!owner.gameObject.activeInHierarchy) {
				Debug.LogError ("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine (owner, routine);
			coroutines.Add (c);
			c.Resume ();
			return c;
		}

		internal static void StopCoroutines (MonoBehaviour mb)
		{
			foreach (Coroutine c in coroutines)
				if (c.owner == mb)
					c.done = true;
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal bool done;
		Coroutine child, waiter;
		object waitOn;
		int resumeFrame;
		double resumeTime;

		internal Coroutine (MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		internal void Stop ()
		{
			done = true;
			if (child != null)
				child.Stop ();
		}

		internal bool Ready ()
		{
			if (child != null)
				return child.done;
			if (waitOn is WaitForSeconds)
				return EngineHost.gameTime + 1e-6 >= resumeTime;
			if (waitOn is WWW)
				return ((WWW)waitOn).isDone;
			if (waitOn is AsyncOperation)
				return ((AsyncOperation)waitOn).isDone;
			return EngineHost.frame >= resumeFrame;
		}

		internal void Resume ()
		{
			child = null;
			object current;
			try {
				if (!routine.MoveNext ()) {
					done = true;
					// The coroutine that waits on this one goes on in the same frame, as in Unity.
					if (waiter != null && !waiter.done && waiter.child == this)
						waiter.Resume ();
					return;
				}
				current = routine.Current;
			} catch (Exception e) {
				done = true;
				EngineHost.Report (e);
				return;
			}
			waitOn = current;
			resumeFrame = EngineHost.frame + 1;
			if (current is WaitForSeconds)
				resumeTime = EngineHost.gameTime + ((WaitForSeconds)current).seconds;
			else if (current is Coroutine)
				child = (Coroutine)current;
			else if (current is IEnumerator)
				child = EngineHost.StartCoroutine (owner, (IEnumerator)current);
			if (child != null)
				child.waiter = this;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// Always step times timeScale, set by Step; in Unity it is the measured frame time, capped
		/// by Time.maximumDeltaTime.
		/// </summary>
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		/// <summary>
		/// Counts simulated steps of 1/60 second, not wall-clock time as in Unity.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)EngineHost.realTime; } }
		public static int frameCount { get { return EngineHost.frame; } }
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key)
		{
			return EngineHost.keysNow.Contains (key);
		}
	}
}
