using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// The game's link to the store: initializes it with productIds, buys products and raises
/// purchaseComplete for every paid purchase. Lives in the Loading scene under DontDestroyOnLoad.
/// </summary>
public class IAP : MonoBehaviour, IStoreListener {

	public static bool isInitialized;
	public static IStoreController m_Controller;
	public static System.Action<string> purchaseComplete;
	// Восстановление покупок здесь не запускается, поэтому остается false
	public static bool isRestorePurchases;

	// Идентификаторы товаров магазина
	public string[] productIds;

	// The copy that the store answers; a second copy (Loading scene loaded again) takes over.
	private static IAP current;

	void Start () {

		current = this;

		StoreStandIn.Initialize (this, productIds);

	}

	void OnDestroy () {

		if (current == this) {

			current = null;
			isInitialized = false;
			m_Controller = null;

		}

	}

	public void OnInitialized (IStoreController controller) {

		m_Controller = controller;
		isInitialized = true;

	}

	// Покупка товара
	public static void BuyProductID (string productId) {

		if (isInitialized && m_Controller != null) {

			m_Controller.InitiatePurchase (productId);

		} else {

			Debug.Log ("IAP: not initialized, purchase " + productId + " failed");
			AnalyticsSender.InappPurchaseFailed (productId);

		}

	}

	public void OnPurchaseSucceeded (string productId) {

		AnalyticsSender.InappPurchaseCompleted (productId);

		if (purchaseComplete != null)
			purchaseComplete (productId);

	}

	public void OnPurchaseFailed (string productId) {

		AnalyticsSender.InappPurchaseFailed (productId);

	}

}
