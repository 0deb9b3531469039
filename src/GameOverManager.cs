/*
 * Runs the game-over and continue sequences. When gameOverEnable fires, it raises gameoverMode,
 * makes the player's model blink between two materials, passes 0 to TimeScaleManager.timeScale and
 * shows the menu after two real seconds. When continueLevel fires, it raises continueMode,
 * restores the materials, counts down on a label and eases the time scale back up from 0. Other
 * scripts reach it only through the static actions, which are bound while the component is
 * enabled. The shared flag isGameOver stays true from game over until a continue has finished, and
 * every wait uses the unscaled clock.
 */
using UnityEngine;
using System.Collections;

#pragma warning disable 0618
public class GameOverManager : MonoBehaviour
{
	/// <summary>
	/// The model object found by DeadAnimalAnim. DefaultAnimalMaterial also reads it, so it stays
	/// unset until a game over has started.
	/// </summary>
	private GameObject animalObj;

	public Material defaultMat;
	public Material deadAnimalMat;

	public delegate void GameoverMode();
	public static event GameoverMode gameoverMode;

	public delegate void ContinueMode();
	public static event ContinueMode continueMode;

	public static System.Action gameOverEnable;
	public static System.Action enableMenu;
	public static System.Action disableMenu;

	public GameObject menuContainer;

	public GameObject continueTimerLabel;

	private int continueTime = 3;

	public static System.Action continueLevel = null; 

	/// <summary>
	/// These handles let later calls stop a running sequence. gameOverAnim also stops the game-over
	/// sequence from being started twice.
	/// </summary>
	Coroutine continueAnim;
	Coroutine gameOverAnim;
	Coroutine deadAnimalAnim;

	public static bool isGameOver = false;

	void Start ()
	{
		isGameOver = false;
	}

	void OnEnable ()
	{
		gameOverEnable += GameOverEnable;
		continueLevel += ContinueLevel;

		enableMenu += EnableMenuContainer;
		disableMenu += DisableMenuContainer;
	}

	void OnDisable ()
	{
		gameOverEnable -= GameOverEnable;
		continueLevel -= ContinueLevel;

		enableMenu -= EnableMenuContainer;
		disableMenu -= DisableMenuContainer;
	}

	void EnableMenuContainer ()
	{
		menuContainer.SetActive (true);
	}

	void DisableMenuContainer ()
	{
		menuContainer.SetActive (false);
	}


	void GameOverEnable ()
	{
		isGameOver = true;

		// gameOverAnim is cleared only in ContinueLevel, so a second game over with no continue in
		// between does not replay the sequence.
		if (gameOverAnim == null) 
			gameOverAnim = StartCoroutine (GameOverAnim ());
	}

	IEnumerator GameOverAnim ()
	{
		MusicPitchManager.instance.SetPitch (1, 0, 2);

		if (gameoverMode != null)
			gameoverMode ();

		// The blink coroutine is started but not yielded, so it keeps running alongside the wait
		// below until DefaultAnimalMaterial stops it.
		deadAnimalAnim = StartCoroutine (DeadAnimalAnim ());


		TimeScaleManager.timeScale (0);


		yield return StartCoroutine (WaitForRealSeconds (2));

		EnableMenuContainer ();
	}

	void DefaultAnimalMaterial ()
	{
		// The blink loop is stopped first so it cannot swap the dead material back in after the
		// reset. Only the object and its direct children are reset.
		if (deadAnimalAnim != null)
			StopCoroutine (deadAnimalAnim);

		animalObj.GetComponent<MeshRenderer> ().material = defaultMat;

		for (int i = 0; i < animalObj.transform.childCount; i++)
			if (animalObj.transform.GetChild (i).gameObject.GetComponent<MeshRenderer> ())
				animalObj.transform.GetChild (i).gameObject.GetComponent<MeshRenderer> ().material = defaultMat;
	}

