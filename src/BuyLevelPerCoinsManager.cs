/*
 * Handles coin purchases of the level selected through SelectLevelsManager via two static actions:
 * buy spends coins and unlocks the level, and buyFail flashes the requirement lines that were not
 * met. Both handlers are attached only while the component is enabled.
 */
using UnityEngine;
using System.Collections;

public class BuyLevelPerCoinsManager : MonoBehaviour {

	// Купить анимацию за монеты
	public static System.Action buy;
	// Нельзя купить уровень
	// isProgressComplete, isCoinsComplete
	public static System.Action <bool, bool> buyFail;

	// Лейбл с монетами
	public GameObject coinsLabel;

	// Линии, сообщаюящие о том, что нельзя купить уровень
	public GameObject progressLine;
	public GameObject coinsLine;

	// Лейбл, сообщающую о том, что нельзя купить уровень
	public GameObject progressLineLabel;
	public GameObject coinsLineLabel;

	// Выбранный уровень
	private GameObject selectLevelObj;

	private Coroutine buyLevelFailAnim;

	void OnEnable() {

		SelectLevelsManager.selectLevelObj += SelectLevel;

		buy += BuyLevel;

		buyFail += BuyLevelFail;

	}

	void OnDisable() {

		SelectLevelsManager.selectLevelObj -= SelectLevel;

		buy -= BuyLevel;

		buyFail -= BuyLevelFail;

	}

	// Выбранный уровень
	void SelectLevel(GameObject animalObj) {

		selectLevelObj = animalObj;

	}

	// Покупаем выбранный уровень
	void BuyLevel() {

		// This needs a prior level selection; the price comes from its LevelInfo, and
		// PlayerCoinsManager.Buy decides success.
		int price = selectLevelObj.GetComponent <LevelInfo> ().pricePerCoins;

		// Если хватает денег
		if (PlayerCoinsManager.instance.Buy (price)) {

			// Анимация открыта
			selectLevelObj.GetComponent <LevelLockState> ().isOpen = true;
			// The open flag is saved under the level object's name plus "_open", so renaming the
			// object loses the saved unlock.
			LevelLockManager.enableUnLockMode (selectLevelObj);

			// Сохраняем
			PlayerPrefs.SetInt (selectLevelObj.name + "_open", 1);

			StartCoroutine (BuyTrue ());

			// Если денег НЕ хватает
		} else {

			StartCoroutine (BuyFalse ());

		}

	}

	/// <summary>
	/// Each unmet requirement gets its own coroutine, so when both fail the progress and coins
	/// lines flash at the same time.
	/// </summary>
	void BuyLevelFail(bool isProgressComplete, bool isCoinsComplete) {

		if(!isProgressComplete)
			StartCoroutine (BuyLevelFailAnim(progressLine, progressLineLabel));

		if(!isCoinsComplete)
			StartCoroutine (BuyLevelFailAnim(coinsLine, coinsLineLabel));

	}

	// Сообщение о том, что нельзя купить уровень
	IEnumerator BuyLevelFailAnim(GameObject lineObj, GameObject labelObj) {
	
		// The line and label grow to 1.05 over 0.1 seconds while tinted, then shrink back and
		// return to white.
		LeanTween.scale (lineObj, new Vector3(1.05f, 1.05f, 1.05f), 0.1f);
		LeanTween.scale (labelObj, new Vector3(1.05f, 1.05f, 1.05f), 0.1f);

		lineObj.GetComponent <UIWidget> ().color = new Color (255 / 255f, 0 / 255f, 0 / 255f, 1);
		labelObj.GetComponent <UILabel> ().color = new Color (255 / 255f, 80 / 255f, 64 / 255f, 1);

		yield return new WaitForSeconds (0.1f);

		LeanTween.scale (lineObj, Vector3.one, 0.1f);
		LeanTween.scale (labelObj, Vector3.one, 0.1f);

		lineObj.GetComponent <UIWidget> ().color = Color.white;
		labelObj.GetComponent <UIWidget> ().color = Color.white;

	}

	// Покупка НАВТЕРА
	IEnumerator BuyTrue() {

		// Success pulses the coins label to 1.2 scale and back, 0.2 seconds each way.
		LeanTween.scale (coinsLabel, new Vector3(1.2f, 1.2f, 1.2f), 0.2f);

		yield return new WaitForSeconds (0.2f);

		LeanTween.scale (coinsLabel, Vector3.one, 0.2f);

	}

	// Покупка ФОЛЗЕ
	IEnumerator BuyFalse() {

		// Failure runs the same pulse with the label tinted pure red until it shrinks back.
		coinsLabel.GetComponent <UILabel> ().color = new Color (255 / 255f, 0 / 255f, 0 / 255f, 1);

		LeanTween.scale (coinsLabel, new Vector3(1.2f, 1.2f, 1.2f), 0.2f);

		yield return new WaitForSeconds (0.2f);

		LeanTween.scale (coinsLabel, Vector3.one, 0.2f);

		coinsLabel.GetComponent <UILabel> ().color = Color.white;

	}

}
