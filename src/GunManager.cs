/*
 * Fires bullets and ejects casings from two gun positions. Two coroutines started at Start spawn
 * both bullets every 0.01 seconds and both casings every 0.1 seconds. Each spawn is scheduled for
 * destruction after one second, placed in this object's local space, pushed by an impulse and
 * unparented so it moves freely.
 */
using UnityEngine;
using System.Collections;

public class GunManager : MonoBehaviour {

	public GameObject bulletPrefab;
	public GameObject sleevePrefab;

	// Use this for initialization
	void Start () {
		StartCoroutine(RunShotManager());
		StartCoroutine(RunSleeveManager());
	}

	IEnumerator RunShotManager(){
		while(true){

			ShotLeftGun();
			ShotRightGun();

			// A WaitForSeconds resumes at most once per frame, so at frame rates below 100 this
			// fires one pair per frame.
			yield return new WaitForSeconds(0.01f);
		}
	}

	IEnumerator RunSleeveManager(){
		while(true){

			SleeveLeftGun();
			SleeveRightGun();

			yield return new WaitForSeconds(0.1f);
		}
	}

	void ShotLeftGun(){

		GameObject tempObject = Instantiate(bulletPrefab) as GameObject;
		DestroyObject(tempObject, 1);

		// Parenting first lets the offset and zero rotation be given relative to the gun.
		// Unparenting afterwards stops the bullet from following the gun's later movement.
		tempObject.transform.parent = gameObject.transform;
		tempObject.transform.localPosition = new Vector3(-0.0785f, 0.1052f, 0.1965f);
		tempObject.transform.localEulerAngles = Vector3.zero;

		// The left bullet is pushed 10 along this object's forward axis.
		tempObject.GetComponent<Rigidbody>().AddForce( transform.forward * 10, ForceMode.Impulse );

		tempObject.transform.parent = null;

	}

	void ShotRightGun(){

		GameObject tempObject = Instantiate(bulletPrefab) as GameObject;
		DestroyObject(tempObject, 1);

		tempObject.transform.parent = gameObject.transform;
		tempObject.transform.localPosition = new Vector3(0.0785f, 0.1052f, 0.1965f);
		tempObject.transform.localEulerAngles = Vector3.zero;

		// The right bullet gets a world-space impulse of x random in -1 to 1, y 1 and z 10, which
		// does not turn with the gun.
		tempObject.GetComponent<Rigidbody>().AddForce( new Vector3( Random.Range(-1f, 1f), 1, 10 ), ForceMode.Impulse );

		tempObject.transform.parent = null;

	}

	void SleeveLeftGun(){
	
		GameObject tempObject = Instantiate(sleevePrefab) as GameObject;
		DestroyObject(tempObject, 1);

		tempObject.transform.parent = gameObject.transform;
		tempObject.transform.localPosition = new Vector3(-0.0785f, 0.1052f, 0.035f);
		tempObject.transform.localEulerAngles = Vector3.zero;

		// The left casing is thrown to -2 on x with an upward y between 3 and 4; the right one
		// mirrors this with +2.
		tempObject.GetComponent<Rigidbody>().AddForce( new Vector3(-2 , Random.Range(3f, 4f), 0 ), ForceMode.Impulse );

		tempObject.transform.parent = null;
	}

	void SleeveRightGun(){
		
		GameObject tempObject = Instantiate(sleevePrefab) as GameObject;
		DestroyObject(tempObject, 1);

		tempObject.transform.parent = gameObject.transform;
		tempObject.transform.localPosition = new Vector3(0.0785f, 0.1052f, 0.035f);
		tempObject.transform.localEulerAngles = Vector3.zero;
		// This casing is unparented before the impulse rather than after. Its position is already
		// set, so it starts from the same place.
		tempObject.transform.parent = null;

		tempObject.GetComponent<Rigidbody>().AddForce( new Vector3(2, Random.Range(3f, 4f), 0 ), ForceMode.Impulse );

	}
}
