/*
 * Each frame this keeps the object at local x 0 and z offsetZ. Its rotation is either forced to
 * (270, 0, 0) or held at its starting angle. A separate loop runs squash-and-hop tweens.
 */
using UnityEngine;
using System.Collections;

public class Animal_Animation : MonoBehaviour {

	public float offsetZ;
	public bool isFixedStartAngle = false;
	public float speed = 2.5f;

	Vector3 startScale = Vector3.zero;

	/// <summary>
	/// Init must run before the bounce starts, because the bounce scales are computed from
	/// startScale.
	/// </summary>
	void Start () {

		Init ();

		RunAnim ();
		
	}

	void RunAnim() {

		if (isFixedStartAngle) {

			StartCoroutine (animToCenter_1 ());

		} else {
			
			StartCoroutine (animalToCenter ());

		}

		StartCoroutine (animationAnimalManager ());

	}

	void Init() {

		startScale = gameObject.transform.localScale;

	}
	
	void OnEnable() {



	}

	void OnDisable() {



	}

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
	/// The rotation is captured once before the loop, so each frame restores the starting angle.
	/// </summary>
	IEnumerator animToCenter_1() {

		Vector3 tmpRot = transform.localEulerAngles;

		while (true) {

			Vector3 tmpPos = transform.localPosition;
			tmpPos.x = 0;
			tmpPos.z = offsetZ;
			transform.localPosition = tmpPos;

		
			transform.localEulerAngles = tmpRot;

			yield return null;

		}

	}

	/// <summary>
	/// Both tweens use only startScale.x. With x = 200 and speed 2.5, each half lasts 0.1 s and
	/// moves between (180, 220, 180) and (220, 180, 220), rising 0.1 and then landing.
	/// </summary>
	IEnumerator animationAnimalManager() {

		while (true) {

			float time =  0.25f / speed;

			LeanTween.scale (gameObject, new Vector3 (startScale.x - startScale.x / 10, startScale.x + startScale.x / 10, startScale.x - startScale.x / 10), time).setEase (LeanTweenType.easeOutCubic);
			LeanTween.moveLocalY (gameObject, 0.1f, time);

			yield return new WaitForSeconds (time);

			LeanTween.scale (gameObject, new Vector3 (startScale.x + startScale.x / 10, startScale.x - startScale.x / 10, startScale.x + startScale.x / 10), time).setEase (LeanTweenType.easeOutCubic);
			LeanTween.moveLocalY (gameObject, 0f, time);

			yield return new WaitForSeconds (time);

		}

	}

}
