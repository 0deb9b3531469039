using UnityEngine;
using System.Collections;

/// <summary>
/// Holds a level's coin price, its store price and its saved top score.
/// </summary>
public class LevelInfo : MonoBehaviour {

	// Цена за монеты
	public int pricePerCoins;
	// Цена в $
	public string pricePerMoney = string.Empty;
	// Прогресс в процентах
	public float progress;

	// Строка отвечающая за то, что парамето был получен
	private bool isGetPrice;

	void Start() {

		// The top score is saved under the object name + "topScore"; it reads as 0 when nothing
		// has been saved.
		progress = PlayerPrefs.GetFloat (gameObject.name + "topScore");

	}

	void OnEnable() {

		// Устнаавливаем цену для покупки уровня за реальные деньги
		if(!isGetPrice) StartCoroutine (GetPriceManager ());

	}

	// Метод отвечает за то, чтобы цена была установлена и присутствует на кнопки
	private IEnumerator GetPriceManager() {

		while (true) {

			// Polls once a second until IAP is initialized, then reads the localized price once
			// and stops.
			if (IAP.isInitialized) isGetPrice = true;

			if (isGetPrice) {

				string idPurchase = gameObject.gameObject.GetComponent <LevelLockState> ().idPurchase;

				if (idPurchase != string.Empty)
					pricePerMoney = IAP.m_Controller.products.WithID (idPurchase).metadata.localizedPriceString;

				break;

			}

			yield return new WaitForSeconds (1f);

		}

	}

}
