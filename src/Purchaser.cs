#define IOS_RECEIPT

using System;
using UnityEngine;
using UnityEngine.Purchasing;

// Deriving the Purchaser class from IStoreListener enables it to receive messages from Unity Purchasing.
public class Purchaser : MonoBehaviour, IStoreListener
{
	static public Purchaser s_Instance = null;

	// Unity IAP objects 
	private static IStoreController m_StoreController;          // The Unity Purchasing system.
	private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

	/// <summary>
	/// Product table. Index is what BuyProduct takes, m_szId must match the id registered in the
	/// store, and the last value is passed to analytics when the purchase is credited. Every entry
	/// is registered as a consumable in InitializePurchasing.
	/// </summary>
	static public XRayProduct[] s_aProducts = {
		new XRayProduct(50000,		"<size=40>50,000</size>\nX-Ray Bucks", 		"com.dordevex.android.airportscanner.50000xraybucks", 115),
		new XRayProduct(200000,  	"<size=40>200,000</size>\nX-Ray Bucks", 	"com.dordevex.android.airportscanner.200000xraybucks", 116),
		new XRayProduct(400000,  	"<size=40>400,000</size>\nX-Ray Bucks", 	"com.dordevex.android.airportscanner.400000xraybucks", 117),
		new XRayProduct(900000,  	"<size=40>900,000</size>\nX-Ray Bucks", 	"com.dordevex.android.airportscanner.900000xraybucks", 118),
		new XRayProduct(2000000, 	"<size=40>2,000,000</size>\nX-Ray Bucks", 	"com.dordevex.android.airportscanner.2000000xraybucks", 119),
		new XRayProduct(5000000, 	"<size=40>5,000,000</size>\nX-Ray Bucks", 	"com.dordevex.android.airportscanner.5000000xraybucks", 120),
		new XRayProduct(10000000, 	"<size=40>10,000,000</size>\nX-Ray Bucks", 	"com.dordevex.android.airportscanner.10000000xraybucks", 121),
	};
	
	static	Action<bool>   bj;
	
