using UnityEngine;
using System.Collections;

/// <summary>
/// Eases the pitch of the music (the AudioSource on its own object) on real time, because game over
/// holds the time scale at 0.
/// </summary>
public class MusicPitchManager : MonoBehaviour
{
	public static MusicPitchManager instance;

	Coroutine pitchAnim;

	void Awake ()
	{
		instance = this;
	}

	public void SetPitch (float from, float to, float time)
	{
		if (pitchAnim != null)
			StopCoroutine (pitchAnim);

		pitchAnim = StartCoroutine (PitchAnim (from, to, time));
	}

	IEnumerator PitchAnim (float from, float to, float time)
	{
		AudioSource source = GetComponent<AudioSource> ();
		float timer = 0;

		while (timer < time)
		{
			source.pitch = Mathf.Lerp (from, to, timer / time);
			timer += Time.unscaledDeltaTime;
			yield return null;
		}

		source.pitch = to;
		pitchAnim = null;
	}
}
