/*
 * Kill swaps the car for blast and fire effects, tells AIGenerator through killAI, removes
 * aIControllManager and stops the fire particles three seconds later.
 */
using UnityEngine;
using System.Collections;

public class AICarKillManager : MonoBehaviour {

    public GameObject fire;
    public GameObject blast;
    public GameObject car;
    public AIControllManager aIControllManager;

    public void Kill()
    {
        car.SetActive(false);
        // If blast sits under car, detaching it keeps it visible once car is inactive.
        blast.transform.parent = null;
        blast.SetActive(true);
        fire.SetActive(true);

        AIGenerator.killAI();
        if (aIControllManager != null)
            Destroy(aIControllManager);
        StartCoroutine(FireManager());
    }

    IEnumerator FireManager()
    {
        yield return new WaitForSeconds(3);
        fire.GetComponent<ParticleSystem>().Stop();
    }
}
