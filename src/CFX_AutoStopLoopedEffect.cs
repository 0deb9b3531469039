/*
 * Counts down effectDuration seconds of scaled time after each enable, then stops the particle
 * system and its children. It also disables any CFX_Demo_Translate on the object so the effect
 * stops moving.
 */
using UnityEngine;

// Automatically stops looping particle systems after some time has passed.
[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoStopLoopedEffect : MonoBehaviour {
	private float d = 0;
	public float effectDuration = 2.5f;
	
	void  OnEnable() {
		d = effectDuration;
	}

	void  Update() {
		if(d > 0)
		{
			d -= Time.deltaTime;
			if(d <= 0)
			{
				GetComponent<ParticleSystem>().Stop(true);

				CFX_Demo_Translate translate = gameObject.GetComponent<CFX_Demo_Translate>();
				if(translate != null)
					translate.enabled = false;
			}
		}
	}
}
