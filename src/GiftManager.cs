/*
 * Runs the free-gift screen. enableMenu opens it with the gift pulsing. showGift stops the pulse,
 * then shrinks and shakes the gift for about three real seconds, hides it, pays out coins and pops
 * in a button. The reward is 25 coins, or 50 while the PlayerPrefs flag "first free gift" is still
 * 0. The same flag decides which button appears, and it is set to 1 at that point. All timing uses
 * the unscaled clock, and LeanTween runs with setIgnoreTimeScale, so the screen animates while the
 * time scale is 0.
 */
using UnityEngine;
using System.Collections;

public class GiftManager : MonoBehaviour
{
	public static System.Action enableMenu;
	public static System.Action disableMenu;

	public static System.Action showGift;

	public GameObject menuContainer;
	public GameObject giftBG;

	public GameObject[] gifts;
	public GameObject[] giftsTop;

	public GameObject particleEffect;

	public GameObject[] animals;

	public GameObject coinsPrefab;
	public GameObject createCoinsParent;

	public GameObject coinsLabel;

	Coroutine giftWaitAnim;
	Coroutine showGiftAnim;

	public GameObject playBut;
	public GameObject loadLevelsAndAnimalsBut;

	public GameObject coinsContainer;

	void OnEnable ()
	{
		enableMenu += EnableMenuContainer;
		disableMenu += DisableMenuContainer;

		showGift += ShowGift;
	}

	void OnDisable ()
	{
		enableMenu -= EnableMenuContainer;
		disableMenu -= DisableMenuContainer;

		showGift -= ShowGift;
	}

	void EnableMenuContainer ()
	{
		giftBG.SetActive (false);
		menuContainer.SetActive (true);

		// Any earlier pulse loop is stopped before a new one starts, so opening the screen again
		// does not stack tweens on the gift.
		if (giftWaitAnim != null)
			StopCoroutine (giftWaitAnim);
		giftWaitAnim = StartCoroutine (GiftWaitAnim ());
	}

	void DisableMenuContainer ()
	{
		menuContainer.SetActive (false);
	}

	IEnumerator GiftWaitAnim ()
	{
		// An endless squash and stretch: 1 s to (220, 180, 220), then 1 s back to a uniform 200.
		// Only ShowGift or a new EnableMenuContainer call stops it.
		do 
		{
			LeanTween.scale (gifts [0].gameObject, new Vector3 (220, 180, 220), 1).setEase (LeanTweenType.easeInBounce).setIgnoreTimeScale (true);

			yield return StartCoroutine (WaitForRealSeconds (1));

			LeanTween.scale (gifts [0].gameObject, new Vector3 (200, 200, 200), 1).setEase (LeanTweenType.easeOutBounce).setIgnoreTimeScale (true);

			yield return StartCoroutine (WaitForRealSeconds (1));
		} 
		while (true);
	}

	void ShowGift ()
	{
		if (giftWaitAnim != null)
			StopCoroutine (giftWaitAnim);

		// Cancels the pulse tween still on the gift, so it does not fight the shrink tween started
		// next.
		LeanTween.cancel (gifts [0].gameObject);

		showGiftAnim = StartCoroutine (ShowGiftAnim ());
	}

	IEnumerator ShowGiftAnim ()
	{
        SoundManager.Instance.Play(SoundManager.Instance.gift_coins);

		// The shrink runs for 3.5 s. The 0.4 s wait plus 50 shakes of 2 × 0.025 s come to at least
		// 2.9 s, because each wait lasts at least one frame.
		LeanTween.scale (gifts[0].gameObject, new Vector3 (100, 100, 100), 3.5f).setIgnoreTimeScale (true);
			
		yield return StartCoroutine (WaitForRealSeconds (0.4f));

		for (int i = 0; i < 50; i++)
		{
			Vector3 pos = gifts [0].transform.localPosition;

			// Only x and y are drawn, within ±10 local units; z keeps its current value.
			pos.x = Random.Range (-10f, 10f);
			pos.y = Random.Range (-10f, 10f);
			gifts [0].transform.localPosition = pos;

			yield return StartCoroutine (WaitForRealSeconds (0.025f));

			pos.x = Random.Range (-10f, 10f);
			pos.y = Random.Range (-10f, 10f);
			gifts [0].transform.localPosition = pos;

			yield return StartCoroutine (WaitForRealSeconds (0.025f));
		}

		SelectGift ();
	}

