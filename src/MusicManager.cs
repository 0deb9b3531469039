using UnityEngine;

/// <summary>
/// Plays the level's music in a loop through the AudioSource on its own object, at normal pitch (a game over lowers it).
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
		source.pitch = 1;
		source.Play ();
	}
}
