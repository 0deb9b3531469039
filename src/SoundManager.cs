using UnityEngine;

/// <summary>
/// Plays the game's sounds through the AudioSource on its own object.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager Instance;

	public AudioClip police;
	public AudioClip tap;
	public AudioClip gift_coins;

	void Awake ()
	{
		Instance = this;
	}

	public void Play (AudioClip clip)
	{
		GetComponent<AudioSource> ().PlayOneShot (clip);
	}
}
