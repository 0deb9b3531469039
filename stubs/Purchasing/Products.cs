// Stand-in for the billing package (UnityEngine.Purchasing): the controller, products and price data
// that the game's IAP class and its price readers use. The store itself is StoreStandIn.cs.
namespace UnityEngine.Purchasing
{
	/// <summary>
	/// What the store hands to its listener once initialized.
	/// </summary>
	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase (string productId);
	}

	/// <summary>
	/// The game's side of the store: told when the store is ready and how each purchase ended.
	/// </summary>
	public interface IStoreListener
	{
		void OnInitialized (IStoreController controller);
		void OnPurchaseSucceeded (string productId);
		void OnPurchaseFailed (string productId);
	}

	public class ProductCollection
	{
		private readonly string[] ids;

		internal ProductCollection (string[] ids)
		{
			this.ids = ids != null ? (string[])ids.Clone () : new string[0];
		}

		internal bool Contains (string id)
		{
			return System.Array.IndexOf (ids, id) >= 0;
		}

		/// <summary>
		/// Never null: an id the store does not sell gives a product without a price (empty string),
		/// so the game shows "-" for it.
		/// </summary>
		public Product WithID (string id)
		{
			return new Product (id, Contains (id));
		}
	}

	public class Product
	{
		public readonly string id;
		public readonly ProductMetadata metadata;

		internal Product (string id, bool sold)
		{
			this.id = id;
			metadata = new ProductMetadata (sold ? StoreStandIn.GetPrice (id) : string.Empty);
		}
	}

	public class ProductMetadata
	{
		private readonly string price;

		internal ProductMetadata (string price)
		{
			this.price = price;
		}

		/// <summary>
		/// The price string the host set, or string.Empty when none was set.
		/// </summary>
		public string localizedPriceString {
			get { return price; }
		}
	}
}
