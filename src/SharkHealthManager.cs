using UnityEngine;

/// <summary>
/// Raised when this boss is killed.
/// </summary>
public class SharkHealthManager : MonoBehaviour
{
	public static System.Action bossKill;
}
