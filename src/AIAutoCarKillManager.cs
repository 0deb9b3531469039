/*
 * Kill hides the car, unparents and shows the blast, shows the fire, invokes AIGenerator.killAI if
 * it is set, and removes the driving component. The fire particles stop emitting three seconds
 * later.
 */
using UnityEngine;
using System.Collections;

public class AIAutoCarKillManager : MonoBehaviour {
	public GameObject fire;
	public GameObject blast;
	public GameObject car;
	public AIAutoCarController aIAutoCarController;


	public void Kill () {
		car.SetActive (false);

		blast.transform.parent = null;
		blast.SetActive(true);
		fire.SetActive(true);

		if (AIGenerator.killAI != null)
			AIGenerator.killAI.Invoke();

		if(aIAutoCarController != null){
			DestroyObject(aIAutoCarController);
		}

		StartCoroutine(FireManager());
	}

	IEnumerator FireManager () {
		yield return new WaitForSeconds(3);
		fire.GetComponent<ParticleSystem>().Stop();
	}
}
