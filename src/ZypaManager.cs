/*
 * Makes this object hop sideways in a loop. Start picks a random direction and speed and sets the
 * matching facing. Each 0.6-second cycle then moves x by speedMove while squashing and stretching
 * the scale around its starting value.
 */
using UnityEngine;
using System.Collections;

public class ZypaManager : MonoBehaviour {

	float speedMove = 0.2f;
	Vector3 startScale = Vector3.zero;

	// Use this for initialization
	void Start () {
		
		Vector3 tempScale = gameObject.transform.localScale;
		gameObject.transform.localScale = tempScale;
		startScale = tempScale;

		RandomSpeedMove();
		StartCoroutine(animationManager());

	}

	void RandomSpeedMove(){
		
		// The integer overload excludes the upper bound, so rand is 0 or 1 with equal odds.
		int rand = Random.Range(0, 2);

		if(rand == 0){
			// Mixed bounds select the float overload, giving -1 to -0.3. Because the move
			// subtracts speedMove, a negative value makes x increase.
			speedMove = Random.Range(-1, -0.3f);
			gameObject.transform.localEulerAngles = new Vector3(-90f, 90, 0);
		}else{
			speedMove = Random.Range(0.3f, 1);
			gameObject.transform.localEulerAngles = new Vector3(-90, -90, 0);
		}

	}

	IEnumerator animationManager(){

		while(true){

			// The 0.4-second move ends inside the 0.6-second cycle, so the object rests briefly
			// before the next hop.
			LeanTween.moveLocalX( gameObject, transform.localPosition.x - speedMove, 0.4f);

			// The scale offsets of 20 are absolute, so a start scale of 100 alternates between
			// (80, 120, 80) and (120, 80, 120).
			LeanTween.scale(gameObject, new Vector3(startScale.x - 20, startScale.y + 20, startScale.z - 20), 0.15f).setEase(LeanTweenType.easeOutCubic);
			yield return new WaitForSeconds(0.15f);

			// This is a hop up to local y 0.05 over 0.1 seconds, then back to 0 over 0.2 seconds.
			LeanTween.moveLocalY(gameObject, 0.05f, 0.1f);
			yield return new WaitForSeconds(0.1f);

			LeanTween.moveLocalY(gameObject, 0, 0.2f);
			yield return new WaitForSeconds(0.2f);

			LeanTween.scale(gameObject, new Vector3(startScale.x + 20, startScale.y - 20, startScale.z + 20), 0.15f).setEase(LeanTweenType.easeOutCubic);
			yield return new WaitForSeconds(0.15f);

		}


	}

}
