/*
 * Keeps the object at local x and z 0, facing (270, 0, 0), while a loop squashes, stretches and
 * hops it.
 */
using UnityEngine;
using System.Collections;

public class Haski_Bat_Animation : MonoBehaviour {

	void Start () {

		StartCoroutine(animalToCenter());

		StartCoroutine (animationAnimalManager());

	}

	/// <summary>
	/// Runs once per frame, so other changes to x, z or rotation last no longer than a frame.
	/// </summary>
	IEnumerator animalToCenter() {

		while (true) {

			Vector3 tmpPos = transform.localPosition;
			tmpPos.x = 0;
			tmpPos.z = 0;
			transform.localPosition = tmpPos;

			Vector3 tmpRot = transform.localEulerAngles;
			tmpRot.x = 270;
			tmpRot.y = 0;
			tmpRot.z = 0;
			transform.localEulerAngles = tmpRot;

			yield return null;

		}

	}

	/// <summary>
	/// One cycle waits 0.35 s in total while each scale tween runs 0.15 s, so tweens overlap. The
	/// hop is 0.02 up and then back down.
	/// </summary>
	IEnumerator animationAnimalManager() {

		while (true) {

			LeanTween.scale (gameObject,  new Vector3 (180, 220, 180), 0.15f).setEase (LeanTweenType.easeOutCubic);

			yield return new WaitForSeconds (0.1f);

			LeanTween.moveLocalY (gameObject, 0.02f, 0.05f);

			yield return new WaitForSeconds (0.05f);

			LeanTween.moveLocalY (gameObject, 0f, 0.05f);

			yield return new WaitForSeconds (0.1f);

			LeanTween.scale (gameObject, new Vector3 (220, 180, 220), 0.15f).setEase (LeanTweenType.easeOutCubic);

			yield return new WaitForSeconds (0.1f);

		}

	}

}
