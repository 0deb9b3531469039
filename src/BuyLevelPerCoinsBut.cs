/*
 * Buys the selected level only when LevelLockManager reports both the progress and coins
 * requirements met; otherwise it passes both flags so the failing lines flash.
 */
using UnityEngine;

public class BuyLevelPerCoinsBut : MonoBehaviour {

	void OnClick() {

		// Покупаем анимацию
		if (LevelLockManager.instance.isProgressComplete && LevelLockManager.instance.isCoinsComplete) {

			BuyLevelPerCoinsManager.buy ();

		} else {
		
			BuyLevelPerCoinsManager.buyFail (LevelLockManager.instance.isProgressComplete, LevelLockManager.instance.isCoinsComplete);
		
		}

		// Аналитика
		AnalyticsSender.ButtonClick("Buy Level Per Coins But");

	}

}
