/*
 * Keeps the object trailing the player every frame. One loop copies the player's position, eases X
 * toward the player and offsets Z by distToPlayer. A second loop zeroes the world Y rotation. The
 * disableFollow action detaches the object from its parent, and both loops keep running after
 * that.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FollowCameraToPlayer : MonoBehaviour {
	
	public static System.Action disableFollow;
	public static System.Action RotationRight;
	public static System.Action RotationLeft;
	public static System.Action RotationToCenter;
	public static System.Action RotationToRight;
	public static System.Action RotationToLeft;

	public GameObject player;
	public float distToPlayer = 5;

	void Start () {
		StartCoroutine (FollowManager ());
		StartCoroutine (RotationManager ());
	}

	void OnEnable(){
		disableFollow += DisableFollow;
	}

	void OnDisable(){
		disableFollow -= DisableFollow;
	}

	void DisableFollow(){
		gameObject.transform.parent = null;
	}

	IEnumerator RotationManager(){
		while (true) {
			Vector3 rot = gameObject.transform.eulerAngles;
			rot.y = 0;
			gameObject.transform.eulerAngles = rot;
			yield return null;
		}
	}

	IEnumerator FollowManager(){
		while (true) {
			Vector3 pos = player.transform.position;
			pos.x = gameObject.transform.position.x;
			// X moves from the object's own X toward the player's by deltaTime·10 per frame. At 60
			// fps that factor is about 0.17, so the gap shrinks by about a sixth each frame. Y
			// follows the player exactly.
			pos.x = Mathf.Lerp (pos.x, player.transform.position.x, Time.deltaTime * 10.0f);

			pos.z += distToPlayer;
			gameObject.transform.position = pos;
			yield return null;
		}
	}
}
