/*
 * Gives each cube a random size and orientation once, in Start.
 */
using UnityEngine;

public class IceCubeRandom : MonoBehaviour 
{

	void Start ()
	{
		RandomRun ();
	}

	void RandomRun ()
	{
		// Each axis is drawn separately, so a cube is usually scaled unevenly. With the defaults,
		// each axis is 15 to 25 and each angle 0 to 180 degrees.
		Vector3 randomScale = new Vector3 (Random.Range (minScale, maxScale), Random.Range (minScale, maxScale), Random.Range (minScale, maxScale));
		Vector3 randomAngle = new Vector3 (Random.Range (minAngle, maxAngle), Random.Range (minAngle, maxAngle), Random.Range (minAngle, maxAngle));

		gameObject.transform.localScale = randomScale;
		gameObject.transform.localEulerAngles = randomAngle;
	}

	public float minAngle;

	public float minScale = 15;
	public float maxScale = 25;

	public float maxAngle = 180;
}
