/*
 * Kill stops both tornado particle systems, invokes AIGenerator.killAI, and destroys the chase
 * component so its movement coroutines end.
 */
using UnityEngine;

public class AITornadoKillManager : MonoBehaviour {
	public GameObject tornadoParticleSystem0;
	public GameObject tornadoParticleSystem1;
	public AIControllManager aIControllManager;

	public void Kill () {
		tornadoParticleSystem0.GetComponent<ParticleSystem>().Stop();
		tornadoParticleSystem1.GetComponent<ParticleSystem>().Stop();

		AIGenerator.killAI.Invoke();

		if(aIControllManager != null){
			DestroyObject(aIControllManager);
		}
	}
}
