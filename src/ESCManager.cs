/*
 * Polls for the Escape key every frame and raises the static esc event, so listeners react without
 * holding a reference to this component.
 */
using UnityEngine;
using System.Collections;

public class ESCManager : MonoBehaviour {

	public delegate void Esc();
	public static event Esc esc;

	// Use this for initialization
	void Start () {
		StartCoroutine(Manager());
	}

	IEnumerator Manager(){
		while(true){

			if(Input.GetKeyDown(KeyCode.Escape)){
				// The null check skips the call when nothing has subscribed.
				if(esc != null)esc();
			}

			yield return null;
		}

	}

}
