/*
 * Handles Google Play billing events from Prime31's GoogleIABManager. Handlers are attached in
 * OnEnable and detached in OnDisable, so events arrive only while the object is enabled. Each
 * owned product reported by an inventory query is consumed, and so is each successful purchase. A
 * successful purchase then goes either to the static OnPurchaseSucceded event or to purchaseMoney,
 * depending on isIngame. The other event handlers have empty bodies.
 */
using UnityEngine;


using System.Collections.Generic;

using Prime31;



public class InAppListener : MonoBehaviour 

{

	/// <summary>
	/// Chooses where purchaseSucceededEvent reports a purchase: true raises OnPurchaseSucceded,
	/// false calls purchaseMoney.OnProductPurchase with the product id.
	/// </summary>
	public bool isIngame;



	public delegate void InGamePurchase();

	/// <summary>
	/// Raised with no purchase details, so subscribers learn only that some purchase succeeded.
	/// </summary>
	public static event InGamePurchase OnPurchaseSucceded;



	public PurchaseMoney purchaseMoney;



	void OnEnable()

	{

		// Listen to all events for illustration purposes

		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;

		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;

		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;

		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;

		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;

		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;

		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;

		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;

		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;

	}





	void OnDisable()

	{

		// Remove all event handlers

		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;

		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;

		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;

		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;

		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;

		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;

		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;

		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;

		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;

	}



	void billingSupportedEvent()

	{

	}





	void billingNotSupportedEvent( string error )

	{

	}





	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )

	{

		Utils.logObject( purchases );

		Utils.logObject( skus );

		// Consumes each owned product the query returns, so that product can be bought again.
		foreach( var purchase in purchases )

		{

			GoogleIAB.consumeProduct( purchase.productId );

		}

	}

	void queryInventoryFailedEvent( string error )

	{

	}





	void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )

	{

	}





	void purchaseSucceededEvent( GooglePurchase purchase )

	{

		// Consumes the product before granting it, so the same product can be purchased again.
		GoogleIAB.consumeProduct( purchase.productId );



		if(isIngame)

		{

			OnPurchaseSucceded();

		}

		else

		{

			purchaseMoney.OnProductPurchase(purchase.productId);

		}

	}

	void AfterProductPurchase(GooglePurchase purchase)

	{

	}





	void purchaseFailedEvent( string error, int response )

	{

	}





	void consumePurchaseSucceededEvent( GooglePurchase purchase )

	{

	}





	void consumePurchaseFailedEvent( string error )

	{

	}



	void ConsumePurchasedProduct(string sku)

	{

	}

}
