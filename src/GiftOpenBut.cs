/*
 * A game-over button that switches to the free-gift screen. While enabled, it blinks its icon
 * between two sprites every half real second.
 */
using UnityEngine;
using System.Collections;

public class GiftOpenBut : MonoBehaviour
{
	Coroutine butAnim;
	public GameObject icon;

	void OnClick ()
	{
		AnalyticsSender.ButtonClick ("Open Free Gift But");

		GameOverManager.disableMenu ();

		GiftManager.enableMenu ();
		// The button is deactivated before the refresh, so RefreshBonusesShowContainer moves it
		// back to the list container.
		gameObject.SetActive (false);

		GameoverBonusManager.instance.RefreshBonusesShowContainer ();
	}

	void OnEnable ()
	{
		// Deactivating the object stops this coroutine, so each enable starts one fresh blink
		// loop.
		butAnim = StartCoroutine (ButAnim ());
	}

	IEnumerator ButAnim ()
	{
		while (true) 
		{
			icon.GetComponent<UISprite> ().spriteName = "giftGreen@3x";
			yield return StartCoroutine (WaitForRealSeconds (0.5f));
			icon.GetComponent<UISprite> ().spriteName = "giftOrange@3x";
			yield return StartCoroutine (WaitForRealSeconds (0.5f));
		}
	}

	IEnumerator WaitForRealSeconds (float delay)
	{
		float start = Time.realtimeSinceStartup;

		while (Time.realtimeSinceStartup < start + delay) 
		{
			yield return null;
		}
	}
}
