/*
 * Captures the local rotation at Start and writes it back every frame, so any change other code
 * makes to it lasts at most one frame.
 */
using UnityEngine;
using System.Collections;

public class FixedRotation : MonoBehaviour {

	Vector3 rotation = new Vector3();

	// Use this for initialization
	void Start () {
		rotation = gameObject.transform.localEulerAngles;

		StartCoroutine(Manager());
	}

	IEnumerator Manager(){
		while(true){

			gameObject.transform.localEulerAngles = rotation;

			yield return null;
		}
	}

}
