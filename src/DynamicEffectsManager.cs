/*
 * Spawns hit effects for whatever object is passed in, ignoring its tag. effetcManager always
 * plays the crash parented to this object and then a blast at the player's position. effect1 and
 * effect2 are not called from this class.
 */
using UnityEngine;

public class DynamicEffectsManager : MonoBehaviour {

	public GameObject crashPrefab0;
	public GameObject crashPrefab1;
	public GameObject blastPrefab;
	public GameObject player;

	public void effetcManager(GameObject obj){

		effect0(obj);
		blastEffetc(obj);

	}

	public void effect0(GameObject obj){

		GameObject tempCrash = Instantiate(crashPrefab0) as GameObject;
		tempCrash.transform.parent = gameObject.transform;
		tempCrash.transform.localPosition = new Vector3(0, 0.35f, 0);

	}

	// 破坏
	public void effect1(GameObject obj){

		// Requires obj to have a MeshRenderer, or this throws. Hiding the mesh while activating
		// every child swaps the visible mesh for the child objects.
		obj.GetComponent<MeshRenderer>().enabled = false;

		for(int i = 0; i < obj.transform.childCount; i++){
			obj.transform.GetChild(i).gameObject.SetActive(true);
		}

	}

	public void effect2(GameObject obj){

		GameObject tempCrash = Instantiate(crashPrefab1) as GameObject;
		Vector3 pos = player.transform.position;
		// The ground crash sits at the player's x and z, with y forced to -0.01.
		pos.y = -0.01f;
		tempCrash.transform.position = pos;

	}

	public void blastEffetc(GameObject obj){

		GameObject tempBlast = Instantiate(blastPrefab) as GameObject;

		Vector3 temppos = player.transform.position;
		// The blast height is fixed at 0.5 whatever the player's height. SetActive(true) shows it
		// even if the prefab is saved inactive.
		temppos.y = 0.5f;
		tempBlast.transform.position = temppos;
		tempBlast.SetActive(true);

	}

}
