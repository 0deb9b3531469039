/*
 * Pauses and resumes the race through two static actions. Pausing works only while
 * RaceManager.isRace is true; it shows the pause panel and sets time scale to zero. Resuming hides
 * the resume button and counts 3, 2, 1 on a label, one real second each. It then hides the panel
 * and restores time scale to one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PauseManager : MonoBehaviour {
	public static System.Action pauseActive;
	public static System.Action pauseDeActive;
	public GameObject pauseContainer;
	public GameObject pauseActiveBut;
	public GameObject pauseDeActiveBut;
	public GameObject timerLabel;
	bool isBlock;
	Coroutine pauseDeactiveAnim;

	void OnEnable(){
		pauseActive += PauseActive;
		pauseDeActive += PauseDeActive;
	}

	void OnDisable(){
		pauseActive -= PauseActive;
		pauseDeActive -= PauseDeActive;
	}

	void PauseActive(){
		if (RaceManager.isRace) {
			// Stopping an earlier countdown here keeps it from restoring time scale after the new
			// pause.
			if (pauseDeactiveAnim != null) {
				StopCoroutine (pauseDeactiveAnim);
			}
			timerLabel.SetActive (false);
			pauseContainer.SetActive (true);
			pauseDeActiveBut.SetActive (true);
			TimeScaleManager.timeScale (0.0f);
		}
	}

	void PauseDeActive(){
		pauseDeactiveAnim = StartCoroutine (PauseDeactiveAnim());
	}

	IEnumerator PauseDeactiveAnim(){
		pauseDeActiveBut.SetActive (false);
		timerLabel.SetActive (true);
		int time = 3;
		// Real-time waits are needed here because scaled time is stopped during the pause.
		for (int i = 0; i < 3; i++) {
			ShowTime (time);
			time--;
			yield return StartCoroutine (WaitForRealSeconds (1.0f));
		}
		timerLabel.SetActive (false);
		pauseContainer.SetActive (false);
		TimeScaleManager.timeScale (1.0f);
		isBlock = false;
	}

	void ShowTime(int time){
		timerLabel.GetComponent<UILabel> ().text = "" + time;
	}

	IEnumerator WaitForRealSeconds(float delay){
		float start = Time.realtimeSinceStartup;
		while ((Time.realtimeSinceStartup < start + delay))	{
			yield return null;
		}
	}
}
