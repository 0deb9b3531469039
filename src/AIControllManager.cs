/*
 * Chases the object tagged AnimalPlayer, which is looked up once in Start. One coroutine eases
 * speed toward the player's speed plus a catch-up bonus and moves forward. Another slerps the
 * rotation to face the player every frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AIControllManager : MonoBehaviour {
	float playerSpeed;
	GameObject target; 
	public float acceleration = 1;
	public float rotSpeed = 1;

	void Start () {
		FindTarget();
		StartCoroutine(MoveManager());
		StartCoroutine(RotationManager());
	}

	void FindTarget () {
		target = GameObject.FindWithTag("AnimalPlayer");
	}

	float GetPlayerSpeed() {
		playerSpeed = target.GetComponent<PlayerPhysicsManager>().speed;
		// The bonus shrinks as the player gets faster: a speed of 10 gives 10 + 5 = 15, while 50
		// gives 51.
		playerSpeed = playerSpeed + (50/playerSpeed);
		return playerSpeed;
	}

	IEnumerator MoveManager () {
		float tmpSpeed = 0;
		while(true){
			tmpSpeed = Mathf.Lerp(tmpSpeed, GetPlayerSpeed(), Time.deltaTime * acceleration);
			gameObject.transform.Translate(Vector3.forward * Time.deltaTime * tmpSpeed);
			yield return null;
		}
	}

	IEnumerator RotationManager () {
		while(true){
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target.transform.position - transform.position), rotSpeed * Time.deltaTime);
			yield return null;
		}
	}
}
