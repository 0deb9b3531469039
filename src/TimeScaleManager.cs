using UnityEngine;

/// <summary>
/// Sets the game's time scale (pause, game over, continue).
/// </summary>
public class TimeScaleManager
{
	public static void timeScale (float value)
	{
		Time.timeScale = value;
	}
}
