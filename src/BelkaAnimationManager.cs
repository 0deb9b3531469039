/*
 * Drives the Animator on the belka object from race and game-over events. A race start or a
 * continue turns on the Race flag. Game over waits two real-time seconds, then sets one of two
 * finish flags at random. Subscriptions are added on enable and removed on disable, so a disabled
 * manager ignores these events.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BelkaAnimationManager : MonoBehaviour {

	public GameObject belka;

	void OnEnable(){
		RaceManager.runRace += RaceAnim;
		GameOverManager.gameoverMode += FinishAnimRun;
		GameOverManager.continueMode += ContinueMode;
	}

	void OnDisable(){
		RaceManager.runRace -= RaceAnim;
		GameOverManager.gameoverMode -= FinishAnimRun;
		GameOverManager.continueMode -= ContinueMode;
	}

	void RaceAnim(){
		belka.GetComponent<Animator> ().SetBool ("Race", true);
	}

	void FinishAnimRun(){
		StartCoroutine (FinishAnimTimer());
	}

	void ContinueMode(){
		// Both finish flags are cleared before Race is set again, because either one may have been
		// chosen at game over.
		belka.GetComponent<Animator> ().SetBool ("Finish_0", false);
		belka.GetComponent<Animator> ().SetBool ("Finish_1", false);
		belka.GetComponent<Animator> ().SetBool ("Race", true);
	}

	IEnumerator FinishAnimTimer(){
		// The wait uses real time, so Time.timeScale does not affect it.
		yield return StartCoroutine(WaitForRealSeconds(2.0f));
		//Записать случайное число
		if (Random.Range (0, 2) == 0) {
			belka.GetComponent<Animator> ().SetBool ("Finish_0", true);
		} else {
			belka.GetComponent<Animator> ().SetBool ("Finish_1", true);
		}
	}

	IEnumerator WaitForRealSeconds(float delay){
		float start = Time.realtimeSinceStartup;
		while ((Time.realtimeSinceStartup < start + delay))	{
			yield return null;
		}
	}
}
