/*
 * Fills an animal's localized name and description from Words, using the object name and the name
 * plus "_inf". It polls once per second until IAP is initialized, then copies the store's
 * localized price for the AnimalLockState purchase id into pricePerMoney.
 */
using UnityEngine;
using System.Collections;

public class AnimalInfo : MonoBehaviour {

	public string nameAnimal;
	public string infoAnimal = "sdhfkjshdakfj";
	public int pricePerCoins;
	public string pricePerMoney = string.Empty;
	private bool isGetPrice;

	void Start() {

		// Устанавливаем имя и информацию для животного
		nameAnimal = Words.GetWords (gameObject.name);
		infoAnimal = Words.GetWords (gameObject.name + "_inf");

	}

	void OnEnable() {

		if (!isGetPrice) StartCoroutine (GetPriceManager ());

	}

	// Метод отвечает за то, чтобы цена была установлена и присутствует на кнопки
	private IEnumerator GetPriceManager() {

		while (true) {

			if (IAP.isInitialized) isGetPrice = true;

			if (isGetPrice) {

				string idPurchase = gameObject.gameObject.GetComponent <AnimalLockState> ().idPurchase;

				// An empty purchase id leaves pricePerMoney empty, which AnimalLockManager shows
				// as a dash.
				if (idPurchase != string.Empty)
					pricePerMoney = IAP.m_Controller.products.WithID (idPurchase).metadata.localizedPriceString;

				break;

			}

			yield return new WaitForSeconds (1f);

		}

	}

}
