/*
 * Picks a behaviour once at Start. On the menu it spins the bear; in a race it pins it in place
 * and loops a squash-and-hop animation.
 */
using UnityEngine;
using System.Collections;

public class  Bear_Animation : MonoBehaviour {

	public bool isMenu = false;

	void Start () {

		Init();
	
	}

	void Init() {

		if (isMenu) {

			StartCoroutine (AnimationAnimalMenuManager());

		} else {

			StartCoroutine(animalToCenter());

			StartCoroutine (AnimationAnimalRaceManager());

		}
	}

	/// <summary>
	/// Each frame resets local x and z to 0 and rotation to (270, 0, 0), overriding any other
	/// change.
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
	/// One cycle waits 0.35 s in total, and each 0.15 s scale tween overlaps the next step. The hop
	/// goes up 0.02 and back in 0.05 s each way.
	/// </summary>
	IEnumerator AnimationAnimalRaceManager() {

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



	/// <summary>
	/// Rotate defaults to local space, so the bear turns about its own z at 100 degrees per second.
	/// </summary>
	IEnumerator AnimationAnimalMenuManager() {

		while (true) {

			gameObject.transform.Rotate (new Vector3 (0, 0, 1), Time.deltaTime * 100);

			yield return null;

		}


	}
	

}
