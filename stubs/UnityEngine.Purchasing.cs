// Stand-in for Unity IAP (UnityEngine.Purchasing), not Unity's code: a billing service that is not
// rebuilt here. Each call prints one line. The store answers unpaid: every purchase is declined,
// unless a test's own call has set UnityPurchasing.approved, which nothing else can reach.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo ("Tests")]

namespace UnityEngine.Purchasing {

	public enum ProductType { NonConsumable }

	public enum PurchaseProcessingResult { Complete }

	public enum PurchaseFailureReason { PaymentDeclined }

	public class Product {
	}

	public class PurchaseEventArgs {
	}

	public interface IExtensionProvider {
	}

	public interface IStoreController {
		void InitiatePurchase (string productId);
	}

	public interface IStoreListener {
		void OnInitialized (IStoreController controller, IExtensionProvider extensions);
		PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs e);
		void OnPurchaseFailed (Product product, PurchaseFailureReason failureReason);
	}

	public class StandardPurchasingModule {
		public static StandardPurchasingModule Instance () {
			return new StandardPurchasingModule ();
		}
	}

	public class ConfigurationBuilder {
		internal Dictionary<string, ProductType> products = new Dictionary<string, ProductType> ();

		public static ConfigurationBuilder Instance (StandardPurchasingModule module) {
			return new ConfigurationBuilder ();
		}

		public ConfigurationBuilder AddProduct (string id, ProductType type) {
			products[id] = type;
			return this;
		}
	}

	public static class UnityPurchasing {
		internal static bool approved;

		public static void Initialize (IStoreListener listener, ConfigurationBuilder builder) {
			Debug.Log ("[UnityPurchasing] Initialize " + string.Join (" ", builder.products));
			listener.OnInitialized (new Store { listener = listener }, null);
		}
	}

	class Store : IStoreController {
		internal IStoreListener listener;

		public void InitiatePurchase (string productId) {
			if (UnityPurchasing.approved) {
				Debug.Log ("[UnityPurchasing] InitiatePurchase " + productId + " approved");
				listener.ProcessPurchase (new PurchaseEventArgs ());
			} else {
				Debug.Log ("[UnityPurchasing] InitiatePurchase " + productId + " " + PurchaseFailureReason.PaymentDeclined);
				listener.OnPurchaseFailed (new Product (), PurchaseFailureReason.PaymentDeclined);
			}
		}
	}
}
