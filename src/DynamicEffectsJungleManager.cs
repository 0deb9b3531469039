/*
 * Spawns hit effects chosen by the tag of the object passed to effetcManager. The ground crash and
 * the blast are placed at the player's position at fixed heights. The effect0 crash is parented to
 * this object at a fixed local offset.
 */
using UnityEngine;

public class DynamicEffectsJungleManager : MonoBehaviour {

	public GameObject crashPrefab0;
	public GameObject crashPrefab1;
	public GameObject blastPrefab;
	public GameObject player;

	public void effetcManager(GameObject obj){

		// Side_L, Side_R and Barrier_type1 all get the ground crash and the blast. Only
		// Barrier_type0 gets the parented crash instead. Any other tag matches no case and spawns
		// nothing.
		switch(obj.tag){
		case "Side_L":
			effect2(obj);blastEffetc(obj);
			break;
		case "Side_R":
			effect2(obj);blastEffetc(obj);
			break;
		case "Barrier_type0":
			effect0(obj);blastEffetc(obj);
			break;
		case "Barrier_type1":
			blastEffetc(obj);effect2(obj);
			break;
		}

	}

	public void effect0(GameObject obj){

		GameObject tempCrash = Instantiate(crashPrefab0) as GameObject;
		tempCrash.transform.parent = gameObject.transform;
		tempCrash.transform.localPosition = new Vector3(0, 0.35f, 0);

	}

	public void effect2(GameObject obj){

		GameObject tempCrash = Instantiate(crashPrefab1) as GameObject;
		Vector3 pos = player.transform.position;
		// Height is forced to -0.01, just below y zero, whatever the player's height.
		pos.y = -0.01f;
		tempCrash.transform.position = pos;

	}

	public void blastEffetc(GameObject obj){

		GameObject tempBlast = Instantiate(blastPrefab) as GameObject;

		Vector3 temppos = player.transform.position;
		// The blast is lifted to y 0.5, and SetActive(true) makes it show even if the prefab is
		// saved inactive.
		temppos.y = 0.5f;
		tempBlast.transform.position = temppos;
		tempBlast.SetActive(true);

	}

}
