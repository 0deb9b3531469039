using UnityEngine;

/// <summary>
/// Raised when this boss is killed.
/// </summary>
public class BlackWidowHealthManager : MonoBehaviour
{
	public static System.Action bossKill;
}
