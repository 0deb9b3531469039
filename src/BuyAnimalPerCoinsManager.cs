/*
 * Buys the currently selected animal with coins when the static buy action fires, remembering the
 * selection from SelectAnimalsManager. On success it marks the animal open, refreshes the lock
 * buttons and ticker text, saves the open flag and pulses the coins label; otherwise it flashes
 * the label red.
 */
using UnityEngine;
using System.Collections;

public class BuyAnimalPerCoinsManager : MonoBehaviour {

	// Купить анимацию за монеты
	public static System.Action buy;

	// Лейбл с монетами
	public GameObject coinsLabel;

	// Выбранная анимация
	private GameObject selectAnimalObj;

	void OnEnable() {

		SelectAnimalsManager.selectAnimalObj += SelectAnimal;

		buy += BuyAnimal;

	}

	void OnDisable() {

		SelectAnimalsManager.selectAnimalObj -= SelectAnimal;

		buy -= BuyAnimal;

	}

	// Выбранная анимация
	void SelectAnimal(GameObject animalObj) {

		selectAnimalObj = animalObj;

	}

	// Покупаем выбранную анимацию
	void BuyAnimal() {

		// This needs a prior selection; PlayerCoinsManager.Buy reports whether the balance covered
		// the price.
		int price = selectAnimalObj.GetComponent <AnimalInfo> ().pricePerCoins;

		// Если хватает денег
		if (PlayerCoinsManager.instance.Buy (price)) {

			// Анимация открыта
			selectAnimalObj.GetComponent <AnimalLockState> ().isOpen = true;
			// The saved "animal_<id>_open" key is the one AnimalLockState reads at start, so the
			// unlock lasts across sessions.
			AnimalLockManager.unlockAnimal (selectAnimalObj);

			// Сохраняем
			PlayerPrefs.SetInt ("animal_" + selectAnimalObj.GetComponent<Animal_ID> ().id + "_open", 1);

			// Обновляем текст анимации
			AnimalTextManager.instance.ShowAnimalNameAndInfo ();

			StartCoroutine (BuyTrue ());

		// Если денег НЕ хватает
		} else {

			StartCoroutine (BuyFalse ());

		}

	}

	// Покупка НАВТЕРА
	IEnumerator BuyTrue() {

		LeanTween.scale (coinsLabel, new Vector3(1.1f, 1.1f, 1.1f), 0.2f);

		yield return new WaitForSeconds (0.2f);

		LeanTween.scale (coinsLabel, Vector3.one, 0.2f);

	}

	// Покупка ФОЛЗЕ
	IEnumerator BuyFalse() {
	
		// The 255, 80, 64 tint is held through the 0.2 second pulse, then reset to white.
		coinsLabel.GetComponent <UILabel> ().color = new Color (255 / 255f, 80 / 255f, 64 / 255f, 1);

		LeanTween.scale (coinsLabel, new Vector3(1.1f, 1.1f, 1.1f), 0.2f);

		yield return new WaitForSeconds (0.2f);

		LeanTween.scale (coinsLabel, Vector3.one, 0.2f);

		coinsLabel.GetComponent <UILabel> ().color = Color.white;

	}

}
