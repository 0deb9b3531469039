// Console host: does the engine's part (loads the scenes, runs frames) and passes on taps and keys typed on stdin.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program {

	const string Help = "Commands: click NAME | key escape | center NAME | wait SECONDS | show NAME | send NAME METHOD [OBJECT] | raise Class.field | quit";

	/// <summary>
	/// Seeds PlayerPrefs from the command-line arguments and boots into a level. It then reads one
	/// command per stdin line until "quit" or the end of input. After each command, failed ones
	/// included, it runs 0.05 s of engine time.
	/// </summary>
	public static void Main (string[] args) {
		// Saved values to start from, e.g. coins=5000 Level_JungletopScore=30 levelName=Level_City.
		foreach (string a in args) {
			// Only an '=' after the first character splits an argument. "coins" alone or "=5"
			// becomes a key with an empty value, which fails both number parses and is saved as an
			// empty string.
			int eq = a.IndexOf ('=');
			int i;
			float f;
			string key = eq > 0 ? a.Substring (0, eq) : a, value = eq > 0 ? a.Substring (eq + 1) : "";
			// Keys ending in "topScore" are saved as floats, because ProgressManager reads them
			// with GetFloat. For example, Level_JungletopScore=30 gives SetFloat 30. For any other
			// key, "1.5" fails the int parse and is saved as a string.
			if (key.EndsWith ("topScore") && float.TryParse (value, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) {
				PlayerPrefs.SetFloat (key, f);
			} else if (int.TryParse (value, out i)) {
				PlayerPrefs.SetInt (key, i);
			} else {
				PlayerPrefs.SetString (key, value);
			}
		}
		Boot ();
		Console.WriteLine ("Scene " + SceneManager.GetActiveScene ().name + " at " + Time.realtimeSinceStartup.ToString ("0.00", CultureInfo.InvariantCulture) + " s. " + Help);
		string line;
		// ReadLine returns null when input ends, which ends the loop like "quit" does.
		while ((line = Console.ReadLine ()) != null) {
			line = line.Trim ();
			if (line.Length == 0) {
				continue;
			}
			Console.WriteLine ("> " + line);
			if (line == "quit") {
				break;
			}
			try {
				// The line is already trimmed and non-empty, so RemoveEmptyEntries leaves at least
				// one word, and runs of spaces give no empty words.
				Command (line.Split (new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
			} catch (Exception e) {
				Console.WriteLine ("Error: " + e.GetType ().Name + ": " + e.Message);
			}
			EngineHost.Run (0.05f);
		}
	}

	// The engine's start: the Loading scene, which opens a level.
	public static void Boot () {
		Scenes.Register ();
		SceneManager.LoadScene ("Loading");
		// Steps at most 600 frames while waiting for a scene named "Level_…". If none opens in
		// that time, boot still goes on to the extra 0.1 s.
		for (int i = 0; i < 600 && !SceneManager.GetActiveScene ().name.StartsWith ("Level_"); i++) {
			EngineHost.Step ();
		}
		EngineHost.Run (0.1f);
	}

	/// <summary>
	/// w[0] is the command and w[1] its argument. "key" takes only "escape", and a bad number for
	/// "wait" throws a FormatException that Main prints. Anything else, or a command missing its
	/// argument, prints the help.
	/// </summary>
	public static void Command (string[] w) {
		string arg = w.Length > 1 ? w [1] : null;
		if (w [0] == "wait" && arg != null) {
			EngineHost.Run (float.Parse (arg, CultureInfo.InvariantCulture));
		} else if (w [0] == "key" && arg == "escape") {
			EngineHost.PressKey (KeyCode.Escape);
			EngineHost.Step ();
		} else if (w [0] == "raise" && arg != null) {
			Raise (arg);
		} else if ((w [0] == "click" || w [0] == "center" || w [0] == "show") && arg != null || w [0] == "send" && w.Length > 2) {
			// Only "show" also searches inactive objects. Click, center and the receiver of send
			// must be active.
			GameObject go = Lookup (arg, w [0] == "show");
			if (go == null) {
				Console.WriteLine ("No " + (w [0] == "show" ? "" : "active ") + "object named " + arg);
			} else if (w [0] == "click") {
				go.SendMessage ("OnClick");
			} else if (w [0] == "send" && w.Length > 3) {
				GameObject value = Lookup (w [3], true);
				if (value == null) {
					Console.WriteLine ("No object named " + w [3]);
				} else {
					go.SendMessage (w [2], value);
				}
			} else if (w [0] == "send") {
				go.SendMessage (w [2]);
			} else if (w [0] == "show") {
				Console.WriteLine (Describe (go));
			} else {
				Center (go);
			}
		} else {
			Console.WriteLine ("Unknown command. " + Help);
		}
	}

	// The loader renames its own object after the level it loads (LevelLoadEmptyManager.LoadLevel), so a level's
	// name may also be that of the loader: the other object of that name is meant.
	public static GameObject Lookup (string name, bool any) {
		// Active objects are searched first, and inactive ones only when any is true.
		GameObject go = EngineHost.Find (name);
		if (go == null && any) {
			go = EngineHost.FindAny (name);
		}
		// Blanking the loader's name for a moment lets the same search find another object of that
		// name. The name is restored whatever that search finds, and the loader itself is returned
		// when there is no other object.
		if (go != null && go.GetComponent<LevelLoadEmptyManager> () != null) {
			go.name = string.Empty;
			GameObject other = any ? EngineHost.FindAny (name) : EngineHost.Find (name);
			go.name = name;
			if (other != null) {
				return other;
			}
		}
		return go;
	}

	// Centres the cell holding the object in the list (UICenterOnChild) above it.
	static void Center (GameObject go) {
		Transform cell = go.transform;
		// Climbs until the parent carries UICenterOnChild, so cell ends as the list's direct child
		// that contains the object.
		while (cell.parent != null && cell.parent.GetComponent<UICenterOnChild> () == null) {
			cell = cell.parent;
		}
		if (cell.parent == null) {
			Console.WriteLine (go.name + " is not in a centred list");
			return;
		}
		cell.parent.GetComponent<UICenterOnChild> ().CenterOn (cell);
	}

	static string F (float f) {
		// Up to three decimals with trailing zeros dropped: 0.5f gives "0.5" and 2f gives "2".
		return f.ToString ("0.###", CultureInfo.InvariantCulture);
	}

	static string V (Vector3 v) {
		return "(" + F (v.x) + ", " + F (v.y) + ", " + F (v.z) + ")";
	}

	/// <summary>
	/// Builds one line of active flags, values of the widget components that are present, and local
	/// position and scale. One indented line follows for each direct child that has a UILabel;
	/// deeper descendants are not listed.
	/// </summary>
	static string Describe (GameObject go) {
		string s = go.name + ": active=" + go.activeSelf + " inHierarchy=" + go.activeInHierarchy;
		UILabel label = go.GetComponent<UILabel> ();
		if (label != null) {
			s += " label=\"" + label.text + "\"";
		}
		UISprite sprite = go.GetComponent<UISprite> ();
		if (sprite != null) {
			s += " sprite=\"" + sprite.spriteName + "\"";
		}
		UITexture texture = go.GetComponent<UITexture> ();
		if (texture != null) {
			s += " texture=" + (texture.mainTexture != null ? texture.mainTexture.name : "none") + " fill=" + F (texture.fillAmount) + " enabled=" + texture.enabled;
		}
		UIWidget widget = go.GetComponent<UIWidget> ();
		if (widget != null) {
			Color c = widget.color;
			s += " color=(" + F (c.r) + ", " + F (c.g) + ", " + F (c.b) + ", " + F (c.a) + ")";
		}
		MeshRenderer renderer = go.GetComponent<MeshRenderer> ();
		if (renderer != null && renderer.material != null) {
			s += " material=" + renderer.material.name;
		}
		s += " pos=" + V (go.transform.localPosition) + " scale=" + V (go.transform.localScale);
		for (int i = 0; i < go.transform.childCount; i++) {
			UILabel child = go.transform.GetChild (i).GetComponent<UILabel> ();
			if (child != null) {
				s += "\n  " + child.name + ": active=" + child.gameObject.activeSelf + " label=\"" + child.text + "\"";
			}
		}
		return s;
	}

	// The static actions that nothing in the game raises (all without arguments): the only ones that raise may call.
	static readonly string[] Raisable = { "GameOverManager.gameOverEnable", "PauseManager.pauseActive",
		"ContinueGameManager.activeContinueMode", "ContinueGameManager.runContinue", "KrolHealthManager.bossKill",
		"BomzhHealthManager.bossKill", "SharkHealthManager.bossKill", "ScorpionHealthManager.bossKill",
		"BlackWidowHealthManager.bossKill", "BossHealthManager.bossKill", "PersonManager.HealthDefault",
		"AIGenerator_Winter.killAI", "AIGenerator_City.killAI", "AIGenerator_Jungle.killAI", "AIGenerator_Ocean.killAI",
		"AIGenerator_Desert.killAI", "FollowCameraToPlayer.disableFollow", "FollowCameraToPlayer.RotationRight",
		"FollowCameraToPlayer.RotationLeft", "FollowCameraToPlayer.RotationToCenter", "FollowCameraToPlayer.RotationToRight",
		"FollowCameraToPlayer.RotationToLeft", "GameMenuManager.disableMenu", "CameraEffectsManager.runEffect_0",
		"LoadLevelManager.loadLevel" };

	// Invokes a static action of a game class, for the events whose raisers are missing.
	static void Raise (string target) {
		// Only exact matches of the list are invoked, so a typo or any other field is refused
		// before reflection runs.
		if (Array.IndexOf (Raisable, target) < 0) {
			Console.WriteLine (target + " is not one of the events that nothing in the game raises; refused");
			return;
		}
		int dot = target.LastIndexOf ('.');
		// Splits at the last dot and looks the class up in the assembly that holds RaceManager.
		// The field is static, so it is read with a null instance.
		Type type = typeof (RaceManager).Assembly.GetType (target.Substring (0, dot));
		Action action = (Action)type.GetField (target.Substring (dot + 1)).GetValue (null);
		// A null action means nothing has subscribed yet, such as a component that is not enabled.
		if (action == null) {
			Console.WriteLine (target + " has no listener");
			return;
		}
		try {
			// DynamicInvoke wraps a listener's exception in TargetInvocationException. Its inner
			// exception is printed with its stack, and the command loop goes on.
			action.DynamicInvoke ();
		} catch (TargetInvocationException e) {
			Console.WriteLine ("Exception: " + e.InnerException.GetType ().Name + ": " + e.InnerException.Message + "\n" + e.InnerException.StackTrace);
		}
	}
}
