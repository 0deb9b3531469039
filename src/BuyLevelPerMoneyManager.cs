/*
 * Unlocks levelObj when IAP reports a purchase whose id matches idPurchase, ignoring spaces, and
 * saves the level-name "_open" flag. LevelLockManager is notified only for fresh purchases, not
 * for restores.
 */
using UnityEngine;

public class BuyLevelPerMoneyManager : MonoBehaviour {

	public GameObject levelObj;

	public string idPurchase = string.Empty;

	void OnEnable() {

		IAP.purchaseComplete += PurchaseComplete;

	}

	void OnDisable() {

		IAP.purchaseComplete -= PurchaseComplete;

	}

	// Игра куплена
	void PurchaseComplete(string idPurchase) {

		if (this.idPurchase.Replace (" ", string.Empty) == idPurchase.Replace (" ", string.Empty)) {

			// Анимация открыта
			levelObj.GetComponent<LevelLockState> ().isOpen = true;

			if(!IAP.isRestorePurchases)
				LevelLockManager.enableUnLockMode (levelObj);

			// Сохраняем
			PlayerPrefs.SetInt (levelObj.name + "_open", 1);

		}

	}

}
