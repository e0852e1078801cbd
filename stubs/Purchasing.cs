/*
 * Stand-in for Unity IAP (UnityEngine.Purchasing): the store is not rebuilt. Initialize answers
 * OnInitialized with one available product for each product added, each with a price of its own;
 * every purchase is answered unpaid (OnPurchaseFailed, payment declined).
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable }

	public enum InitializationFailureReason { PurchasingUnavailable }

	public enum PurchaseFailureReason { PaymentDeclined }

	public enum PurchaseProcessingResult { Complete, Pending }

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
		void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IStoreExtension { }

	public interface IAppleExtensions : IStoreExtension
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}

	public static class GooglePlay
	{
		public const string Name = "GooglePlay";
	}

	/// <summary>Store-specific ids: each entry is an id and the store it is for.</summary>
	public class IDs : Dictionary<string, string> { }

	public class ProductDefinition
	{
		public string id, storeSpecificId;
	}

	public class ProductMetadata
	{
		public string localizedPriceString;
	}

	public class Product
	{
		public ProductDefinition definition;
		public ProductMetadata metadata;
		public bool availableToPurchase;

		public Product(string id, string storeSpecificId, string price)
		{
			definition = new ProductDefinition { id = id, storeSpecificId = storeSpecificId };
			metadata = new ProductMetadata { localizedPriceString = price };
			availableToPurchase = true;
		}
	}

	public class ProductCollection
	{
		public Product[] all;

		public Product WithID(string id) => all.FirstOrDefault(p => p.definition.id == id);

		public Product WithStoreSpecificID(string id) => all.FirstOrDefault(p => p.definition.storeSpecificId == id);
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct;

		public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
	}

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
	}

	public class ConfigurationBuilder
	{
		internal readonly List<Product> products = new List<Product>();

		public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();

		/// <summary>The n-th product added is priced n * 5 - 0.01 TL.</summary>
		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
		{
			var storeId = storeIDs.FirstOrDefault(s => s.Value == GooglePlay.Name).Key ?? id;
			// E.g. the first product added is priced 4.99 TL, the third 14.99 TL; Unity IAP takes
			// prices from the store instead.
			var price = string.Format(CultureInfo.InvariantCulture, "{0:0.00} TL", (products.Count + 1) * 5 - 0.01);
			products.Add(new Product(id, storeId, price));
			return this;
		}
	}

	public static class UnityPurchasing
	{
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			var store = new Store(listener, builder.products.ToArray());
			// Unity IAP initializes asynchronously and can answer OnInitializeFailed; this stub
			// calls OnInitialized at once, inside Initialize, and never reports a failure.
			listener.OnInitialized(store, store);
		}

		class Store : IStoreController, IExtensionProvider
		{
			readonly IStoreListener listener;

			public Store(IStoreListener listener, Product[] products)
			{
				this.listener = listener;
				this.products = new ProductCollection { all = products };
			}

			public ProductCollection products { get; }

			/// <summary>
			/// In Unity IAP a purchase goes to the store and can end in ProcessPurchase; here it
			/// fails at once with PaymentDeclined, so ProcessPurchase is never called.
			/// </summary>
			public void InitiatePurchase(Product product) => listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);

			/// <summary>No store-specific extension is on this platform.</summary>
			public T GetExtension<T>() where T : IStoreExtension => default;
		}
	}
}
