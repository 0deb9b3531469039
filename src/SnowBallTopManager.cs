/*
 * Run tweens the snowball down to local y 0 while shrinking the target to half size. It then hides
 * the target, shows the effect and blast, shrinks the snowball away and grows the snowdrift.
 */
using UnityEngine;
using System.Collections;

public class SnowBallTopManager : MonoBehaviour {

	public GameObject target;
	public GameObject snowball;
	public GameObject effect;

	public GameObject snowdrift;
	public GameObject blast;

	void Start () {
		// Resets the local rotation once at start.
		transform.localEulerAngles = Vector3.zero;

	}

	public void Run(){
		
		// The float overload returns a value from 0.2 to 1. The same time drives both tweens and
		// the coroutine delay, so the follow-up effects start when the tweens finish.
		float time = Random.Range(0.2f, 1);

		LeanTween.moveLocalY( snowball, 0, time);
		LeanTween.scale( target, new Vector3(0.5f, 0.5f, 0.5f), time);

		StartCoroutine( EffectRun(time) );

	}

	IEnumerator EffectRun( float time ){

		yield return new WaitForSeconds(time);

		target.SetActive(false);

		effect.SetActive(true);

		LeanTween.scale(snowball, Vector3.zero, 0.2f);

		// The snowdrift grows to an absolute scale of 200 on each axis in 0.2 seconds.
		LeanTween.scale(snowdrift, new Vector3(200f, 200f, 200f), 0.2f);
		blast.SetActive(true);

	}

	IEnumerator TargetRotation(){
		while(true){

			target.transform.Rotate( new Vector3(0, 0, 100), Time.deltaTime * 100f );

			yield return null;
		}
	}

}
