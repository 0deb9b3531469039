using UnityEngine;

/// <summary>
/// Shows the boss's health indicator when a boss is created.
/// </summary>
public class BossHealth_Indicator : MonoBehaviour
{
	public static System.Action enableIndicator;

	public GameObject indicator;

	void OnEnable ()
	{
		enableIndicator += EnableIndicator;
	}

	void OnDisable ()
	{
		enableIndicator -= EnableIndicator;
	}

	void EnableIndicator ()
	{
		indicator.SetActive (true);
	}
}
