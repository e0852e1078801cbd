using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Advertisements;
using System;
using UnityEngine.UI;
using Facebook.Unity;

public class InAppPurchaser : MonoBehaviour, IStoreListener
{
    private static IStoreController m_StoreController;	// The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider;	// The store-specific Purchasing subsystems.

    // Product identifiers for all products capable of being purchased: 
    // "convenience" general identifiers for use with Purchasing, and their store-specific identifier 
    // counterparts for use with and outside of Unity Purchasing. Define store-specific identifiers 
    // also on each platform's publisher dashboard (iTunes Connect, Google Play Developer Console, etc.)

    // General product identifiers for the Purchasing system
    private static string kProductIDConsumable1 = "com.example.games.resim4.pack1";
    private static string kProductIDConsumable2 = "com.example.games.resim4.pack2";
    private static string kProductIDConsumable3 = "com.example.games.resim4.pack3";
    private static string kProductIDConsumable4 = "com.example.games.resim4.pack4";

    private static string kProductIDNonConsumable = "com.example.games.resim4.noads";

    private static string kProductNamePack1 = "com.example.games.resim4.pack1";
    private static string kProductNamePack2 = "com.example.games.resim4.pack2";
    private static string kProductNamePack3 = "com.example.games.resim4.pack3";
    private static string kProductNamePack4 = "com.example.games.resim4.pack4";

    private static string kProductNameNoAds = "com.example.games.resim4.noads";

    public Text pack1Price;
    public Text pack2Price;
    public Text pack3Price;
    public Text pack4Price;

    void Start()
    {
        // If we haven't set up the Unity Purchasing connection
        if (m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }
    }


    public void InitializePurchasing()
    {
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }

        Debug.Log("initialize purchasing");
        // Create a builder, first passing in a suite of Unity provided stores.


        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());


        // Add a product to sell / restore by way of its identifier, associating the general identifier
        // with its store-specific identifiers.
        builder.AddProduct(kProductIDConsumable1, ProductType.Consumable, new IDs(){
                {kProductNamePack1, GooglePlay.Name}
            });

        builder.AddProduct(kProductIDConsumable2, ProductType.Consumable, new IDs(){
                {kProductNamePack2, GooglePlay.Name}
            });

        builder.AddProduct(kProductIDConsumable3, ProductType.Consumable, new IDs(){
                {kProductNamePack3, GooglePlay.Name}
            });

        builder.AddProduct(kProductIDConsumable4, ProductType.Consumable, new IDs(){
                {kProductNamePack4, GooglePlay.Name}
            });


        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }


    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }


    public void BuyConsumable(String productId)
    {
        BuyProductID(productId);
    }

    public void BuyNonConsumable(String productId)
    {
        BuyProductID(productId);
    }

    public void BuyProductID(String productId)
    {
        Debug.Log("productId " + productId);
        // If Purchasing has been initialized ...
        try
        {
            if (IsInitialized())
            {
                // ... look up the Product reference with the general product identifier and the Purchasing 
                // system's products collection.
                Product product = m_StoreController.products.WithID(productId);

                // If the look up found a product for this device's store and that product is ready to be sold ... 
                if (product != null && product.availableToPurchase)
                {
                    Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));

                    // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
                    // asynchronously.
                    m_StoreController.InitiatePurchase(product);
                }
                // Otherwise ...
                else
                {
                    // ... report the product look-up failure situation  
                    Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                }
            }
            // Otherwise ...
            else
            {
                // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
                // retrying initiailization.
                Debug.Log("BuyProductID FAIL. Not initialized.");
            }
        }
        // Complete the unexceptional handling and ...
        catch (Exception e)
        {
            // ... report any unexpected exception for later diagnosis.
            Debug.Log("BuyProductID: FAIL. Exception during purchase. " + e);
        }
    }


    // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
    // Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

		// If we are running on an Apple device ... 
		if (Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// ... begin restoring purchases
			Debug.Log("RestorePurchases started ...");

			// Fetch the Apple store-specific subsystem.
			var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
			// Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
			// the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
			apple.RestoreTransactions((result) => {
				// The first phase of restoration. If no more responses are received on ProcessPurchase then 
				// no purchases are available to be restored.
				Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
			});
		}
		// Otherwise ...
		else
		{
			// We are not running on an Apple device. No work is necessary to restore purchases.
			Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
		}
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("OnInitialized: PASS");

        if (controller == null || extensions == null)
        {
            Debug.Log("birisi boş");
        }

        else
            Debug.Log("ikisi de boş değil");

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;

        foreach (var nesne in m_StoreController.products.all)
        {
            Debug.Log(nesne.metadata.localizedPriceString);
            if (nesne.definition.id.Equals(kProductIDConsumable1))
            {
                pack1Price.text = nesne.metadata.localizedPriceString;
            }
            else if (nesne.definition.id.Equals(kProductIDConsumable2))
            {
                pack2Price.text = nesne.metadata.localizedPriceString;
            }
            else if (nesne.definition.id.Equals(kProductIDConsumable3))
            {
                pack3Price.text = nesne.metadata.localizedPriceString;
            }
            else if (nesne.definition.id.Equals(kProductIDConsumable4))
            {
                pack4Price.text = nesne.metadata.localizedPriceString;
            }
        }

        if (m_StoreController.products.WithStoreSpecificID(kProductIDConsumable1) != null)
            pack1Price.text = m_StoreController.products.WithStoreSpecificID(kProductIDConsumable1).metadata.localizedPriceString;
        if (m_StoreController.products.WithStoreSpecificID(kProductIDConsumable2) != null)
            pack2Price.text = m_StoreController.products.WithStoreSpecificID(kProductIDConsumable2).metadata.localizedPriceString;
        if (m_StoreController.products.WithStoreSpecificID(kProductIDConsumable3) != null)
            pack3Price.text = m_StoreController.products.WithStoreSpecificID(kProductIDConsumable3).metadata.localizedPriceString;
        if (m_StoreController.products.WithStoreSpecificID(kProductIDConsumable4) != null)
            pack4Price.text = m_StoreController.products.WithStoreSpecificID(kProductIDConsumable4).metadata.localizedPriceString;
    }


    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // A consumable product has been purchased by this user.
        if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable1, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The consumable item has been successfully purchased, add 400 gold to the player.
            Items.GoldCount += 400;
        }

        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable2, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The consumable item has been successfully purchased, add 1000 gold to the player.
            Items.GoldCount += 1000;
        }

        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable3, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The consumable item has been successfully purchased, add 2500 gold to the player.
            Items.GoldCount += 2500;
        }

        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable4, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The consumable item has been successfully purchased, add 6000 gold to the player.
            Items.GoldCount += 6000;
        }

        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDNonConsumable, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Or ... an unknown product has been purchased by this user. Fill in additional products here....
        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
        // saving purchased products to the cloud, and when that save is delayed. 
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}",
            product.definition.storeSpecificId, failureReason));
    }
}
