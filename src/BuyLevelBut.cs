using UnityEngine;

/// <summary>
/// The real-money buy button of a level: LevelLockManager gives it the level's product id.
/// </summary>
public class BuyLevelBut : MonoBehaviour {

	public string idPurchase = string.Empty;

	void OnClick () {

		// Покупаем уровень
		IAP.BuyProductID (idPurchase);

		// Аналитика
		AnalyticsSender.ButtonClick ("Buy Level Per Money But");

	}

}
