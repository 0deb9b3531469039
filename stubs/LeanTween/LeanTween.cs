// Small working replacement for the LeanTween tween package (LeanTween, LTDescr, LeanTweenType), written from the
// game's calls.
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Starts tweens on a game object. A new tween of the same kind on the same object replaces the old one, so the
/// latest call wins. The tweens are run by a LeanTweenUpdater that the library makes for itself.
/// </summary>
public static class LeanTween
{
	static List<LTDescr> tweens = new List<LTDescr> ();
	static LeanTweenUpdater updater;

	public static LTDescr scale (GameObject gameObject, Vector3 to, float time)
	{
		return Add (new LTDescr (gameObject, LTDescr.Kind.Scale, gameObject.transform.localScale, to, time));
	}

	public static LTDescr moveLocal (GameObject gameObject, Vector3 to, float time)
	{
		return Add (new LTDescr (gameObject, LTDescr.Kind.MoveLocal, gameObject.transform.localPosition, to, time));
	}

	public static LTDescr moveLocalX (GameObject gameObject, float to, float time)
	{
		return Axis (gameObject, LTDescr.Kind.MoveLocalX, gameObject.transform.localPosition.x, to, time);
	}

	public static LTDescr moveLocalY (GameObject gameObject, float to, float time)
	{
		return Axis (gameObject, LTDescr.Kind.MoveLocalY, gameObject.transform.localPosition.y, to, time);
	}

	public static LTDescr moveLocalZ (GameObject gameObject, float to, float time)
	{
		return Axis (gameObject, LTDescr.Kind.MoveLocalZ, gameObject.transform.localPosition.z, to, time);
	}

	public static LTDescr rotateLocal (GameObject gameObject, Vector3 to, float time)
	{
		return Add (new LTDescr (gameObject, LTDescr.Kind.RotateLocal, gameObject.transform.localEulerAngles, to, time));
	}

	public static LTDescr value (GameObject gameObject, float from, float to, float time)
	{
		return Axis (gameObject, LTDescr.Kind.Value, from, to, time);
	}

	/// <summary>
	/// Stops every tween of that object where it is.
	/// </summary>
	public static void cancel (GameObject gameObject)
	{
		for (int i = 0; i < tweens.Count; i++) {
			if (tweens [i].gameObject == gameObject)
				tweens [i].done = true;
		}
	}

	static LTDescr Axis (GameObject gameObject, LTDescr.Kind kind, float from, float to, float time)
	{
		return Add (new LTDescr (gameObject, kind, new Vector3 (from, 0, 0), new Vector3 (to, 0, 0), time));
	}

	static LTDescr Add (LTDescr tween)
	{
		// The engine's reset destroys the updater with everything else; the old tweens go with it.
		if (updater == null) {
			tweens.Clear ();
			GameObject go = new GameObject ("LeanTween");
			Object.DontDestroyOnLoad (go);
			updater = go.AddComponent<LeanTweenUpdater> ();
		}

		if (tween.kind != LTDescr.Kind.Value) {
			for (int i = 0; i < tweens.Count; i++) {
				if (tweens [i].gameObject == tween.gameObject && tweens [i].kind == tween.kind)
					tweens [i].done = true;
			}
		}

		tweens.Add (tween);
		return tween;
	}

	/// <summary>
	/// Runs one frame of every tween; tweens started meanwhile wait for the next frame.
	/// </summary>
	internal static void Step ()
	{
		int count = tweens.Count;

		for (int i = 0; i < count; i++) {
			LTDescr tween = tweens [i];

			if (tween.done)
				continue;

			if (tween.gameObject == null) {
				tween.done = true;
				continue;
			}

			tween.Step ();
		}

		tweens.RemoveAll (IsDone);
	}

	static bool IsDone (LTDescr tween)
	{
		return tween.done;
	}
}

/// <summary>
/// Drives the tweens once a frame, after the game's Updates and coroutines; kept across scenes.
/// </summary>
public class LeanTweenUpdater : MonoBehaviour
{
	void LateUpdate ()
	{
		LeanTween.Step ();
	}
}