	// Used for initialization
	void Start()
	{
		// If we haven't set up the Unity Purchasing reference
		if (m_StoreController == null)
		{
			// The store references are static, so a second Purchaser in a later scene finds them
			// already set and does not initialize again.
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
		
		// The instance is recorded only on the first initialization; later calls return early
		// above and leave it unchanged.
		s_Instance = this;
		
		// Create a builder, first passing in a suite of Unity provided stores.
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		
		// Add a product to sell / restore by way of its identifier, associating the general identifier with its store-specific identifiers.
		for(int i = 0; i < s_aProducts.Length; i++)
		{
			// Every pack is consumable, so the store lets it be bought repeatedly and
			// ProcessPurchase must credit it each time.
			builder.AddProduct(s_aProducts[i].m_szId, ProductType.Consumable);
		}
		
		// Kick off the remainder of the set-up with an asynchrounous call, passing the configuration and this class' instance.
		// Expect a response either in IStoreListener methods.
		UnityPurchasing.Initialize (this, builder);
	}
	
	/// <summary>
	/// Both references are set together in OnInitialized, so either being null means initialization
	/// has not finished or has failed.
	/// </summary>
	bool IsInitialized()
	{
		// Only say we are initialized if both the Purchasing references are set.
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}
	
	public bool canMakePurchase()
	{
		return true;
	}
	
	public bool isTransactionInProgress()
	{
		return false;
	}
	
	/// <summary>
	/// iIndex indexes s_aProducts and must be in range; it is read only once initialization has
	/// finished. The result arrives later through ProcessPurchase or OnPurchaseFailed, not through
	/// a return value.
	/// </summary>
	public void BuyProduct(int iIndex)
	{
		// Buy the consumable product using its general identifier. Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
		
		// If Purchasing has been initialized ...
		if (IsInitialized())
		{
			// ... look up the Product reference with the general product identifier and the Purchasing system's products collection.
			Product product = m_StoreController.products.WithID(s_aProducts[iIndex].m_szId);
			
			// If the look up found a product for this device's store and that product is ready to be sold ... 
			if (product != null && product.availableToPurchase)
			{
				Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
				
				// ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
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
			// ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or retrying initialization.
			Debug.Log("BuyProductID FAIL. Not initialized.");
		}
	}
	
	/// <summary>
	/// Only Apple platforms need an explicit restore; restored items come back through
	/// ProcessPurchase like new purchases.
	/// </summary>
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
		if (Application.platform == RuntimePlatform.IPhonePlayer || 
		    Application.platform == RuntimePlatform.OSXPlayer)
		{
			// ... begin restoring purchases
			Debug.Log("RestorePurchases started ...");
			
			// Fetch the Apple store-specific subsystem.
			var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
			// Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
			// the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
			apple.RestoreTransactions((result) => {
				// The first phase of restoration. If no more responses are received on ProcessPurchase then no purchases
				// are available to be restored.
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
	
	
	//  
	// --- IStoreListener
	//
	
	public void OnInitialized(IStoreController controller, IExtensionProvider extensions) 
	{
		// Purchasing has succeeded initializing. Collect our Purchasing references.
		
		// Overall Purchasing system, configured with products for this application.
		m_StoreController = controller;
		// Store specific subsystem, for accessing device-specific store features.
		m_StoreExtensionProvider = extensions;
	}
	
	
	/// <summary>
	/// Initialization is not retried here; BuyProduct and RestorePurchases keep logging "Not
	/// initialized" until InitializePurchasing succeeds on a later call.
	/// </summary>
	public void OnInitializeFailed(InitializationFailureReason error)
	{
		// Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
		Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
	}
	
	
	/// <summary>
	/// Called by Unity IAP for each completed purchase, including restored ones. The receipt is
	/// checked against the Google Play and Apple tangle data and this application's identifier
	/// before anything is credited.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) 
	{
		bool	bValidated = true;
		
		// A consumable product has been purchased by this user.
		var validator = new UnityEngine.Purchasing.Security.CrossPlatformValidator(UnityEngine.Purchasing.Security.GooglePlayTangle.Data(), UnityEngine.Purchasing.Security.AppleTangle.Data(), Application.identifier);
		// Validation fails only by throwing IAPSecurityException; reaching the end of the try
		// block is what counts as a valid receipt, so the loop over the parsed receipts does not
		// change the outcome.
		try {
			// On Google Play, result has a single product ID.
			// On Apple stores, receipts contain multiple products.
			var result = validator.Validate(args.purchasedProduct.receipt);
			
			// If the validation is successful, or no error was thrown, then move ahead with the transaction
			foreach (UnityEngine.Purchasing.Security.IPurchaseReceipt productReceipt in result) {
			}
		} 
		catch (UnityEngine.Purchasing.Security.IAPSecurityException) 
		{
			// A Security exception occured
			bValidated = false;
		}
		
		if(bValidated)
		{
			bool	bFound = false;
			// The loop stops at the first product whose id matches, so a purchase is credited at
			// most once here even if two table entries shared an id.
			for(int i = 0; i < s_aProducts.Length && !bFound; i++)
			{
				// Ordinal comparison because store product ids are exact identifiers; culture
				// rules must not treat two different ids as equal.
				if(string.Equals(args.purchasedProduct.definition.id, s_aProducts[i].m_szId, StringComparison.Ordinal))
				{
					bFound = true;
					// Animation type and spawn position are set before AddBucks, presumably so the
					// credit animation that AddBucks may start picks them up.
					GameMaster.s_Instance.GetWallet().SetBillAnimationType(0);
					GameMaster.s_Instance.GetWallet().SetBillSpawnPos(new Vector2(0, 0));
					GameMaster.s_Instance.GetWallet().AddBucks(s_aProducts[i].m_Bucks);
					// Saving straight after the credit keeps the new balance on disk before
					// Complete is returned below, because once Complete is returned the store will
					// not deliver this purchase again.
					GameMaster.s_Instance.Save();
					Analytics.getInstance().buttonPress(s_aProducts[i].m_AnalyticsId);
					BuyBucksMenu.s_Instance.Done();
				}
			}
			
			if(!bFound)
			{
			}
		}
		else
		{
			// Shown when the receipt throws a security exception; no bucks are credited on this
			// path.
			MessageBox.s_Instance.Show("<size=40>In App Purchase</size>\n\nPurchase validation failed,\nplease try again or contact\nsupport@cyvinia.com", "Ok", null, null);
		}

		// Return a flag indicating whether this product has completely been received, or if the application needs 
		// to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
		// saving purchased products to the cloud, and when that save is delayed. 
		return PurchaseProcessingResult.Complete;
	}
	
	
	/// <summary>
	/// Nothing is credited or shown to the player on failure; only the log records it.
	/// </summary>
	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason) 
	{
		// A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
		// this reason with the user to guide their troubleshooting actions.
		Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
	}
}
