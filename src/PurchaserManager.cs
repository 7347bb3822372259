using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Sells the remove-ads product through Unity IAP and tells its listeners how a purchase ended.
/// </summary>
public class PurchaserManager : MonoBehaviour, IStoreListener {

	public static PurchaserManager Purchaser;

	public event System.Action BuySuccess = delegate() {};
	public event System.Action BuyFail = delegate() {};

	private const string _noAdsProduct = "noads";
	private IStoreController _storeController;

	void Awake ()
	{
		Purchaser = this;

		ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		builder.AddProduct(_noAdsProduct, ProductType.NonConsumable);
		UnityPurchasing.Initialize(this, builder);
	}

	//Buy button of the remove-ads popup
	public void BuyNoAds ()
	{
		_storeController.InitiatePurchase(_noAdsProduct);
	}

	public void OnInitialized (IStoreController controller, IExtensionProvider extensions)
	{
		_storeController = controller;
	}

	public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs args)
	{
		BuySuccess();
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed (Product product, PurchaseFailureReason failureReason)
	{
		BuyFail();
	}
}