	IEnumerator DeadAnimalAnim ()
	{
		// The model is the first child of the object tagged AnimalPlayer. When that child has no
		// MeshRenderer, the second child is used instead.
		animalObj = GameObject.FindWithTag ("AnimalPlayer").transform.GetChild (0).gameObject;

		if (!animalObj.GetComponent<MeshRenderer> ())
			animalObj = animalObj.transform.GetChild (1).gameObject;

		float amimationSpeed = 0.25f;

		// Swaps to the dead material and back every 0.25 real seconds, giving one full blink each
		// half second. The loop never ends by itself.
		while (true) 
		{
			yield return StartCoroutine (WaitForRealSeconds (amimationSpeed));

			if (animalObj.GetComponent<MeshRenderer> ()) 
			{
				animalObj.GetComponent<MeshRenderer> ().material = deadAnimalMat;

				for (int i = 0; i < animalObj.transform.childCount; i++)
					if (animalObj.transform.GetChild (i).gameObject.GetComponent<MeshRenderer> ())
						animalObj.transform.GetChild (i).gameObject.GetComponent<MeshRenderer> ().material = deadAnimalMat;
			}

			yield return StartCoroutine (WaitForRealSeconds (amimationSpeed));

			if (animalObj.GetComponent<MeshRenderer> ()) 
			{
				animalObj.GetComponent<MeshRenderer> ().material = defaultMat;

				for (int i = 0; i < animalObj.transform.childCount; i++)
					if (animalObj.transform.GetChild (i).gameObject.GetComponent<MeshRenderer> ())
						animalObj.transform.GetChild (i).gameObject.GetComponent<MeshRenderer> ().material = defaultMat;
			}
		}
	}

	IEnumerator RotationAnim()
	{
		while (true) 
		{
			yield return StartCoroutine (WaitForRealSeconds (0.1f));
			animalObj.transform.Rotate (new Vector4 (10, 0, 0), Time.deltaTime * 100);
		}
	}

		

	void ContinueLevel ()
	{
		// Stopping the game-over sequence keeps its pending EnableMenuContainer call from
		// reopening the menu during the countdown. Clearing the handle lets a later game over
		// start again.
		if (gameOverAnim != null) 
		{
			StopCoroutine (gameOverAnim);
			gameOverAnim = null;
		}

		if (continueAnim != null) 
		{
			StopCoroutine (continueAnim);
			continueAnim = null;
		}

		continueAnim = StartCoroutine (ContinueAnim ());
	}

	IEnumerator ContinueAnim ()
	{

		if (continueMode != null)
			continueMode ();

		continueTime = 3;

		ContinueTimeshow ();
		continueTimerLabel.SetActive (true);

		MusicPitchManager.instance.SetPitch (0, 1f, 1.0f);

		DisableMenuContainer ();
		DefaultAnimalMaterial ();

		yield return StartCoroutine (WaitForRealSeconds (0.5f));

		// With continueTime reset to 3, the label shows 3, then 2 after half a second, then 1 a
		// second later. One more second passes before the loop sees 1 and exits, about 2.5 s in
		// all.
		while (continueTime != 1)
		{
			continueTime--;
			ContinueTimeshow ();
			yield return StartCoroutine (WaitForRealSeconds (1f));
		}

		continueTimerLabel.SetActive (false);

		float timeScale;
		// A throwaway owner for the tween, so it can be destroyed once the ramp ends.
		GameObject tmpObj = new GameObject ();

		timeScale = 0;
        // Tweens the local timeScale from 0 to 1 over 2 unscaled seconds, easing out. The lambda
        // writes into the captured variable that the loop below polls.
        LeanTween.value(tmpObj, timeScale, 1, 2f).setEase(LeanTweenType.easeOutCubic).setIgnoreTimeScale(true).setOnUpdate((float val) => { timeScale = val; });

		GameMenuManager.enableMenu ();

		// Each frame, the current tween value is passed to TimeScaleManager until the value equals
		// 1.
		while (timeScale != 1) 
		{
			TimeScaleManager.timeScale (timeScale);
				
			yield return null;	
		}
		Destroy (tmpObj);
			

		isGameOver = false;
	}

	void ContinueTimeshow ()
	{
		continueTimerLabel.GetComponent<UILabel> ().text = "" + continueTime;
	}

	/// <summary>
	/// Measures Time.realtimeSinceStartup, so the delay passes even while Time.timeScale is 0. For
	/// a delay of 0 or less, the loop never yields.
	/// </summary>
	IEnumerator WaitForRealSeconds (float delay)
	{
		float start = Time.realtimeSinceStartup;

		while (Time.realtimeSinceStartup < start + delay) 
		{
			yield return null;
		}
	}
}
