/*
 * On contact with an Animal-tagged collider, starts the parent's SnowBallTopManager and destroys
 * itself so it fires only once.
 */
using UnityEngine;

public class SnowBallTopRunManager : MonoBehaviour {

	void OnTriggerEnter(Collider col){

		if(col.gameObject.tag == "Animal"){
			transform.parent.gameObject.GetComponent<SnowBallTopManager>().Run();
			DestroyObject(gameObject);
		}

	}

}
