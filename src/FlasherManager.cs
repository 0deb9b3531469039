/*
 * Start launches a coroutine that loops endlessly, waiting one second on each pass.
 */
using UnityEngine;
using System.Collections;

public class FlasherManager : MonoBehaviour {

	public GameObject point0,point1;
	// Use this for initialization
	void Start () {
        StartCoroutine(AnimManager());
	}

    IEnumerator AnimManager()
    {
        while(true)
        {
            yield return new WaitForSeconds(1);
        }
    }
}
