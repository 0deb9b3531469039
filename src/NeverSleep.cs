/*
 * Keeps the device screen from dimming or sleeping once this object starts.
 */
using UnityEngine;

public class NeverSleep : MonoBehaviour {

	void Start () {
      Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
	
	
}
