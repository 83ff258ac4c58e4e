// Stands in for Unity IAP (UnityEngine.Purchasing): a billing stand-in. Initialize reports the configured
// products; every purchase answers unpaid. Only a test's own call to UnityPurchasing.ProcessTestPurchase
// makes a purchase succeed.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable }
	public enum PurchaseProcessingResult { Complete }
	public enum InitializationFailureReason { NoProductsAvailable }
	public enum PurchaseFailureReason { ProductUnavailable, PaymentDeclined }

	public static class GooglePlay { public const string Name = "GooglePlay"; }
	public static class MacAppStore { public const string Name = "MacAppStore"; }

	public interface IPurchasingModule { }
	public interface IStoreConfiguration { }
	public interface IStoreExtension { }
	public interface IMicrosoftConfiguration : IStoreConfiguration { bool useMockBillingSystem { get; set; } }
	public interface IGooglePlayConfiguration : IStoreConfiguration { void SetPublicKey(string key); }
	public interface IAppleExtensions : IStoreExtension { void RestoreTransactions(Action<bool> callback); }

	public class StandardPurchasingModule : IPurchasingModule, IMicrosoftConfiguration, IGooglePlayConfiguration, IAppleExtensions
	{
		/// <summary>
		/// Setting this changes nothing here; in Unity IAP it switches the Microsoft store to its
		/// mock billing.
		/// </summary>
		public bool useMockBillingSystem { get; set; }
		internal string publicKey;
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
		public void SetPublicKey(string key) { publicKey = key; }
		// Nothing was ever paid, so there is nothing to restore.
		public void RestoreTransactions(Action<bool> callback) { Debug.Log("[IAP] restore: no transactions"); callback(true); }
	}

	// Store-specific ids per store name; the stand-in store sells by product id.
	public class IDs : IEnumerable<KeyValuePair<string, string>>
	{
		readonly Dictionary<string, string> ids = new Dictionary<string, string>();
		public void Add(string id, string store) { ids[store] = id; }
		public IEnumerator<KeyValuePair<string, string>> GetEnumerator() { return ids.GetEnumerator(); }
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public class ProductDefinition
	{
		public string id { get; }
		public ProductType type { get; }
		public ProductDefinition(string id, ProductType type) { this.id = id; this.type = type; }
	}

	public class ConfigurationBuilder
	{
		readonly StandardPurchasingModule module;
		public HashSet<ProductDefinition> products { get; } = new HashSet<ProductDefinition>();
		ConfigurationBuilder(StandardPurchasingModule module) { this.module = module; }
		public static ConfigurationBuilder Instance(IPurchasingModule module) { return new ConfigurationBuilder((StandardPurchasingModule)module); }
		public T Configure<T>() where T : IStoreConfiguration { return (T)(object)module; }
		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
		{
			// storeIDs is never read, while Unity IAP uses it to sell the product under its
			// store-specific id.
			products.RemoveWhere(p => p.id == id);
			products.Add(new ProductDefinition(id, type));
			return this;
		}
		internal StandardPurchasingModule Module { get { return module; } }
	}

	public class Product
	{
		public ProductDefinition definition { get; }
		public string transactionID { get; internal set; }
		public string receipt { get; internal set; }
		internal Product(ProductDefinition definition) { this.definition = definition; }
	}

	public class ProductCollection
	{
		readonly Dictionary<string, Product> byId = new Dictionary<string, Product>();
		internal ProductCollection(IEnumerable<ProductDefinition> defs) { foreach (var d in defs) byId[d.id] = new Product(d); }
		public Product WithID(string id) { Product p; return byId.TryGetValue(id, out p) ? p : null; }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; }
		internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public interface IStoreController
	{
		void InitiatePurchase(string productId);
	}

	public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }

	public static class UnityPurchasing
	{
		static Store store;

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			store = null;
			if (builder.products.Count == 0) { listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable); return; }
			store = new Store(listener, builder);
			// The listener hears back before Initialize returns, whereas Unity IAP answers later,
			// once the store has replied.
			listener.OnInitialized(store, store);
		}

		/// <summary>Test-only: the store reports a paid purchase of a configured product to the listener.</summary>
		public static PurchaseProcessingResult ProcessTestPurchase(string productId)
		{
			if (store == null) throw new InvalidOperationException("UnityPurchasing is not initialized");
			Product product = store.products.WithID(productId);
			if (product == null) throw new ArgumentException("unknown product: " + productId);
			product.transactionID = Guid.NewGuid().ToString("N");
			// Shaped like Unity IAP's unified receipt, but with an empty Payload where a real
			// store puts its own receipt data.
			product.receipt = "{\"Store\":\"StandIn\",\"TransactionID\":\"" + product.transactionID + "\",\"Payload\":\"\"}";
			Debug.Log("[IAP] purchase " + productId + ": paid (test), transaction " + product.transactionID);
			return store.listener.ProcessPurchase(new PurchaseEventArgs(product));
		}

		class Store : IStoreController, IExtensionProvider
		{
			internal readonly IStoreListener listener;
			readonly StandardPurchasingModule module;
			public ProductCollection products { get; }
			public Store(IStoreListener listener, ConfigurationBuilder builder)
			{
				this.listener = listener;
				module = builder.Module;
				products = new ProductCollection(builder.products);
			}
			public T GetExtension<T>() where T : IStoreExtension { return (T)(object)module; }

			// Nobody pays in the stand-in: every purchase is declined.
			public void InitiatePurchase(string productId)
			{
				Product product = products.WithID(productId);
				var reason = product == null ? PurchaseFailureReason.ProductUnavailable : PurchaseFailureReason.PaymentDeclined;
				Debug.Log("[IAP] purchase " + productId + ": " + reason);
				listener.OnPurchaseFailed(product ?? new Product(new ProductDefinition(productId, ProductType.Consumable)), reason);
			}
		}
	}
}
