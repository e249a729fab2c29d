using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

/// <summary>
/// In App Purchases for unity.
/// </summary>
public class IAP : MonoBehaviour, IStoreListener
{

	// Unity IAP objects 
	private static IStoreController m_StoreController;
	private static IExtensionProvider m_StoreExtensionProvider;

    // General product identifiers for the consumable, non-consumable, and subscription products.
    // Use these handles in the code to reference which product to purchase.
    public static string kProductIDConsumable = "consumable";
	public static string kProductIDNonConsumable = "nonconsumable";
	public static string kProductIDSubscription = "subscription";

	/// <summary>
	/// Set the non-consumable project ID.
	/// </summary>
	void Start()
	{
		kProductIDNonConsumable = Configuration.noAddIAP;

		if( m_StoreController == null )
		{
			InitializePurchasing();
		}
	}

	/// <summary>
	/// Initialize and buy standard platform stuff.
	/// </summary>
	public void InitializePurchasing()
	{
		if( IsInitialized() )
		{
			return;
		}

		var builder = ConfigurationBuilder.Instance( StandardPurchasingModule.Instance() );
		builder.AddProduct( kProductIDNonConsumable, ProductType.NonConsumable );
		UnityPurchasing.Initialize( this, builder );
	}


	/// <summary>
	/// Is the item initialized.
	/// </summary>
	/// <returns></returns>
	private bool IsInitialized()
	{

		return m_StoreController != null && m_StoreExtensionProvider != null;

    }

	public void BuyConsumable()
	{
		BuyProductID( kProductIDConsumable );
	}

	public void BuyNonConsumable()
	{
		BuyProductID( kProductIDNonConsumable );
	}
	
	public void BuySubscription()
	{
		BuyProductID( kProductIDSubscription );
	}


    void BuyProductID(string productId)
    {
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);

			if (product != null)
			{
				Debug.Log("Product is not null");
				Debug.Log("availability: " + product.availableToPurchase);
			}
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

	public void RestorePurchases()
	{
		if( !IsInitialized() )
		{
			Debug.Log( "RestorePurchases FAIL. Not initialized." );
			return;
		}

		if( Application.platform == RuntimePlatform.IPhonePlayer ||Application.platform == RuntimePlatform.OSXPlayer )
		{
			Debug.Log( "RestorePurchases started ..." );

			var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
			apple.RestoreTransactions(( result) =>
{
	Debug.Log( "RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore." );
} );
		}
		else
		{
			Debug.Log( "RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform );
		}
	}

	/// <summary>
	/// Actions if initialized.
	/// </summary>
	/// <param name="controller"></param>
	/// <param name="extensions"></param>
	public void OnInitialized( IStoreController controller, IExtensionProvider extensions ) 
	{
		Debug.Log( "OnInitialized: PASS" );

		m_StoreController = controller;
		m_StoreExtensionProvider = extensions;

		CheckIfItemIsAlreadyPurchased();
	}


	/// <summary>
	/// Writes out the failure reason.
	/// </summary>
	/// <param name="error"></param>
	public void OnInitializeFailed( InitializationFailureReason error )
	{
		Debug.Log( "OnInitializeFailed InitializationFailureReason:" + error );
	}


	/// <summary>
	/// Actions if the purchase is fullfillable.
	/// </summary>
	/// <param name="args"></param>
	/// <returns></returns>
	public PurchaseProcessingResult ProcessPurchase( PurchaseEventArgs args )
	{
		if( String.Equals( args.purchasedProduct.definition.id, kProductIDConsumable, StringComparison.Ordinal ) )
		{
			Debug.Log( string.Format( "ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id ) );
		}
		else if( String.Equals( args.purchasedProduct.definition.id, kProductIDNonConsumable, StringComparison.Ordinal ) )
		{	
			PurchaseRemoveAds();
			Debug.Log( string.Format( "ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id ) );
		}
		else if( String.Equals( args.purchasedProduct.definition.id, kProductIDSubscription, StringComparison.Ordinal ) )
		{
			Debug.Log( string.Format( "ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id ) );
		}
		else 
		{
			Debug.Log( string.Format( "ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id ) );
		}

		return PurchaseProcessingResult.Complete;
	}
	
	/// <summary>
	/// Dump the error message to the log.
	/// </summary>
	/// <param name="product"></param>
	/// <param name="failureReason"></param>
	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
	}

	/// <summary>
	/// Checks if the item is already purchased.
	/// </summary>
	public void CheckIfItemIsAlreadyPurchased()
	{
		string appleProductId = kProductIDNonConsumable;
		if( !IsInitialized() )
		{
			Debug.Log( "Checking if item is already purchased FAIL. Not initialized." );
			return;
		}

		Product product = m_StoreController.products.WithID( appleProductId );

		if( product != null && product.hasReceipt )
		{
			Debug.Log( "Item " + appleProductId + " has been purchased." );
			PurchaseRemoveAds();
		}
		else
		{
			Debug.Log( "Item " + appleProductId + " has not been purchased." );
		}
	}

	/// <summary>
	/// Sets ads to be removed.
	/// </summary>
	private void PurchaseRemoveAds()
	{
		UserManager.SetUserNoAdIAP( true );
		Debug.Log( "Removed Ads" );
	}
}
