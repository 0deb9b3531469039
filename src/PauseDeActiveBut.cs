/*
 * Resumes from pause when ESCManager.esc fires while this object is enabled.
 */
using UnityEngine;

public class PauseDeActiveBut : MonoBehaviour {

	void OnEnable(){
		ESCManager.esc += OnClick;
	}

	void OnDisable(){
		ESCManager.esc -= OnClick;
	}

	void OnClick(){
		PauseManager.pauseDeActive ();
	}
}
