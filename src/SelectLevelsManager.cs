/*
 * Handles the centered item of the level scroll list: it reports the level by name and object
 * through static events, shows the level's title, and toggles the animal scroll views and lock
 * panel through LevelLockManager's static actions.
 */
using UnityEngine;
using System;

public class SelectLevelsManager : MonoBehaviour 
{
	/// <summary>
	/// Listeners such as LevelsAndAnimalsManager store this name and later use it in PlayerPrefs
	/// keys.
	/// </summary>
	public delegate void SelectLevel (string nameLevel);
	public static event SelectLevel selectLevel;
	
	public delegate void SelectLevelObj (GameObject levelObj);
	public static event SelectLevelObj selectLevelObj;

	/// <summary>
	/// These should reference the same five scroll views LevelLockManager uses, since both classes
	/// switch them.
	/// </summary>
	public GameObject winterScrollView;
	public GameObject jungleScrollView;
	public GameObject cityScrollView;
	public GameObject oceanScrollView;
	public GameObject desertScrollView;

	/// <summary>
	/// Starts null, so the first centering always counts as a new selection.
	/// </summary>
	private GameObject prevSelectLevel;

	public GameObject nameLevelLabel;
	public GameObject infoLabel;

	void OnEnable ()
	{
		gameObject.GetComponent<UICenterOnChild> ().onCenter += SelectLevel_;
	}

	void OnDisable ()
	{
		gameObject.GetComponent<UICenterOnChild> ().onCenter -= SelectLevel_;
	}

	/// <summary>
	/// Runs only when the centered object changes, so swiping back onto the same level triggers
	/// nothing.
	/// </summary>
	void SelectLevel_ (GameObject obj)
	{
		if (prevSelectLevel != obj) {
			prevSelectLevel = obj;
			
			// The events fire before the panel updates, so listeners already know the level when
			// lock or unlock mode runs.
			if (selectLevel != null) {
				selectLevel (obj.name);
			}
			
			if (selectLevelObj != null) {
				selectLevelObj (obj);
			}
			
			ShowNameLevel(obj);
			ActiveScrollView (obj);
		}
	}

	void ShowNameLevel (GameObject obj)
	{
		string txt = string.Empty;
		// Any name other than the five gives an empty title.
		switch (obj.name) {
		case "Level_Winter":
			txt = Words.GetWords("winter");
			break;
		case "Level_Jungle":
			txt = Words.GetWords("jungle");
			break;
		case "Level_City":
			txt = Words.GetWords("city");
			break;
		case "Level_Ocean":
			txt = Words.GetWords("ocean");
			break;
		case "Level_Desert":
			txt = Words.GetWords("desert");
			break;
		}
		// Reads progress from LevelInfo, not LevelProgress, and shows it only for open levels:
		// "Winter" with 42.47 becomes "Winter - 42.5%".
		float progress = obj.GetComponent<LevelInfo> ().progress;
		
		if (obj.GetComponent<LevelLockState> ().isOpen) {
			nameLevelLabel.GetComponent<UILabel> ().text = txt + " - " + Math.Round (progress, 1) + "%";
		} else {
			nameLevelLabel.GetComponent<UILabel> ().text = txt;
		}
	}

	void ActiveScrollView (GameObject obj)
	{
		// Hiding all five first leaves at most the current level's view active.
		DeactiveAllScrollView ();
		
		switch (obj.name) {
		case "Level_Winter":
			// Open: scroll view, unlock mode and color sprite; locked: lock mode, the level's info
			// text and black-and-white sprite.
			if (obj.GetComponent<LevelLockState> ().isOpen) {
				winterScrollView.SetActive (true);
				LevelLockManager.enableUnLockMode (obj);
				obj.GetComponent<UISprite> ().spriteName = "winter";
			} else {
				// Lock mode switches the info label on, and the text is set right after.
				LevelLockManager.enableLockMode (obj);
				infoLabel.GetComponent<UILabel> ().text = Words.GetWords("winter_info");
				obj.GetComponent<UISprite> ().spriteName = "winter bw";
			}
			break;
		case "Level_Jungle":
			if (obj.GetComponent<LevelLockState> ().isOpen) {
				jungleScrollView.SetActive (true);
				LevelLockManager.enableUnLockMode (obj);
				obj.GetComponent<UISprite> ().spriteName = "jungle";
			} else {
				LevelLockManager.enableLockMode (obj);
				infoLabel.GetComponent<UILabel> ().text = Words.GetWords("jungle_info");
				obj.GetComponent<UISprite> ().spriteName = "jungle bw";
			}
			break;
		case "Level_City":
			if (obj.GetComponent<LevelLockState> ().isOpen) {
				cityScrollView.SetActive (true);
				LevelLockManager.enableUnLockMode (obj);
				obj.GetComponent<UISprite> ().spriteName = "city";
			} else {
				LevelLockManager.enableLockMode (obj);
				infoLabel.GetComponent<UILabel> ().text = Words.GetWords("city_info");
				obj.GetComponent<UISprite> ().spriteName = "city bw";
			}
			break;
		case "Level_Ocean":
			if (obj.GetComponent<LevelLockState> ().isOpen) {
				oceanScrollView.SetActive (true);
				LevelLockManager.enableUnLockMode (obj);
				obj.GetComponent<UISprite> ().spriteName = "ocean";
			} else {
				LevelLockManager.enableLockMode (obj);
				infoLabel.GetComponent<UILabel> ().text = Words.GetWords("ocean_info");
				obj.GetComponent<UISprite> ().spriteName = "ocean bw";
			}
			break;
		case "Level_Desert":
			if (obj.GetComponent<LevelLockState> ().isOpen) {
				desertScrollView.SetActive (true);
				LevelLockManager.enableUnLockMode (obj);
				obj.GetComponent<UISprite> ().spriteName = "desert";
			} else {
				LevelLockManager.enableLockMode (obj);
				infoLabel.GetComponent<UILabel> ().text = Words.GetWords("desert_info");
				obj.GetComponent<UISprite> ().spriteName = "desert bw";
			}
			break;
		}
	}

	/// <summary>
	/// Every scroll view reference must be set, or the next SetActive throws.
	/// </summary>
	void DeactiveAllScrollView ()
	{
		winterScrollView.SetActive (false);
		jungleScrollView.SetActive (false);
		cityScrollView.SetActive (false);
		oceanScrollView.SetActive (false);
		desertScrollView.SetActive (false);
	}
}
