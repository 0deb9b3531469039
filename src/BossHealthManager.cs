using UnityEngine;

/// <summary>
/// Raised when this boss is killed.
/// </summary>
public class BossHealthManager : MonoBehaviour
{
	public static System.Action bossKill;
}
