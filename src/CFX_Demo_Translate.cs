/*
 * Sets a random local rotation at Start, with the angles masked by rotation (by default only z),
 * then moves along axis in local space every frame.
 */
using UnityEngine;

public class CFX_Demo_Translate : MonoBehaviour {
	public float speed = 30;
	public Vector3 rotation = Vector3.forward;
	public Vector3 axis = Vector3.forward;
	public bool gravity = false;
	private Vector3 dir;
	void Start () {
		dir = new Vector3(Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360));
		dir.Scale(rotation);
		transform.localEulerAngles = dir;
	}

	void  Update () {
		transform.Translate(axis * speed * Time.deltaTime, Space.Self);
	}
}
