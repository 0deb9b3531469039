using UnityEngine;

/// <summary>
/// Turns its object about its z axis by speed degrees a second of real time (the gift coins turn
/// while the time scale is 0).
/// </summary>
public class TargerRotation : MonoBehaviour
{
	public float speed;

	void Update ()
	{
		transform.Rotate (Vector3.forward, speed * Time.unscaledDeltaTime);
	}
}
