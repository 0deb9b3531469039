using UnityEngine;

/// <summary>
/// The player's energy time. The animal's capacity adds to it when the race starts.
/// </summary>
public class EnergyLevelManager : MonoBehaviour
{
	public float time;
}
