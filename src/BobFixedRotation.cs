/*
 * Holds the object at its starting local rotation until a race begins, then hands it to physics
 * with some axes frozen. Awake records the rotation. Start reapplies it after a short delay. The
 * runRace event cancels that pending reset if it has not run yet.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BobFixedRotation : MonoBehaviour {

	Coroutine fixedRot;
	Vector3 rot = new Vector3();

	void Awake () {
		rot = gameObject.transform.localEulerAngles;
	}

	IEnumerator Start(){
		yield return new WaitForSeconds (0.01f);
		fixedRot = StartCoroutine (Fixed());
	}


	void OnEnable(){
		RaceManager.runRace += Race;
	}

	void OnDisable(){
		RaceManager.runRace -= Race;
	}

	void Race(){
		if (fixedRot != null) {
			StopCoroutine (fixedRot);
		}
		// The combined flags leave X and Z movement and Z rotation free.
		gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
	}

	IEnumerator Fixed(){
		yield return StartCoroutine (WaitForRealSeconds(0.0f));
		gameObject.transform.localEulerAngles = rot;
	}

	IEnumerator WaitForRealSeconds(float delay){
		float start = Time.realtimeSinceStartup;
		while ((Time.realtimeSinceStartup < start + delay))	{
			yield return null;
		}
	}
}
