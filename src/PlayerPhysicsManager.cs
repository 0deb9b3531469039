using UnityEngine;

/// <summary>
/// Runs the player forward at its speed while the race runs, on game time, so pause and game over stop it. The animal's
/// characteristics add to the speed when the race starts; pursuers match it.
/// </summary>
public class PlayerPhysicsManager : MonoBehaviour
{
	public float speed = 10;

	void Update ()
	{
		if (RaceManager.isRace)
			transform.Translate (Vector3.forward * speed * Time.deltaTime);
	}
}
