using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts the game as the engine would (a reset engine, cleared PlayerPrefs, the Loading scene opening a
// level) and then acts through the example host's own commands.
public abstract class GameTest
{
	protected GameTest ()
	{
		EngineHost.Reset ();
		StoreStandIn.Clear ();
		Scenes.InternetServer = null;
		GameState.isRunGame = false;
	}

	// Sets saved values first (as a device that has played before), then starts.
	protected void Start (params object[] prefs)
	{
		for (int i = 0; i < prefs.Length; i += 2) {
			if (prefs [i + 1] is int)
				PlayerPrefs.SetInt ((string)prefs [i], (int)prefs [i + 1]);
			else if (prefs [i + 1] is float)
				PlayerPrefs.SetFloat ((string)prefs [i], (float)prefs [i + 1]);
			else
				PlayerPrefs.SetString ((string)prefs [i], (string)prefs [i + 1]);
		}
		Program.Boot ();
		Assert.StartsWith ("Level_", SceneManager.GetActiveScene ().name);
	}

	// One host command ("click PlayBut", "center Level_Jungle", "raise GameOverManager.gameOverEnable" ...), then a few frames.
	protected void Do (string command)
	{
		Program.Command (command.Split (' '));
		EngineHost.Run (0.05f);
	}

	protected static GameObject Obj (string name)
	{
		GameObject go = Program.Lookup (name, true);
		Assert.True (go != null, "no object " + name);
		return go;
	}

	protected static string Text (string name)
	{
		return Obj (name).GetComponent<UILabel> ().text;
	}

	protected static bool Shown (string name)
	{
		return Obj (name).activeInHierarchy;
	}

	protected static bool Logged (string line)
	{
		return EngineHost.Log.Contains (line);
	}

	protected static void NoErrors ()
	{
		Assert.DoesNotContain (EngineHost.Log, l => l.StartsWith ("Error:"));
	}
}
