// Small working replacement for the NGUI UI package's motion helpers (SpringPanel, TweenScale), written from the
// game's calls.
using UnityEngine;

/// <summary>
/// Springs its object's local position to target on real time, then turns itself off.
/// </summary>
public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public float strength = 8f;

	public static SpringPanel Begin (GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel> ();

		if (sp == null)
			sp = go.AddComponent<SpringPanel> ();

		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}

	void Update ()
	{
		Vector3 pos = transform.localPosition;
		float k = 1f - (float)System.Math.Exp (-strength * Time.unscaledDeltaTime);
		pos = pos + (target - pos) * k;

		Vector3 d = target - pos;

		if (d.x * d.x + d.y * d.y + d.z * d.z < 0.0001f) {
			transform.localPosition = target;
			enabled = false;
		} else {
			transform.localPosition = pos;
		}
	}
}

/// <summary>
/// Scales its object from its current scale to "to" over duration seconds of scaled time, ending exactly on "to".
/// </summary>
public class TweenScale : MonoBehaviour
{
	public Vector3 from;
	public Vector3 to = Vector3.one;
	public float duration = 1f;

	float elapsed;

	public static TweenScale Begin (GameObject go, float duration, Vector3 scale)
	{
		TweenScale ts = go.GetComponent<TweenScale> ();

		if (ts == null)
			ts = go.AddComponent<TweenScale> ();

		ts.from = go.transform.localScale;
		ts.to = scale;
		ts.duration = duration;
		ts.elapsed = 0;
		ts.enabled = true;

		if (duration <= 0) {
			go.transform.localScale = scale;
			ts.enabled = false;
		}

		return ts;
	}

	void Update ()
	{
		elapsed += Time.deltaTime;

		if (elapsed >= duration - 0.0001f) {
			transform.localScale = to;
			enabled = false;
		} else {
			transform.localScale = from + (to - from) * (elapsed / duration);
		}
	}
}
