/*
 * While enabled, snaps this object to the target's position plus offsets every frame, and stops
 * the coroutine on disable.
 */
using UnityEngine;
using System.Collections;

public class FollowToTargetManager : MonoBehaviour {

	public GameObject target;
	public float offsetX;
	public float offsetY;
	public float offsetZ;

	Coroutine follow;

	void OnEnable(){
		follow = StartCoroutine(FollowToTarget());
	}

	void OnDisable(){

		if(follow != null){
			StopCoroutine(follow);
		}

	}

	IEnumerator FollowToTarget(){
		while(true){

			Vector3 pos = target.transform.position;
			// Offsets are divided by ten, so offsetX 5 shifts the object 0.5 units.
			pos.x += offsetX / 10;
			pos.y += offsetY / 10;
			pos.z += offsetZ / 10;

			gameObject.transform.position = pos;

			yield return null;
		}
	}

}
