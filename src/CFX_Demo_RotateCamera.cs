/*
 * Orbits the object around rotationCenter on the world up axis; the static rotating flag pauses
 * every instance at once.
 */
using UnityEngine;

public class CFX_Demo_RotateCamera : MonoBehaviour {
	public float speed = 30;
	public Transform rotationCenter;

	public static bool rotating = true;

	void  Update () {
		if(rotating) transform.RotateAround(rotationCenter.position, Vector3.up, speed * Time.deltaTime);
	}
}
