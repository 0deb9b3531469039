/*
 * Pins the bison at local x 0 and z offsetZ, facing (270, 0, 0), and loops squash-and-hop tweens
 * whose timing depends on speed.
 */
using UnityEngine;
using System.Collections;

public class Bizon_Animation : MonoBehaviour {

	public float speed = 2.5f;
	public float offsetZ;

	void Start () {

		StartCoroutine(animalToCenter());

		StartCoroutine (animationAnimalManager());

	}

	/// <summary>
	/// Runs once per frame, undoing any other change to x, z or rotation.
	/// </summary>
	IEnumerator animalToCenter() {

		while (true) {

			Vector3 tmpPos = transform.localPosition;
			tmpPos.x = 0;
			tmpPos.z = offsetZ;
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
	/// Each half lasts 0.25/speed, which is 0.1 s at the default 2.5. A higher speed gives shorter
	/// halves.
	/// </summary>
	IEnumerator animationAnimalManager() {

		while (true) {

			float time =  0.25f / speed;

			LeanTween.scale (gameObject,  new Vector3 (280, 310, 280), time).setEase (LeanTweenType.easeOutCubic);
			LeanTween.moveLocalY (gameObject, 0.1f, time);

			yield return new WaitForSeconds (time);

			LeanTween.scale (gameObject, new Vector3 (310, 280, 310), time).setEase (LeanTweenType.easeOutCubic);
			LeanTween.moveLocalY (gameObject, 0f, time);

			yield return new WaitForSeconds (time);

		}

	}

}
