using UnityEngine;

/// <summary>
/// The real-money buy button of an animal: AnimalLockManager gives it the animal's product id.
/// </summary>
public class BuyAnimalBut : MonoBehaviour {

	public string idPurchase = string.Empty;

	void OnClick () {

		// Покупаем анимацию
		IAP.BuyProductID (idPurchase);

		// Аналитика
		AnalyticsSender.ButtonClick ("Buy Animal Per Money But");

	}

}
