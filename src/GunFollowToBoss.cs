/*
 * Turns this object toward the object tagged Boss. While enabled, it searches for that tag twice a
 * second, then follows the boss every frame. A bossKill event from any of the six health managers
 * stops both coroutines and clears the reference. Disabling does the same and also unsubscribes.
 */
using UnityEngine;
using System.Collections;

public class GunFollowToBoss : MonoBehaviour {

	GameObject boss = null;
	Coroutine findBoss;
	Coroutine follow;

	void OnEnable () {
		EnableFollow();

		KrolHealthManager.bossKill += DisableFollow;
		BomzhHealthManager.bossKill += DisableFollow;
		SharkHealthManager.bossKill += DisableFollow;
		ScorpionHealthManager.bossKill += DisableFollow;
		BlackWidowHealthManager.bossKill += DisableFollow;
		BossHealthManager.bossKill += DisableFollow;
	}

	void OnDisable () {
		DisableFollow();

		KrolHealthManager.bossKill -= DisableFollow;
		BomzhHealthManager.bossKill -= DisableFollow;
		SharkHealthManager.bossKill -= DisableFollow;
		ScorpionHealthManager.bossKill -= DisableFollow;
		BlackWidowHealthManager.bossKill -= DisableFollow;
		BossHealthManager.bossKill -= DisableFollow;

	}

	void EnableFollow(){
		findBoss = StartCoroutine(FindBoss());
	}

	void DisableFollow(){
		
		// After a kill, following restarts only when the component is disabled and enabled again.
		if(findBoss != null)StopCoroutine(findBoss);
		if(follow != null)StopCoroutine(follow);

		boss = null;

	}

	IEnumerator FindBoss(){
		
		while(boss == null){
			boss = GameObject.FindWithTag("Boss");
			// The wait also runs after a successful find, so following starts half a second after
			// the boss appears.
			yield return new WaitForSeconds(0.5f);	
		}

		follow = StartCoroutine(Follow());

	}

	IEnumerator Follow(){
		while(true){

			gameObject.transform.LookAt(boss.transform.position);

			yield return null;
		}
	}

}
