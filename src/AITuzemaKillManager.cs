/*
 * Kill hides the enemy, detaches the blast so it survives this object, shows fire, reports via
 * AIGenerator.killAI and removes the control component. After 3 s the fire stops, and 1 s later
 * this object is destroyed.
 */
using UnityEngine;
using System.Collections;

public class AITuzemaKillManager : MonoBehaviour {

	public GameObject fire;
	public GameObject blast;
	public GameObject ai;
	public AIControllManager aIControllManager;

	public void Kill() {

		ai.SetActive (false);

		blast.transform.parent = null;

		blast.SetActive (true);

		fire.SetActive (true);

		AIGenerator.killAI ();

		if (aIControllManager != null) {

			DestroyObject (aIControllManager);

		}

		StartCoroutine (FireManager());

	}

	IEnumerator FireManager() {

		yield return new WaitForSeconds (3f);

		fire.GetComponent<ParticleSystem> ().Stop ();

		yield return new WaitForSeconds (1f);

		DestroyObject (gameObject);

	}

}
