using UnityEngine;

/// <summary>
/// Raised when this boss is killed.
/// </summary>
public class BomzhHealthManager : MonoBehaviour
{
	public static System.Action bossKill;
}
