/*
 * Moves the object every frame in local space along a direction picked at Start.
 */
using UnityEngine;

public class CFX_Demo_RandomDirectionTranslate : MonoBehaviour {
	public float speed = 30;
	public Vector3 baseDir = Vector3.zero;
	public Vector3 axis = Vector3.forward;
	public bool gravity = false;
	private Vector3 dir;
    void Start()
    {
        // The components are whole numbers from 0 to 359; the vector is normalized, masked by axis
        // (the default keeps only z) and then offset by baseDir.
        dir = new Vector3(Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360)).normalized;
        dir.Scale(axis);
        dir += baseDir;
    }

	void  Update () {

		transform.Translate(dir * speed * Time.deltaTime);
		if(gravity) transform.Translate(Physics.gravity * Time.deltaTime);
	}
}
