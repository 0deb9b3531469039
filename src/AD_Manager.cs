/*
 * Waits one unscaled second, then calls AMEvents.Ad.EnableCross(false) again every ten real
 * seconds for as long as this object lives.
 */
using UnityEngine;
using System.Collections;

public class AD_Manager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine (Manager ());
	}

	IEnumerator Manager () {
		yield return StartCoroutine (WaitForRealSeconds (1));
		while(true){
			AMEvents.Ad.EnableCross (false);
			yield return StartCoroutine (WaitForRealSeconds (10));
		}
	}

	/// <summary>
	/// This uses realtimeSinceStartup, so the waits keep running even when Time.timeScale is zero.
	/// </summary>
	IEnumerator WaitForRealSeconds (float delay)
	{
		float start = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup < start + delay)
		{
			yield return null;
		}
	}

}
