// Small working replacement for the LeanTween tween package's tween description (LTDescr) and eases
// (LeanTweenType), written from the game's calls.
using UnityEngine;
using System;

public enum LeanTweenType
{
	linear,
	easeOutCubic,
	easeOutSine,
	easeInOutQuad,
	easeOutBack,
	easeInBounce,
	easeOutBounce,
	easeInOutBounce
}

/// <summary>
/// One tween: from-values are taken when it is started, it runs on scaled time unless told to ignore it, and its
/// last frame sets exactly the target value.
/// </summary>
public class LTDescr
{
	public enum Kind { Scale, MoveLocal, MoveLocalX, MoveLocalY, MoveLocalZ, RotateLocal, Value }

	public GameObject gameObject;
	public Kind kind;
	public Vector3 from;
	public Vector3 to;
	public float time;
	public float passed;
	public LeanTweenType easeType = LeanTweenType.linear;
	public bool useUnScaledTime;
	public Action<float> onUpdate;
	public bool done;

	public LTDescr (GameObject gameObject, Kind kind, Vector3 from, Vector3 to, float time)
	{
		this.gameObject = gameObject;
		this.kind = kind;
		this.from = from;
		this.to = to;
		this.time = time;
	}

	public LTDescr setEase (LeanTweenType easeType)
	{
		this.easeType = easeType;
		return this;
	}

	public LTDescr setIgnoreTimeScale (bool useUnScaledTime)
	{
		this.useUnScaledTime = useUnScaledTime;
		return this;
	}

	public LTDescr setOnUpdate (Action<float> onUpdate)
	{
		this.onUpdate = onUpdate;
		return this;
	}

	/// <summary>
	/// Advances by one frame and applies the value.
	/// </summary>
	public void Step ()
	{
		passed += useUnScaledTime ? Time.unscaledDeltaTime : Time.deltaTime;

		float ratio = 1f;

		if (passed < time - 0.0001f)
			ratio = Ease (easeType, passed / time);
		else
			done = true;

		Vector3 v = done ? to : from + (to - from) * ratio;
		Transform t = gameObject.transform;

		switch (kind) {
		case Kind.Scale:
			t.localScale = v;
			break;
		case Kind.MoveLocal:
			t.localPosition = v;
			break;
		case Kind.MoveLocalX:
			t.localPosition = new Vector3 (v.x, t.localPosition.y, t.localPosition.z);
			break;
		case Kind.MoveLocalY:
			t.localPosition = new Vector3 (t.localPosition.x, v.x, t.localPosition.z);
			break;
		case Kind.MoveLocalZ:
			t.localPosition = new Vector3 (t.localPosition.x, t.localPosition.y, v.x);
			break;
		case Kind.RotateLocal:
			t.localEulerAngles = v;
			break;
		}

		if (onUpdate != null)
			onUpdate (kind == Kind.Value ? v.x : ratio);
	}

	/// <summary>
	/// The eased share (0 at the start, 1 at the end) of a tween that is "t" of the way through.
	/// </summary>
	public static float Ease (LeanTweenType type, float t)
	{
		switch (type) {
		case LeanTweenType.easeOutCubic:
			return 1f - (1f - t) * (1f - t) * (1f - t);
		case LeanTweenType.easeOutSine:
			return Mathf.Sin (t * Mathf.PI * 0.5f);
		case LeanTweenType.easeInOutQuad:
			return t < 0.5f ? 2f * t * t : 1f - (2f - 2f * t) * (2f - 2f * t) * 0.5f;
		case LeanTweenType.easeOutBack:
			float s = 1.70158f;
			return 1f + (s + 1f) * (t - 1f) * (t - 1f) * (t - 1f) + s * (t - 1f) * (t - 1f);
		case LeanTweenType.easeInBounce:
			return 1f - OutBounce (1f - t);
		case LeanTweenType.easeOutBounce:
			return OutBounce (t);
		case LeanTweenType.easeInOutBounce:
			return t < 0.5f ? (1f - OutBounce (1f - 2f * t)) * 0.5f : (1f + OutBounce (2f * t - 1f)) * 0.5f;
		default:
			return t;
		}
	}

	static float OutBounce (float t)
	{
		if (t < 1f / 2.75f)
			return 7.5625f * t * t;
		if (t < 2f / 2.75f) {
			t -= 1.5f / 2.75f;
			return 7.5625f * t * t + 0.75f;
		}
		if (t < 2.5f / 2.75f) {
			t -= 2.25f / 2.75f;
			return 7.5625f * t * t + 0.9375f;
		}
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}
}
