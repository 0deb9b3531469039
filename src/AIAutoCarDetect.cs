/*
 * Stops the linked car while an AutoCar-tagged collider is inside this trigger, and lets it run
 * again on exit.
 */
using UnityEngine;

public class AIAutoCarDetect : MonoBehaviour {
	public AIAutoCarController aIAutoCarController;

	void OnTriggerEnter(Collider col) {
		if(col.gameObject.tag == "AutoCar"){
			aIAutoCarController.Stop();
		}
	}

	void OnTriggerExit (Collider col) {
		if(col.gameObject.tag == "AutoCar"){
			aIAutoCarController.Run();
		}
	}
}
