/*
 * Click handler that fires the static coin purchase action and logs analytics.
 */
using UnityEngine;

public class BuyAnimalPerCoinsBut : MonoBehaviour {

	void OnClick() {

		// Покупаем анимацию
		BuyAnimalPerCoinsManager.buy ();

		// Аналитика
		AnalyticsSender.ButtonClick("Buy Animal Per Coins But");

	}

}
