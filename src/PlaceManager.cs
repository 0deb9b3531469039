/*
 * Shows the race places of the player and one AI opponent, starting from 201 and 200. Each frame
 * it checks whether the AI exists; when one first appears, both places drop by one. Moving ahead
 * of or behind the AI on Z swaps which side has the better place. Two flags make each change apply
 * only once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlaceManager : MonoBehaviour {
	public GameObject player;
	public GameObject PlayerPlaceText;
	public GameObject ai;
	public GameObject AIPlaceText;
	int playerPlace = 201;
	int AIPlace = 200;
	bool playerUp;
	bool isNewAICreate;

	
	void Start () {
		StartCoroutine (distanceManager ());
	}

	IEnumerator distanceManager(){
		while (true) {
			if (ai != null) {
				if (!isNewAICreate) {
					isNewAICreate = true;
					playerPlace--;
					AIPlace--;
				}

				//Измении позицию для обоих 
				if (player.transform.position.z > ai.transform.position.z) {
					// Example: at 200 and 199, passing the AI gives the player 199 and the AI 200.
					if (!playerUp) {
						playerUp = true;
						playerPlace--;
						AIPlace++;
					}
				} else {
					if (playerUp) {
						playerUp = false;
						playerPlace++;
						AIPlace--;
					}
				}
			} else if(isNewAICreate) {
				isNewAICreate = false;
			}
			show ();
			yield return null;
		}
	}

	void show(){
		PlayerPlaceText.transform.GetChild (0).gameObject.GetComponent<UILabel> ().text = "" + playerPlace;
		AIPlaceText.transform.GetChild (0).gameObject.GetComponent<UILabel> ().text = "" + AIPlace;
	}
}
