// Stand-in for the engine's scene loading (part of the plain stand-in of the Unity engine): a scene is the builder that
// the host registered under its name; a load takes effect at the end of the frame and keeps DontDestroyOnLoad objects.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		internal string scene;

		public float progress { get; internal set; }

		public bool isDone { get; internal set; }
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>
	/// Only Single exists here; Unity also has Additive.
	/// </summary>
	public enum LoadSceneMode { Single }

	public struct Scene
	{
		internal string sceneName;

		public string name { get { return sceneName; } }
	}

	public static class SceneManager
	{
		static string active = "";
		static string pending;
		static readonly List<AsyncOperation> loading = new List<AsyncOperation> ();

		public static Scene GetActiveScene ()
		{
			Scene s;
			s.sceneName = active;
			return s;
		}

		public static void LoadScene (string sceneName)
		{
			pending = sceneName;
		}

		public static void LoadScene (string sceneName, LoadSceneMode mode)
		{
			pending = sceneName;
		}

		public static AsyncOperation LoadSceneAsync (string sceneName)
		{
			AsyncOperation op = new AsyncOperation ();
			op.scene = sceneName;
			loading.Add (op);
			return op;
		}

		internal static void Reset ()
		{
			active = "";
			pending = null;
			loading.Clear ();
		}

		internal static void EndOfFrame ()
		{
			foreach (AsyncOperation op in loading.ToArray ()) {
				// Progress rises by a fixed 0.1 each frame here, unlike Unity, where it follows
				// the real load.
				op.progress = Mathf.Min (0.9f, op.progress + 0.1f);
				if (op.progress >= 0.9f) {
					loading.Remove (op);
					if (Load (op.scene)) {
						op.progress = 1;
						op.isDone = true;
					}
				}
			}
			if (pending != null) {
				string name = pending;
				pending = null;
				Load (name);
			}
		}

		static bool Load (string name)
		{
			System.Action builder;
			if (!EngineHost.scenes.TryGetValue (name, out builder)) {
				Debug.LogError ("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
				return false;
			}
			foreach (GameObject go in EngineHost.objects.ToArray ())
				if (go.transform.parent == null && !go.keepOnLoad)
					EngineHost.DestroyNow (go);
			active = name;
			EngineHost.Build (builder);
			return true;
		}
	}
}
