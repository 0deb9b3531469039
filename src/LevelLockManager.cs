/*
 * Drives one shared lock panel for five levels, each known by its GameObject name (Level_Winter,
 * Level_Jungle, Level_City, Level_Ocean, Level_Desert). LevelLockState and SelectLevelsManager
 * call the static enableLockMode and enableUnLockMode actions with a level object, and while this
 * component is enabled those calls reach EnableLockMode or EnableUnLockMode. Lock mode fills two
 * bars, score progress and coins against the level's price, sets the two completion flags, lays
 * out the buy buttons from the level's LevelLockState flags and shows a black-and-white level
 * sprite. Unlock mode shows the level's animal scroll view and hides the lock widgets.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

public class LevelLockManager : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake, so if several managers exist the last one to wake is kept.
	/// </summary>
	public static LevelLockManager instance;
	
	/// <summary>
	/// These are null while no manager is enabled, and callers invoke them without a null check, so
	/// invoking one then throws a NullReferenceException.
	/// </summary>
	public static Action <GameObject> enableLockMode;
	public static Action <GameObject> enableUnLockMode;

	public GameObject iconLock;
	public GameObject parameters;
	public GameObject textAnimalLabels;
	public GameObject infoLabel;
	
	public GameObject selectLevelAndAnimalBut;
	public GameObject buyLevelPerCoinsBut;
	public GameObject buyLevelPerMoneyBut;
	public GameObject buyAnimalPerCoinsBut;
	public GameObject buyAnimalPerMoneyBut;
	public GameObject lockContainer;

	public GameObject progressLine_progress;
	public GameObject progressLine_coins;
	public GameObject progressLabel_progress;
	public GameObject progressLabel_coins;
	public GameObject levelIcon;
	public GameObject nameLevelLabel;

	public GameObject winterScrollView;
	public GameObject jungleScrollView;
	public GameObject cityScrollView;
	public GameObject oceanScrollView;
	public GameObject desertScrollView;

	/// <summary>
	/// Captured once in Awake from the editor layout: the side positions are used when both buy
	/// buttons show, the center positions when only one does.
	/// </summary>
	private Vector3 buyLevelPerCoinsBut_centerPos;
	private Vector3 buyLevelPerCoinsBut_sidePos;
	private Vector3 buyLevelPerMoneyBut_centerPos;
	private Vector3 buyLevelPerMoneyBut_sidePos;

	/// <summary>
	/// Written by CalcProgressToUnlock and CalcCoinsToUnlock and read by ButtonStateManager, so
	/// both Calc methods must run before the button state is chosen.
	/// </summary>
	public bool isProgressComplete = false;
	public bool isCoinsComplete = false;

	void Awake ()
	{
		instance = this;
		
		// The center position keeps only y, so a side position of (-150, -200, 5) gives a center
		// of (0, -200, 0).
		Vector3 pos = buyLevelPerCoinsBut.transform.localPosition;
		buyLevelPerCoinsBut_centerPos = new Vector3 (0, pos.y, 0);
		buyLevelPerCoinsBut_sidePos = pos;

		pos = buyLevelPerMoneyBut.transform.localPosition;
		buyLevelPerMoneyBut_centerPos = new Vector3 (0, pos.y, 0);
		buyLevelPerMoneyBut_sidePos = pos;
	}

	/// <summary>
	/// Subscribing here and removing in OnDisable means a disabled manager ignores the static
	/// actions.
	/// </summary>
	void OnEnable ()
	{
		enableLockMode += EnableLockMode;
		enableUnLockMode += EnableUnLockMode;
	}

	void OnDisable ()
	{
		enableLockMode -= EnableLockMode;
		enableUnLockMode -= EnableUnLockMode;
	}

	void EnableLockMode (GameObject levelObj)
	{
		// Both flags are refreshed first so ButtonStateManager below sees this level's values, not
		// the previously shown level's.
		CalcProgressToUnlock (levelObj);
		CalcCoinsToUnlock (levelObj);

		// buyPerCoins only: the coin button is centered and alone, and its sprite turns green only
		// if progress and coins are both enough.
		if (levelObj.GetComponent<LevelLockState> ().buyPerCoins && !levelObj.GetComponent<LevelLockState> ().buyPerMoney) {
			buyLevelPerCoinsBut.transform.localPosition = buyLevelPerCoinsBut_centerPos;
			buyLevelPerCoinsBut.SetActive (true);
			buyLevelPerMoneyBut.SetActive (false);
			ButtonStateManager ();
		} else if (!levelObj.GetComponent<LevelLockState> ().buyPerCoins && levelObj.GetComponent<LevelLockState> ().buyPerMoney) {
			// buyPerMoney only: the money button is centered; the coin button's sprite is not
			// updated because it is hidden.
			buyLevelPerMoneyBut.transform.localPosition = buyLevelPerMoneyBut_centerPos;
			buyLevelPerCoinsBut.SetActive (false);
			buyLevelPerMoneyBut.SetActive (true);
		} else {
			// Both flags true or both false: both buttons show at their side positions.
			buyLevelPerCoinsBut.transform.localPosition = buyLevelPerCoinsBut_sidePos;
			buyLevelPerMoneyBut.transform.localPosition = buyLevelPerMoneyBut_sidePos;
			
			buyLevelPerCoinsBut.SetActive (true);
			buyLevelPerMoneyBut.SetActive (true);
			ButtonStateManager ();
		}
			
			// Whenever the level has a money price, the money button is switched on again, even
			// where a branch above hid it, and it receives the level's purchase id.
			if (levelObj.GetComponent<LevelInfo> ().pricePerMoney != string.Empty) {
				buyLevelPerMoneyBut.SetActive (true);
				buyLevelPerMoneyBut.transform.FindChild ("PriceLabel").GetComponent<UILabel> ().text = string.Empty + levelObj.GetComponent<LevelInfo> ().pricePerMoney;
				buyLevelPerMoneyBut.GetComponent<BuyLevelBut> ().idPurchase = levelObj.GetComponent<LevelLockState> ().idPurchase;
			} else {
				buyLevelPerMoneyBut.transform.FindChild ("PriceLabel").GetComponent<UILabel> ().text = "-";
			}
			
		// Locked levels use the "<name> bw" sprite; open ones use the plain name.
		switch (levelObj.name) {
		case "Level_Winter":
			if (levelObj.GetComponent<LevelLockState> ().isOpen) {
				levelObj.GetComponent<UISprite> ().spriteName = "winter";
			} else {
				levelObj.GetComponent<UISprite> ().spriteName = "winter bw";
			}
			break;
		case "Level_Jungle":
			if (levelObj.GetComponent<LevelLockState> ().isOpen) {
				levelObj.GetComponent<UISprite> ().spriteName = "jungle";
				jungleScrollView.SetActive (true);
			} else {
				levelObj.GetComponent<UISprite> ().spriteName = "jungle bw";
			}
			break;
		case "Level_City":
			if (levelObj.GetComponent<LevelLockState> ().isOpen) {
				levelObj.GetComponent<UISprite> ().spriteName = "city";
			} else {
				levelObj.GetComponent<UISprite> ().spriteName = "city bw";
			}
			break;
		case "Level_Ocean":
			if (levelObj.GetComponent<LevelLockState> ().isOpen) {
				levelObj.GetComponent<UISprite> ().spriteName = "ocean";
			} else {
				levelObj.GetComponent<UISprite> ().spriteName = "ocean bw";
			}
			break;
		case "Level_Desert":
			if (levelObj.GetComponent<LevelLockState> ().isOpen) {
				levelObj.GetComponent<UISprite> ().spriteName = "desert";
			} else {
				levelObj.GetComponent<UISprite> ().spriteName = "desert bw";
			}
			break;
		}

		// Lock mode shows the lock icon, info label and lock container and hides the parameters,
		// animal labels, animal buy buttons and the select button.
		iconLock.SetActive (true);
		parameters.SetActive (false);
		textAnimalLabels.SetActive (false);
		infoLabel.SetActive (true);
		lockContainer.SetActive (true);
		
		buyAnimalPerCoinsBut.SetActive (false);
		buyAnimalPerMoneyBut.SetActive (false);
		
		selectLevelAndAnimalBut.SetActive (false);
	}

	void CalcProgressToUnlock (GameObject levelObj)
	{
		// The ratio fills the bar: progress 10 with progressToOpen 25 gives 0.4 and the label "10%
		// / 25%". A progressToOpen of 0 makes float division give Infinity, or NaN when progress
		// is also 0.
		float Progress = levelObj.GetComponent<LevelProgress> ().progress;
		float prVal = levelObj.GetComponent<LevelProgress> ().progressToOpen;
		float sum = Progress / prVal;
		
		if (sum >= 1) {
			isProgressComplete = true;
		} else {
			isProgressComplete = false;
		}

		nameLevelLabel.GetComponent<UILabel>().text = GetNameLevel(levelObj);
		levelIcon.GetComponent<UITexture>().mainTexture = levelObj.GetComponent<LevelProgress>().levelIconMini;
		// Math.Round to one decimal, so 12.34 shows as 12.3.
		progressLabel_progress.GetComponent<UILabel> ().text = Math.Round (Progress, 1) + "% / " + Math.Round (prVal, 1) + "%";
		progressLine_progress.GetComponent<UITexture> ().fillAmount = sum;
	}

	/// <summary>
	/// Reads the name of the object that LevelProgress.levelObj points to, not the passed object,
	/// so that reference must be set; any name other than the five gives an empty string.
	/// </summary>
	string GetNameLevel (GameObject levelObj)
	{
		string str = string.Empty;
		switch (levelObj.GetComponent<LevelProgress>().levelObj.name) {
		case "Level_Winter":
			str = Words.GetWords ("winter");
			break;
		case "Level_Jungle":
			str = Words.GetWords ("jungle");
			break;
		case "Level_City":
			str = Words.GetWords ("city");
			break;
		case "Level_Ocean":
			str = Words.GetWords ("ocean");
			break;
		case "Level_Desert":
			str = Words.GetWords ("desert");
			break;
		}
		return str;
	}

	void CalcCoinsToUnlock (GameObject levelObj)
	{
		// The cast to float avoids integer division: 150 coins against a price of 300 gives 0.5
		// and "150 / 300", where int division would give 0. A price of 0 gives Infinity or NaN.
		int coins1 = PlayerCoinsManager.instance.GetCountCoins ();
		
		int coins2 = levelObj.GetComponent<LevelInfo> ().pricePerCoins;
		float sum = (float)coins1 / coins2;
		
		if (sum >= 1) {
			isCoinsComplete = true;
		} else {
			isCoinsComplete = false;
		}

		progressLabel_coins.GetComponent<UILabel> ().text = coins1 + " / " + coins2;
		progressLine_coins.GetComponent<UITexture> ().fillAmount = sum;
	}

	/// <summary>
	/// The coin button turns green only when both the progress ratio and the coin ratio reach 1;
	/// otherwise it is grey.
	/// </summary>
	void ButtonStateManager ()
	{
		if (isProgressComplete && isCoinsComplete) {
			ButtonBuyUnlock ();
		} else {
			ButtonBuyLock ();
		}
	}
	
	void ButtonBuyLock ()
	{
		buyLevelPerCoinsBut.GetComponent<UISprite> ().spriteName = "GreyButton@3x";
	}
	
	void ButtonBuyUnlock ()
	{
		buyLevelPerCoinsBut.GetComponent<UISprite> ().spriteName = "btnGreen@3x";
	}

	/// <summary>
	/// Only an open level gets its color sprite and its scroll view, which is activated and
	/// refreshed through AnimalLockManager. The widget toggles below apply to every level.
	/// </summary>
	void EnableUnLockMode (GameObject levelObj)
	{
		switch (levelObj.name) {
		case "Level_Winter":
			if (levelObj.GetComponent<LevelLockState> ().isOpen) {
				levelObj.GetComponent<UISprite> ().spriteName = "winter";
				winterScrollView.SetActive (true);
				winterScrollView.GetComponent<AnimalLockManager>().Refresh();
			}
			break;
		case "Level_Jungle":
			if (levelObj.GetComponent<LevelLockState> ().isOpen) {
				levelObj.GetComponent<UISprite> ().spriteName = "jungle";
				jungleScrollView.SetActive (true);
				jungleScrollView.GetComponent<AnimalLockManager>().Refresh();
			}
			break;
		case "Level_City":
			if (levelObj.GetComponent<LevelLockState> ().isOpen) {
				levelObj.GetComponent<UISprite> ().spriteName = "city";
				cityScrollView.SetActive (true);
				cityScrollView.GetComponent<AnimalLockManager>().Refresh();
			}
			break;
		case "Level_Ocean":
			if (levelObj.GetComponent<LevelLockState> ().isOpen) {
				levelObj.GetComponent<UISprite> ().spriteName = "ocean";
				oceanScrollView.SetActive (true);
				oceanScrollView.GetComponent<AnimalLockManager>().Refresh();
			}
			break;
		case "Level_Desert":
			if (levelObj.GetComponent<LevelLockState> ().isOpen) {
				levelObj.GetComponent<UISprite> ().spriteName = "desert";
				desertScrollView.SetActive (true);
				desertScrollView.GetComponent<AnimalLockManager>().Refresh();
			}
			break;
		}
		
		// These toggles reverse the ones in lock mode, and both level buy buttons are hidden.
		iconLock.SetActive (false);
		parameters.SetActive (true);
		textAnimalLabels.SetActive (true);
		infoLabel.SetActive (false);
		buyLevelPerCoinsBut.SetActive (false);
		buyLevelPerMoneyBut.SetActive (false);
		
		lockContainer.SetActive (false);
	}
}
