using UnityEngine;

/// <summary>
/// Remembers that the remove-ads product was bought (PlayerPrefs "removeAds" = 1).
/// </summary>
public class BannerStateManager : MonoBehaviour {

	public static BannerStateManager instance;

	// Идентификатор покупки отключения рекламы
	public string idPurchase = string.Empty;

	void Awake () {

		instance = this;

	}

	void OnEnable () {

		IAP.purchaseComplete += PurchaseComplete;

	}

	void OnDisable () {

		IAP.purchaseComplete -= PurchaseComplete;

	}

	void PurchaseComplete (string idPurchase) {

		if (idPurchase.Replace (" ", string.Empty) == this.idPurchase.Replace (" ", string.Empty)) {

			// Сохраняем
			PlayerPrefs.SetInt ("removeAds", 1);

		}

	}

	public bool IsAdDisabled () {

		return PlayerPrefs.GetInt ("removeAds") == 1;

	}

}
