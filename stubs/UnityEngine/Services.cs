// Stand-in for the engine's services (part of the plain stand-in of the Unity engine): PlayerPrefs kept in memory,
// Debug writing to the console, Application, Screen, Resources read from the output folder, WWW and Caching.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		static T Get<T> (string key, T defaultValue)
		{
			object v;
			return values.TryGetValue (key, out v) && v is T ? (T)v : defaultValue;
		}

		public static int GetInt (string key, int defaultValue = 0) { return Get (key, defaultValue); }

		public static float GetFloat (string key, float defaultValue = 0) { return Get (key, defaultValue); }

		public static string GetString (string key, string defaultValue = "") { return Get (key, defaultValue); }

		public static void SetInt (string key, int value) { values [key] = value; }

		public static void SetFloat (string key, float value) { values [key] = value; }

		public static void SetString (string key, string value) { values [key] = value; }

		public static bool HasKey (string key) { return values.ContainsKey (key); }

		public static void DeleteAll () { values.Clear (); }
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			string line = message == null ? "Null" : message.ToString ();
			Console.WriteLine (line);
			EngineHost.Log.Add (line);
		}

		public static void LogWarning (object message)
		{
			// The message gets a "Warning: " prefix and goes through Log here, whereas Unity keeps
			// the text as is and marks it as a warning.
			Log ("Warning: " + message);
		}

		public static void LogError (object message)
		{
			Log ("Error: " + message);
		}
	}

	public static class Application
	{
		public static int targetFrameRate = -1;

		public static string streamingAssetsPath { get { return Path.Combine (AppContext.BaseDirectory, "StreamingAssets"); } }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		public static int sleepTimeout = SleepTimeout.SystemSetting;

		/// <summary>
		/// Fixed at 720 by 1280 in this stub, whereas Unity reports the real screen size.
		/// </summary>
		public static int width { get { return 720; } }

		public static int height { get { return 1280; } }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public static class Resources
	{
		public static Object Load (string path)
		{
			string dir = Path.Combine (AppContext.BaseDirectory, "Resources", Path.GetDirectoryName (path));
			if (!Directory.Exists (dir))
				return null;
			foreach (string file in Directory.GetFiles (dir, Path.GetFileName (path) + ".*")) {
				string ext = Path.GetExtension (file).ToLowerInvariant ();
				if (ext == ".txt" || ext == ".json" || ext == ".bytes") {
					TextAsset t = new TextAsset ();
					t.name = Path.GetFileName (path);
					t.text = File.ReadAllText (file);
					return t;
				}
				if (ext == ".png" || ext == ".jpg") {
					Texture2D image = new Texture2D ();
					image.name = Path.GetFileName (path);
					return image;
				}
			}
			return null;
		}
	}

	// Reads file:// addresses from disk and http(s):// ones over the network; the download shows as progress over a few frames.
	public class WWW : YieldInstruction, IDisposable
	{
		readonly byte[] data;
		readonly string failure;
		readonly int startFrame;

		public WWW (string url)
		{
			startFrame = EngineHost.frame;
			try {
				// The whole body is read or downloaded before the constructor returns, whereas
				// Unity's WWW downloads in the background.
				if (url.StartsWith ("file://"))
					data = File.ReadAllBytes (url.Substring (7));
				else if (url.StartsWith ("http://") || url.StartsWith ("https://"))
					using (System.Net.Http.HttpClient client = new System.Net.Http.HttpClient ())
						data = client.GetByteArrayAsync (url).GetAwaiter ().GetResult ();
				else
					failure = "unsupported URL";
			} catch (Exception e) {
				failure = e.Message;
			}
		}

		public float progress { get { return Mathf.Clamp01 ((EngineHost.frame - startFrame) / 4f); } }

		public bool isDone { get { return progress >= 1; } }

		public string error { get { return isDone ? failure : null; } }

		public string text { get { return data == null ? "" : System.Text.Encoding.UTF8.GetString (data); } }

		public byte[] bytes { get { return data; } }

		public void Dispose ()
		{
		}

		public static WWW LoadFromCacheOrDownload (string url, int version)
		{
			WWW www = new WWW (url);
			// Only the url and version are noted, so later calls download again, whereas Unity
			// keeps the downloaded data in its cache.
			if (www.failure == null)
				Caching.versions.Add (url + "#" + version);
			return www;
		}
	}

	public static class Caching
	{
		internal static readonly HashSet<string> versions = new HashSet<string> ();

		public static bool IsVersionCached (string url, int version)
		{
			return versions.Contains (url + "#" + version);
		}

		public static bool CleanCache ()
		{
			versions.Clear ();
			return true;
		}
	}
}
