using UnityEngine;

/// <summary>
/// Starts the race. isRace and the time scale are static, so a new manager (a level load or reload) sets them back:
/// no race yet, at normal time (a game over leaves the time scale at 0).
/// </summary>
public class RaceManager : MonoBehaviour
{
	public static RaceManager instance;

	public static bool isRace;

	public static System.Action runRace;

	void Awake ()
	{
		instance = this;
		isRace = false;
		TimeScaleManager.timeScale (1);
	}

	public void Run ()
	{
		isRace = true;

		if (runRace != null)
			runRace ();
	}
}
