/*
 * Animates fire by giving each child of fireParent a random y scale between minScale and maxScale
 * ten times a second. When isAutoDestroy is set, it also shrinks and destroys this object.
 */
using UnityEngine;
using System.Collections;

public class FireManager : MonoBehaviour {

	public GameObject fireParent;
	public float minScale = 0.25f;
	public float maxScale = 1;
	public bool isAutoDestroy = true;

	// Use this for initialization
	void Start () {

		// Falls back to animating this object's own children.
		if(fireParent == null){
			fireParent = gameObject;
		}

		StartCoroutine(AnimManager());

		if(isAutoDestroy){
			StartCoroutine(TimerDestroy());
		}

	}

	IEnumerator AnimManager(){

		while(true){

			for( int i = 0; i < fireParent.transform.childCount; i++ ){

				Vector3 scale = fireParent.transform.GetChild(i).transform.localScale;
				scale.y = Random.Range(minScale, maxScale);
				fireParent.transform.GetChild(i).transform.localScale = scale;

			}

			yield return new WaitForSeconds(0.1f);
		}

	}

	IEnumerator TimerDestroy(){

		yield return new WaitForSeconds(3);

		// Shrinks over one second, and the following one-second wait lets the tween finish first,
		// so the fire lives four seconds in total.
		LeanTween.scale(gameObject, Vector3.zero, 1);

		yield return new WaitForSeconds(1);

		DestroyObject(gameObject);

	}

}
