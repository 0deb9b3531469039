using UnityEngine;

/// <summary>
/// The player's speed. The animal's characteristics add to it when the race starts; pursuers match it.
/// </summary>
public class PlayerPhysicsManager : MonoBehaviour
{
	public float speed = 10;
}
