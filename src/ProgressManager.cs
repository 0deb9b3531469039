using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Measures the race: while it runs, reports each frame the percent of the level's length that the player has covered
/// since the start (0 to 100), and saves the best under "<level>topScore", which the levels menu shows.
/// </summary>
public class ProgressManager : MonoBehaviour
{
	public static System.Action<float> progress;

	public GameObject player;
	public float length;

	private Vector3 startPos;
	private string key;

	// The player moves only while the race runs, so where it stands now is where the race starts.
	void Start ()
	{
		startPos = player.transform.position;
		key = SceneManager.GetActiveScene ().name + "topScore";
	}

	void Update ()
	{
		if (!RaceManager.isRace)
			return;

		float percent = Mathf.Clamp (Vector3.Distance (startPos, player.transform.position) / length * 100, 0, 100);

		if (progress != null)
			progress (percent);

		// A shorter race never lowers the saved best.
		if (percent > PlayerPrefs.GetFloat (key))
			PlayerPrefs.SetFloat (key, percent);
	}
}
