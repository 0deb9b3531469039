using UnityEngine;

/// <summary>
/// Starts the race. isRace is static, so a new manager (a level load or reload) sets it back to false.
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
	}

	public void Run ()
	{
		isRace = true;

		if (runRace != null)
			runRace ();
	}
}
