/*
 * Tracks a health value from 0 to 1 and shows it as a fill amount. Each rotationActive call
 * subtracts 0.01, addHealth adds 0.1, and HealthDefault resets health to 1. Once health drops
 * below 0.3, a blinking loop starts and keeps running for the object's lifetime. It flashes the
 * background red at a rate tied to the remaining health.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PersonManager : MonoBehaviour {
	public static System.Action HealthDefault;
	public GameObject healthProgress;
	public GameObject healthProgressBG;
	Coroutine warningAnim_;
	public float countHealth = 1.0f;
	float delta = 0.01f;

	void OnEnable(){
		HealthDefault += healthDefault;
	}

	void OnDisable(){
		HealthDefault -= healthDefault;
	}

	
	public void rotationActive(){
		countHealth -= delta;
		if (countHealth < 0) countHealth = 0;
		// The handle is never cleared, so only one blink loop is ever started.
		if (countHealth < 0.3f && warningAnim_ == null) {
			warningAnim_ = StartCoroutine (warningAnim ());
		}
		showHealth ();
	}

	IEnumerator warningAnim(){
		float time = 0;
		while (true) {
			if (countHealth < 0.3f) {
				// The half-period in seconds equals the health value, with a floor of 0.05. At 0.2
				// health the background shows red for 0.2 s, then black for 0.2 s.
				time = countHealth;
				if (time < 0.05f)
					time = 0.05f;
				healthProgressBG.GetComponent<UIWidget> ().color = new Color (1.0f, 0, 0, 150.0f / 255.0f);
				yield return new WaitForSeconds (time);
				healthProgressBG.GetComponent<UIWidget> ().color = new Color (0, 0, 0, 150.0f / 255.0f);
				yield return new WaitForSeconds (time);
			} else {
				healthProgressBG.GetComponent<UIWidget> ().color = new Color (0, 0, 0, 150.0f / 255.0f);
			}
			yield return null;
		}
	}

	public void addHealth(){
		countHealth += 0.1f;
		if (countHealth > 1.0f) countHealth = 1.0f;
		showHealth ();
	}

	void showHealth(){
		try{
			healthProgress.GetComponent<UITexture> ().fillAmount = countHealth;
			// Resetting the background to black overrides a red flash until the next blink cycle.
			healthProgressBG.GetComponent<UIWidget> ().color = new Color (0, 0, 0, 150.0f / 255.0f);
		}catch(System.Exception){

		}
	}

	void healthDefault(){
		countHealth = 1.0f;
		showHealth ();
	}
}
