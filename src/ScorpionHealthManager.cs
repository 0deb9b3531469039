using UnityEngine;

/// <summary>
/// Raised when this boss is killed.
/// </summary>
public class ScorpionHealthManager : MonoBehaviour
{
	public static System.Action bossKill;
}
