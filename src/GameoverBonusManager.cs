/*
 * Chooses which bonus offers appear on the game-over screen. On each gameoverMode event it first
 * puts all six offer objects back in the list container, hidden, then moves the chosen ones into
 * the show container and turns on its UIGrid. The free gift depends on a race counter kept in
 * PlayerPrefs, which goes up on each RaceManager.runRace. The remove-ads offer depends on the
 * internet state from AssetBundlesInternetChecker, on IAP being initialised and on the banner
 * state. The gift buttons call RefreshBonusesShowContainer after an offer is hidden, so that offer
 * leaves the shown grid.
 */
using UnityEngine;
using System.Collections;

public class GameoverBonusManager : MonoBehaviour
{
	public GameObject freeGift;
	public GameObject continueGame;
	public GameObject addHealth;
	public GameObject doubleCoins;
	public GameObject magnet;
	public GameObject removeAds;

	private bool freeGiftShow = false;
	private bool continueGameShow = false;
	private bool addHealthShow = false;
	private bool doubleCoinsShow = false;
	private bool magnetShow = false;
	private bool removeAdsShow = false;

	private int countBonuses = 0;
	public int maxCountBonuses = 2;

	/// <summary>
	/// Loaded from the PlayerPrefs key raceCount in Start; it is 0 when the key is absent.
	/// </summary>
	public int raceCount = 0;

	public GameObject bonusesShowContainer;
	public GameObject bonusesListContainer;

	/// <summary>
	/// Stays false until AssetBundlesInternetChecker reports a state.
	/// </summary>
	private bool isInternet = false;

	/// <summary>
	/// Set in Start, and other scripts reach the component through it, so it is null until this
	/// Start has run.
	/// </summary>
	public static GameoverBonusManager instance;

	void Start ()
	{
		instance = this;

		raceCount = PlayerPrefs.GetInt ("raceCount");
	}

	void InternetState (bool internetState)
	{
		isInternet = internetState;
	}

	void OnEnable ()
	{
		RaceManager.runRace += RaceCountManager;
		AssetBundlesInternetChecker.intReach += InternetState;
		GameOverManager.gameoverMode += ActiveManager;
	}

	void OnDisable ()
	{
		RaceManager.runRace -= RaceCountManager;
		AssetBundlesInternetChecker.intReach -= InternetState;
		GameOverManager.gameoverMode -= ActiveManager;
	}

	void RaceCountManager()		
	{
		// Saved on every race, so the count survives a restart.
		raceCount++;
		PlayerPrefs.SetInt ("raceCount", raceCount);
	}

	public void DeactiveBonus (GameObject obj)
	{
	}
		

	public void RefreshBonusesShowContainer ()
	{
		// Offers that were deactivated go back to the list container. Offers that are still active
		// stay in the show container.
		for (int i = 0; i < bonusesShowContainer.transform.childCount; i++) 
		{
			if (!bonusesShowContainer.transform.GetChild (i).gameObject.activeInHierarchy)
				bonusesShowContainer.transform.GetChild (i).gameObject.transform.parent = bonusesListContainer.transform;
		}

		bonusesShowContainer.GetComponent<UIGrid> ().enabled = true;
	}

	public void DefaultStateBonuses ()
	{
		// Each offer is reparented and hidden, so every game over starts with an empty show
		// container.
		freeGift.transform.parent = bonusesListContainer.transform;
		freeGift.SetActive (false);

		continueGame.transform.parent = bonusesListContainer.transform;
		continueGame.SetActive (false);

		addHealth.transform.parent = bonusesListContainer.transform;
		addHealth.SetActive (false);

		doubleCoins.transform.parent = bonusesListContainer.transform;
		doubleCoins.SetActive (false);

		magnet.transform.parent = bonusesListContainer.transform;
		magnet.SetActive (false);

		removeAds.transform.parent = bonusesListContainer.transform;	
		removeAds.SetActive (false);
	}

	void ActiveManager ()
	{
		DefaultStateBonuses ();

		countBonuses = 0;

		// freeGiftShow is set when the gift is shown and is not cleared anywhere in this class, so
		// the gift is offered at most once while this component exists.
		if (!freeGiftShow && ShowFreeGift ()) 
		{
			countBonuses++;
		}
		
		// The remove-ads offer needs all three conditions: a connection has been reported, IAP is
		// initialised, and ads are not already disabled.
		if (isInternet && IAP.isInitialized && !BannerStateManager.instance.IsAdDisabled ()) 
		{
			ShowRemoveAds ();
		}
	}
		


	bool ShowFreeGift ()
	{
		// Shows the gift on the first race and on every count divisible by 5. Counts 1, 5 and 10
		// show it; counts 2 to 4 do not. A count of 0 also passes the modulo test.
		if (raceCount == 1 || raceCount%5 == 0)
		{
			freeGift.transform.parent = bonusesShowContainer.transform;
			bonusesShowContainer.GetComponent<UIGrid> ().enabled = true;

			freeGift.SetActive (true);
			freeGiftShow = true;
			return true;
		}

		return false;
	}

	void ShowContinueGame ()
	{
		continueGame.transform.parent = bonusesShowContainer.transform;
		bonusesShowContainer.GetComponent<UIGrid> ().enabled = true;
		
		continueGame.SetActive (true);
		continueGameShow = true;
	}

	void ShowAddHealth ()
	{
		addHealth.transform.parent = bonusesShowContainer.transform;
		bonusesShowContainer.GetComponent<UIGrid> ().enabled = true;

		addHealth.SetActive (true);
		addHealthShow = true;
	}

	void ShowDoubleCoins ()
	{
		doubleCoins.transform.parent = bonusesShowContainer.transform;
		bonusesShowContainer.GetComponent<UIGrid> ().enabled = true;

		doubleCoins.SetActive (true);
		doubleCoinsShow = true;
	}

	void Showmagnet ()
	{
		magnet.transform.parent = bonusesShowContainer.transform;
		bonusesShowContainer.GetComponent<UIGrid> ().enabled = true;

		magnet.SetActive (true);
		magnetShow = true;
	}

	void ShowRemoveAds ()
	{
		removeAds.transform.parent = bonusesShowContainer.transform;
		bonusesShowContainer.GetComponent<UIGrid> ().enabled = true;
		
		removeAds.SetActive (true);
		removeAdsShow = true;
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
