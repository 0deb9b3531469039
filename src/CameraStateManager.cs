/*
 * Moves the camera between two marker objects. On race start or continue it tweens to gamePos over
 * one second, and on game over it tweens to gameoverPos over two seconds. Position and rotation
 * are copied from the markers' local transforms, so those values are applied in the camera's
 * parent space.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraStateManager : MonoBehaviour {

	public GameObject camera;
	public GameObject gamePos;
	public GameObject gameoverPos;

	void OnEnable(){
		RaceManager.runRace += RunRace;
		GameOverManager.continueMode += RunRace;
		GameOverManager.gameoverMode += RunGameoverPos;
	}

	void OnDisable(){
		RaceManager.runRace -= RunRace;
		GameOverManager.continueMode -= RunRace;
		GameOverManager.gameoverMode -= RunGameoverPos;
	}

	void RunRace(){
		// setIgnoreTimeScale(true) lets the tween run even when time scale is reduced or zero.
		LeanTween.moveLocal (camera, gamePos.transform.localPosition, 1.0f).setEase (LeanTweenType.easeOutSine).setIgnoreTimeScale (true);
		LeanTween.rotateLocal (camera, gamePos.transform.localEulerAngles, 1.0f).setEase (LeanTweenType.easeOutSine).setIgnoreTimeScale (true);
	}

	void RunGameoverPos(){
		LeanTween.moveLocal (camera, gameoverPos.transform.localPosition, 2.0f).setEase (LeanTweenType.easeOutSine).setIgnoreTimeScale (true);
		LeanTween.rotateLocal (camera, gameoverPos.transform.localEulerAngles, 2.0f).setEase (LeanTweenType.easeOutSine).setIgnoreTimeScale (true);
	}

	IEnumerator WaitForRealSeconds(float delay){
		float start = Time.realtimeSinceStartup;
		while ((Time.realtimeSinceStartup < start + delay))	{
			yield return null;
		}
	}
}
