/*
 * Every half second, enforces which of two cameras is active. Each pass turns one camera off
 * before turning the other on. isPortrait is private and only reassigned its own value, so the
 * portrait camera is the one kept on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OrientationCameraManager : MonoBehaviour {
	public GameObject camera_p, camera_l;
	bool isPortrait = true;
	
	void Start () {
		StartCoroutine (Manager ());
	}


	IEnumerator Manager(){
		while (true) {
			if(isPortrait){
				isPortrait = true;
				DeactiveLandscape ();
				ActivePortrait ();
			}else{
				isPortrait = false;
				DeactivePortrait ();
				ActiveLandscape ();
			}
			yield return new WaitForSeconds (0.5f);
		}
	}

	void ActivePortrait(){
		camera_p.SetActive (true);
	}

	void DeactivePortrait(){
		camera_p.SetActive (false);
	}

	void ActiveLandscape(){
		camera_l.SetActive (true);
	}

	void DeactiveLandscape(){
		camera_l.SetActive (false);
	}
}
