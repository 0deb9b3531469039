/*
 * Spawns enemies in stages driven by reported progress. ProgressLevel advances levelCop, raising
 * the enemy cap and sometimes shortening the spawn delay, and lights a star and flashes a random
 * warning. The first stage starts the spawn loop and the third spawns a boss. CreatorManager
 * spawns while allCount is below maxCount, and KillAI, reached through the static killAI delegate,
 * lowers that count.
 */
using UnityEngine;
using System.Collections;
using System;

public class AIGenerator_Winter : MonoBehaviour {

	/// <summary>
	/// Static, so any script can report a kill without holding a reference, but only instances
	/// subscribed in OnEnable respond.
	/// </summary>
	public static Action killAI;
	public GameObject attantionLabel;
	public GameObject animalPlayer;
	public GameObject[] cop0;
	public GameObject[] cop1;
	public GameObject[] stars;
	public int maxCount = 3;
	public float timeGeneration = 1f;

	/// <summary>
	/// Enemies spawned by CreateAI minus kills reported through KillAI.
	/// </summary>
	private int allCount = 0;
	/// <summary>
	/// Current stage, and the exclusive upper bound for picking an enemy pool in CreateAI.
	/// </summary>
	private int levelCop = 0;
	private bool isRunCreator = false;

	private bool isBossCreate = false;
	public GameObject bossPrefab;

	void Start () {

		allCount = 0;
		levelCop = 0;
	
	}

	/// <summary>
	/// Paired with OnDisable, so a disabled or destroyed generator stops getting kill and progress
	/// calls.
	/// </summary>
	void OnEnable() {

		killAI += KillAI;

		ProgressManager.progress += ProgressLevel;

	}

	void OnDisable() {

		killAI -= KillAI;

		ProgressManager.progress -= ProgressLevel;

	}

	void ProgressLevel(float percent) {

		// Stages run in order 0, 1, 2, 3; each branch needs the levelCop value the previous one left,
		// so one progress report advances at most one stage.
		if (percent > 2 && levelCop == 0 && !isRunCreator) {

			// isRunCreator keeps the spawn loop from being started twice.
			NextLevelCop();

			RunCreator();

			StarActive(0);

			ShowAttantion(0);


		} else if (percent > 5 && levelCop == 1) {

			NextLevelCop();

			StarActive(1);

			ShowAttantion(1);

		} else if (percent > 10 && levelCop == 2) {

			NextLevelCop();

			StarActive(2);

			ShowAttantion(2);

			// CreateBoss sets this flag, so each generator spawns at most one boss.
			if (!isBossCreate) {

				CreateBoss();

			}

		} else if (percent > 20 && levelCop == 3) {

			NextLevelCop();

		}

	}

	/// <summary>
	/// Each stage adds one to the cap and cuts the delay by a second only if the result stays above
	/// zero. With the default 1, 1 - 1 = 0 is not above zero, so the delay stays at 1.
	/// </summary>
	void NextLevelCop() {


		levelCop+=1;

		maxCount+=1;

		if ((timeGeneration - 1f) > 0) {
			timeGeneration-=1f;
		}

	}

	/// <summary>
	/// The key is built from the stage and a variant, and integer Random.Range excludes its max.
	/// Stage 0 picks variant 0–5, stage 1 picks 0–1 and stage 2 picks 0–4, so stage 1 with variant
	/// 0 gives warning_1_0.
	/// </summary>
	void ShowAttantion(int index) {

		int rand = 0;

		switch (index) {

		case 0:
			rand = UnityEngine.Random.Range (0, 6);
			break;

		case 1:
			rand = UnityEngine.Random.Range (0, 2);
			break;

		case 2:
			rand = UnityEngine.Random.Range (0, 5);
			break;

		}

		string text = Words.GetWords ("warning_" + index + "_" + rand);

		attantionLabel.GetComponent<UILabel> ().text = text;
		

		StartCoroutine (AttantionAnim ());

	}

	/// <summary>
	/// Places the boss at the player's x, 30 units back on z and at y 0.
	/// </summary>
	void CreateBoss() {

		isBossCreate = true;
		GameObject tmp = Instantiate (bossPrefab) as GameObject;

		Vector3 pos = Vector3.zero;

		pos.x = animalPlayer.transform.position.x;
		pos.z = animalPlayer.transform.position.z - 30f;

		tmp.transform.position = pos;

		CreateWeaponsManager.createWeapon ();

		BossHealth_Indicator.enableIndicator ();
	}

	/// <summary>
	/// Blinks the label five times, half a second on and half a second off, ending hidden.
	/// </summary>
	IEnumerator AttantionAnim() {

		for (int i = 0; i < 5; i++) {

			attantionLabel.SetActive (true);

			yield return new WaitForSeconds (0.5f);

			attantionLabel.SetActive (false);

			yield return new WaitForSeconds (0.5f);

		}

	}

	void KillAI() {

		allCount--;

	}
	
	void RunCreator() {

		isRunCreator = true;

		StartCoroutine (CreatorManager());

	}

	/// <summary>
	/// Needs stars[index] to have a child; that child pops to 1.5 scale and back to 1.
	/// </summary>
	void StarActive(int index) {

		GameObject star = stars [index].transform.GetChild (0).gameObject;

		StartCoroutine (StarActiveAnim (star));

	}

	IEnumerator StarActiveAnim(GameObject star) {

		star.SetActive (true);

		TweenScale.Begin (star, 0.3f, new Vector3 (1.5f, 1.5f, 1.5f));

		yield return new WaitForSeconds (0.3f);

		TweenScale.Begin (star, 0.3f, Vector3.one);

	}

	/// <summary>
	/// When allCount is below the cap, waits timeGeneration and then spawns one enemy. When the cap
	/// is reached, it checks again each frame.
	/// </summary>
	IEnumerator CreatorManager() {

		while (true) {

			if (allCount < maxCount) {

				yield return new WaitForSeconds (timeGeneration);

				CreateAI ();
			}

			yield return null;
		}

	}

	void CreateAI() {

		GameObject tmp = null;

		// Stage 1 uses only cop0 and stage 2 picks cop0 or cop1. Later stages also allow case 2,
		// which uses cop1 like the default.
		switch (UnityEngine.Random.Range(0, levelCop)) {

		case 0:
			tmp = Instantiate (cop0 [UnityEngine.Random.Range (0, cop0.Length)]) as GameObject;
			break;

		case 1:
			tmp = Instantiate (cop1 [UnityEngine.Random.Range (0, cop1.Length)]) as GameObject;
			break;

		case 2:
		default:
			tmp = Instantiate (cop1 [UnityEngine.Random.Range (0, cop1.Length)]) as GameObject;
			break;
		}

		SoundManager.Instance.Play(SoundManager.Instance.police);

		Vector3 pos = Vector3.zero;

		// Two coin flips choose one of four corners 30 units from the player on x and z.
		if (UnityEngine.Random.Range (0, 2) == 0) {

			pos.x = animalPlayer.transform.position.x - 30f;


		} else {

			pos.x = animalPlayer.transform.position.x + 30f;

		}

		if (UnityEngine.Random.Range (0, 2) == 0) {

			pos.z = animalPlayer.transform.position.z - 30f;


		} else {

			pos.z = animalPlayer.transform.position.z + 30f;

		}


		tmp.transform.position = pos;

		allCount++;

	}

		
}
