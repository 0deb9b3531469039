using UnityEngine;

/// <summary>
/// Raised when this boss is killed.
/// </summary>
public class KrolHealthManager : MonoBehaviour
{
	public static System.Action bossKill;
}
