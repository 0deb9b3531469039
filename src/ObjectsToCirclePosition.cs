/*
 * At Start, places each child on a circle of the given radius, in the X-Y plane around this
 * object's local position. Children sit 75 degrees apart, and each gets the rotation (-90, 180,
 * 0).
 */
using UnityEngine;

public class ObjectsToCirclePosition : MonoBehaviour {

	public float radius = 10;

	
	void Start () {
		Vector3 start = transform.localPosition;
		for (int i = 0; i < gameObject.transform.childCount; i++) {
			// Example: child 2 gets 150 degrees. With radius 10 that puts it at x + 5, y − 8.66.
			int angle = i* 75;
			Vector3 pos = RandomCircle(start, angle);
			gameObject.transform.GetChild (i).gameObject.transform.localPosition = pos;
			gameObject.transform.GetChild (i).gameObject.transform.localEulerAngles = new Vector3 (-90, 180, 0);
		}
		
	}

	Vector3 RandomCircle(Vector3 center, int a){
		Debug.Log (a);
		float angle = a;
		Vector3 spawnRange;
		// Apply the 2D equation for a circle.
		spawnRange.x = center.x + radius * Mathf.Sin(angle * Mathf.Deg2Rad);
		spawnRange.y = center.y + radius * Mathf.Cos(angle * Mathf.Deg2Rad);
		spawnRange.z = center.z;
		return spawnRange;
	}

	void OnEnable(){
	}

}
