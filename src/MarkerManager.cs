/*
 * Shows a pulsing marker if the PlayerPrefs key "new_in_store" is 1 at Start. The pulse scales the
 * marker to 1.2 and back every quarter second. ActiveMarker only stores the flag, so the marker
 * appears at the next Start. DeactiveMarker clears the flag, stops the pulse and hides the marker.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MarkerManager : MonoBehaviour {

	public static MarkerManager instance;
	public GameObject markerObj;
	bool isActive;
	Coroutine pulsAnim;

	void Start(){
		instance = this;
		Run ();
	}

	void Run(){
		// GetInt returns 0 for a missing key, so the marker stays hidden by default.
		if (PlayerPrefs.GetInt ("new_in_store") == 1) {
			markerObj.SetActive (true);
			RunAnim ();
		} 
	}

	void RunAnim(){
		pulsAnim = StartCoroutine (PulsAnim ());
	}

	IEnumerator PulsAnim(){
		while (true) {
			yield return new WaitForSeconds (0.25f);
			LeanTween.scale (markerObj, new Vector3(1.2f, 1.2f, 1.2f), 0.25f).setEase (LeanTweenType.easeInOutQuad);
			yield return new WaitForSeconds (0.25f);
			LeanTween.scale (markerObj, Vector3.one, 0.25f).setEase (LeanTweenType.easeInOutQuad);
		}
	}

	public void ActiveMarker(){
		PlayerPrefs.SetInt ("new_in_store", 1);
		isActive = true;
	}

	public void DeactiveMarker(){
		PlayerPrefs.SetInt ("new_in_store", 0);
		isActive = false;
		if (pulsAnim != null) {
			StopCoroutine (pulsAnim);
		}
		markerObj.SetActive (false);

	}
}
