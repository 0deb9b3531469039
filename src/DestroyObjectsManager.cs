/*
 * Every frame, moves this object to x and y zero and 15 units behind the player on z. It destroys
 * any object that enters its trigger or hits its collider.
 */
using UnityEngine;
using System.Collections;

public class DestroyObjectsManager : MonoBehaviour {
    
	public GameObject player;

	void Start () {

		StartCoroutine(moveToPlayer());

	}

	IEnumerator moveToPlayer(){

		while(true){

			Vector3 newPos = player.transform.position;

			newPos.x = 0;
			newPos.y = 0;
			newPos.z -= 15;

			transform.position = newPos;

			yield return null;
		}

	}

	void OnTriggerEnter(Collider col){
		
		DestroyObject(col.gameObject);
	}


	void OnCollisionEnter( Collision col ){
		DestroyObject( col.gameObject );
	}



}
