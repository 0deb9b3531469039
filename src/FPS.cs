/*
 * Update records 1/deltaTime each frame, and the coroutine writes it to the UILabel, truncated to
 * an integer, every half second.
 */
using UnityEngine;
using System.Collections;

public class FPS : MonoBehaviour {

	float fps;

	void Start () {
		StartCoroutine(ShowFps());
	}

	void Update () {
		fps = 1 / Time.deltaTime;
	}

	IEnumerator ShowFps(){

		while(true){

			GetComponent<UILabel>().text = "FPS: " + (int)fps;

			yield return new WaitForSeconds(0.5f);
		}

	}

}
