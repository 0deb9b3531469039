/*
 * Shakes the cameras when the static runEffect_0 action is invoked. Each camera in turn is tweened
 * to a Y rotation of 71 and then 69 degrees, with 0.05 scaled seconds per step. Three cameras take
 * about 0.3 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraEffectsManager : MonoBehaviour {

	public static System.Action runEffect_0;

	public GameObject[] cameras;

	void OnEnable(){
		runEffect_0 += RunEffect_0;
	}

	void OnDisable(){
		runEffect_0 -= RunEffect_0;
	}

	void RunEffect_0(){
		StartCoroutine (Anim_0());
	}

	IEnumerator Anim_0(){
		if (cameras.Length > 0) {
			for (int i = 0; i < cameras.Length; i++) {
				LeanTween.rotateLocal (cameras[i], new Vector3 (50.0f, 71.0f, 0.0f), 0.05f).setEase (LeanTweenType.easeInOutBounce);
				yield return new WaitForSeconds (0.05f);
				LeanTween.rotateLocal (cameras[i], new Vector3 (50.0f, 69.0f, 0.0f), 0.05f).setEase (LeanTweenType.easeInOutBounce);
				yield return new WaitForSeconds (0.05f);
			}
		}
		yield return null;
	}
}
