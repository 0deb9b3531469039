// Stand-in for the billing store (UnityEngine.Purchasing): no real store, no money.
// - The game's IAP calls StoreStandIn.Initialize(listener, productIds); the store answers at once
//   (synchronously, inside that call) with listener.OnInitialized(controller).
// - Prices are set by the host: StoreStandIn.SetPrice(id, "$0.99"). A product without a price, or an
//   id the store does not sell, reads as string.Empty (the game then shows "-"). Prices are read live.
// - controller.InitiatePurchase(id) is answered at once (synchronously) through the listener:
//   OnPurchaseFailed(id), as unpaid, unless a test's own call PayPurchasesForTests(true) set the store to
//   pay; then OnPurchaseSucceeded(id) for an id among the initialized product ids (ids compared exactly),
//   OnPurchaseFailed(id) for any other id. Nothing else sets the pay flag.
// - StoreStandIn.Clear() drops the prices and the pay flag (tests call it; EngineHost.Reset does not).
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public static class StoreStandIn
	{
		private static readonly Dictionary<string, string> prices = new Dictionary<string, string> ();
		private static bool pay;
		private static IStoreListener listener;

		public static void SetPrice (string productId, string price)
		{
			prices [productId] = price;
		}

		public static string GetPrice (string productId)
		{
			string price;
			if (productId != null && prices.TryGetValue (productId, out price) && price != null)
				return price;
			return string.Empty;
		}

		public static void PayPurchasesForTests (bool payPurchases)
		{
			pay = payPurchases;
		}

		public static void Clear ()
		{
			prices.Clear ();
			pay = false;
		}

		/// <summary>
		/// A later call (a second IAP) replaces the earlier listener.
		/// </summary>
		public static void Initialize (IStoreListener storeListener, string[] productIds)
		{
			listener = storeListener;
			Debug.Log ("Store: initialized with " + (productIds != null ? productIds.Length : 0) + " products");
			listener.OnInitialized (new Controller (new ProductCollection (productIds)));
		}

		private class Controller : IStoreController
		{
			private readonly ProductCollection collection;

			public Controller (ProductCollection collection)
			{
				this.collection = collection;
			}

			public ProductCollection products {
				get { return collection; }
			}

			public void InitiatePurchase (string productId)
			{
				IStoreListener target = listener;

				if (pay && collection.Contains (productId)) {
					Debug.Log ("Store: purchase " + productId + " paid");
					target.OnPurchaseSucceeded (productId);
				} else {
					Debug.Log ("Store: purchase " + productId + (pay ? " failed, not sold" : " failed, unpaid"));
					target.OnPurchaseFailed (productId);
				}
			}
		}
	}
}