	IEnumerator WaitForRealSeconds (float delay)
	{
		float start = Time.realtimeSinceStartup;

		while (Time.realtimeSinceStartup < start + delay) 
		{
			yield return null;
		}
	}

	void SelectGift ()
	{
		gifts[0].SetActive (false);

		CreateCoins ();

		StartCoroutine (ShowPlayBut ());
	}

	void CreateAnimal (GameObject animalObj)
	{
		particleEffect.SetActive (true);
		animalObj.SetActive (true);

		StartCoroutine (AnimalRotation (animalObj));
	}

	void CreateCoins ()
	{
		// The flag is read here, a second before ShowPlayBut sets it, so the first gift pays 50.
		int countCoins = 25;

        if(PlayerPrefs.GetInt("first free gift")==0)
            countCoins = 50;

		print (countCoins);

		// The 20 flying coins are only visuals; their number does not follow the reward.
		for (int i = 0; i < 20; i++) 
		{
			GameObject coinsObj = Instantiate (coinsPrefab);
			coinsObj.GetComponent<TargerRotation> ().speed = Random.Range (100, 300);
			coinsObj.transform.parent = createCoinsParent.transform;

			coinsObj.transform.localPosition = Vector3.zero;
			Vector3 endMovePos = new Vector3 (Random.Range (-500f, 500f), Random.Range (-800f, 500f), Random.Range (500, 2000));
			LeanTween.moveLocal (coinsObj.gameObject, endMovePos, 0.3f).setEase (LeanTweenType.easeOutBack).setIgnoreTimeScale (true);
			coinsObj.transform.localScale = new Vector3 (8000, 8000, 8000);

			// After one real second, each coin is handed to PlayerCoinsManager.AddCoinOnlyMove.
			StartCoroutine (TimerCoinsMove (coinsObj));
		}

		PlayerCoinsManager.instance.AddCoin (countCoins, false);

		StartCoroutine (ShowCoins (countCoins));
	}

	IEnumerator TimerCoinsMove (GameObject coinObj)
	{
		yield return StartCoroutine (WaitForRealSeconds (1));

		PlayerCoinsManager.instance.AddCoinOnlyMove (coinObj);
	}

	IEnumerator ShowCoins (int countCoins)
	{
		coinsLabel.GetComponent<UILabel> ().text = "" + countCoins;

		yield return StartCoroutine (WaitForRealSeconds (1));

		coinsContainer.SetActive (true);

		coinsContainer.transform.localScale = Vector3.zero;
		LeanTween.scale (coinsContainer.gameObject, Vector3.one, 0.3f).setIgnoreTimeScale (true);
	}

	IEnumerator ShowPlayBut()
	{
		yield return StartCoroutine (WaitForRealSeconds (1));

		GameObject but = null;

		// For the first gift, it marks the gift as claimed, shows the levels-and-animals button
		// and activates the marker. Later gifts show the play button.
		if (PlayerPrefs.GetInt ("first free gift") == 0) 
		{
			PlayerPrefs.SetInt ("first free gift", 1);

			but = loadLevelsAndAnimalsBut;
            MarkerManager.instance.ActiveMarker();

		} 
		else 
		{
			but = playBut;
		}

		but.SetActive (true);

		but.transform.localScale = Vector3.zero;
		LeanTween.scale (but.gameObject, Vector3.one, 0.3f).setIgnoreTimeScale (true);
	}
		

	IEnumerator AnimalRotation (GameObject animalObj)
	{
		animalObj.transform.localScale = Vector3.zero;
		LeanTween.scale (animalObj.gameObject, new Vector3(300000, 300000, 300000), 0.5f).setIgnoreTimeScale (true);

		do 
		{
			// Uses unscaledDeltaTime, so the spin around z continues at 50 degrees a second while
			// the time scale is 0.
			animalObj.transform.Rotate (new Vector3 (0, 0, 100), Time.unscaledDeltaTime * 50);
			yield return StartCoroutine (WaitForRealSeconds (0));
		} 
		while (true);
	}
}
