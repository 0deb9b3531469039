using UnityEngine;

/// <summary>
/// Plays the level's music in a loop through the AudioSource on its own object.
/// </summary>
public class MusicManager : MonoBehaviour
{
	public static MusicManager Instance;

	public AudioClip musicWinter;
	public AudioClip musicCity;
	public AudioClip musicJungle;
	public AudioClip musicOcean;
	public AudioClip musicDesert;

	void Awake ()
	{
		Instance = this;
	}

	public void Play (AudioClip clip)
	{
		AudioSource source = GetComponent<AudioSource> ();

		source.clip = clip;
		source.loop = true;
		source.Play ();
	}
}
