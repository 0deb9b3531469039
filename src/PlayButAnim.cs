/*
 * Pulses its object between scale 1 and 1.1, one second each way, while enabled.
 */
using UnityEngine;
using System.Collections;
using System.Xml.Serialization;

public class PlayButAnim : MonoBehaviour 
{
	/// <summary>
	/// Kept so OnDisable can stop this loop; a scale tween already started still runs to its end.
	/// </summary>
	Coroutine butAnim;

	void OnEnable ()
	{
		butAnim = StartCoroutine (ButAnim ());
	}

	void OnDisable ()
	{
		if (butAnim != null) {
			StopCoroutine (butAnim);
		}
	}

	IEnumerator ButAnim ()
	{
		float time = 1;
		
		while (true) {
			LeanTween.scale (gameObject, new Vector3 (1.1f, 1.1f, 1.1f), time);
			yield return new WaitForSeconds (time);
			LeanTween.scale (gameObject, Vector3.one, time);
			yield return new WaitForSeconds (time);
		}
	}
}
