/*
 * Connects the game to Google Play in-app billing through the Prime31 plugin and turns owned
 * products into saved PlayerPrefs unlock flags. Start initializes billing, subscribes four
 * handlers to GoogleIABManager events, then queries inventory for the three product IDs; the
 * handlers run when the plugin later raises those events. A successful purchase and a successful
 * inventory query write the same flags, so items bought earlier are restored with the same mapping
 * as a fresh purchase. A failed purchase triggers a new inventory query.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;

public class AndroidInApps : MonoBehaviour {
	/// <summary>
	/// Static reference set in Start so other scripts can reach this component; it stays null until
	/// Start has run.
	/// </summary>
	public static AndroidInApps obj;

	// Use this for initialization
	void Start () {
		obj = this;

		string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		GoogleIAB.init( key );

		// The handlers are subscribed before the inventory query below, so they are attached when
		// it reports back.
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		
		string[] skus = new string[]
		{
			"com.fortune.brains.airport.bus.noads","com.fortune.brains.airport.bus.unlockallbuses","com.fortune.brains.airport.bus.unlockbusesandleveles"
		};
		
		GoogleIAB.queryInventory( skus );

	}
	/// <summary>
	/// Maps one product ID to saved flags; an ID matching none of the three branches changes
	/// nothing. Bus flags are stored as the string "true", while no-ads and levels are stored as
	/// ints.
	/// </summary>
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		if(purchase.productId == "com.fortune.brains.airport.bus.noads")
		{
			PlayerPrefs.SetInt("NoAdsBuy", 1);
		}	
		
		if(purchase.productId == "com.fortune.brains.airport.bus.unlockallbuses")
		{
			PlayerPrefs.SetString(gameEnum.Bus2unlocked, "true");
			PlayerPrefs.SetString(gameEnum.Bus3unlocked, "true");
			PlayerPrefs.SetString(gameEnum.Bus4unlocked, "true");
			PlayerPrefs.SetString(gameEnum.Bus5unlocked, "true");
			PlayerPrefs.SetString(gameEnum.Busesunlocked, "true");
		}
	
		if(purchase.productId == "com.fortune.brains.airport.bus.unlockbusesandleveles")
		{
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 25);
			PlayerPrefs.SetString(gameEnum.Bus2unlocked, "true");
			PlayerPrefs.SetString(gameEnum.Bus3unlocked, "true");
			PlayerPrefs.SetString(gameEnum.Bus4unlocked, "true");
			PlayerPrefs.SetString(gameEnum.Bus5unlocked, "true");

		}
	
	}
	/// <summary>
	/// Ignores the error and code and re-queries ownership, so an item the account already owns
	/// still gets its flags set through queryInventorySucceededEvent.
	/// </summary>
	void purchaseFailedEvent( string error, int errorCode )
	{
		string[] skus = new string[]
		{
			"com.fortune.brains.airport.bus.noads","com.fortune.brains.airport.bus.unlockallbuses","com.fortune.brains.airport.bus.unlockbusesandleveles"
		};
		
		GoogleIAB.queryInventory( skus );
	}
	void queryInventoryFailedEvent( string error )
	{

	}
	/// <summary>
	/// Applies the same per-ID mapping as purchaseSucceededEvent to every owned purchase; an empty
	/// list writes nothing, and existing flags are never cleared here.
	/// </summary>
	void queryInventorySucceededEvent(List<GooglePurchase> purchases,List<GoogleSkuInfo> skus)
	{
		Debug.Log(string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
		Prime31.Utils.logObject(purchases);
		Prime31.Utils.logObject(skus);
		foreach (GooglePurchase purchase in purchases) 
		{
			if(purchase.productId == "com.fortune.brains.airport.bus.noads")
			{
				PlayerPrefs.SetInt("NoAdsBuy", 1);
			}	
			
			if(purchase.productId == "com.fortune.brains.airport.bus.unlockallbuses")
			{
				PlayerPrefs.SetString(gameEnum.Bus2unlocked, "true");
				PlayerPrefs.SetString(gameEnum.Bus3unlocked, "true");
				PlayerPrefs.SetString(gameEnum.Bus4unlocked, "true");
				PlayerPrefs.SetString(gameEnum.Bus5unlocked, "true");
				PlayerPrefs.SetString(gameEnum.Busesunlocked, "true");
			}
		
			if(purchase.productId == "com.fortune.brains.airport.bus.unlockbusesandleveles")
			{
				PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 25);
				PlayerPrefs.SetString(gameEnum.Bus2unlocked, "true");
				PlayerPrefs.SetString(gameEnum.Bus3unlocked, "true");
				PlayerPrefs.SetString(gameEnum.Bus4unlocked, "true");
				PlayerPrefs.SetString(gameEnum.Bus5unlocked, "true");
				
			}
		}
	}	
}
