/*
 * Connects the game to Google Play in-app billing and turns owned or newly bought products into
 * saved PlayerPrefs unlock flags. Start sets up billing, subscribes four handlers to the manager's
 * static events, then asks for the inventory of four product ids. A purchase success and an
 * inventory success write the same values, so restoring ownership at launch and a fresh purchase
 * end in the same state. A failed purchase queries the inventory again, so products already owned
 * are still applied.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;


public class AndroidInApps : MonoBehaviour
{

/// <summary>
/// Set only in Start, so it stays null until a Start has run, and it holds the last instance whose
/// Start ran.
/// </summary>
public static AndroidInApps obj;


// Use this for initialization
void Start ()
{
	obj = this;
	string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

	GoogleIAB.init( key );
	
	// Handlers are subscribed before the query on the last line of Start, so the inventory reply
	// has a receiver.
	GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
	GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
	GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
	GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
	

	var skus = new string[]
	{
		"com.robot.zombie.shoot.noads",
		"com.robot.zombie.shoot.unlocklevels",
		"com.robot.zombie.shoot.unlockguns",
		"com.robot.zombie.shoot.unlockall"
	};
	GoogleIAB.queryInventory( skus );

}
void purchaseSucceededEvent( GooglePurchase purchase )
{
		// The checks are separate ifs, and each product id matches at most one of them; unlockall
		// writes the levels and gun flags but not NoAdsBuy.
		if (purchase.productId == "com.robot.zombie.shoot.noads")
		{
		
		PlayerPrefs.SetInt("NoAdsBuy", 1);
		
		}
        if (purchase.productId == "com.robot.zombie.shoot.unlocklevels")
        {
            // Writes a fixed 11 whatever the current stored value is.
            PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 11);
            

        }
        if (purchase.productId == "com.robot.zombie.shoot.unlockguns")
        {

            PlayerPrefs.SetString(gameEnum.Gun2unlocked, "true");
            PlayerPrefs.SetString(gameEnum.Gun3unlocked, "true");
			PlayerPrefs.SetString(gameEnum.Gun4unlocked, "true");
			PlayerPrefs.SetString(gameEnum.Gun5unlocked, "true");
			PlayerPrefs.SetString(gameEnum.Gun6unlocked, "true");
        }
        if (purchase.productId == "com.robot.zombie.shoot.unlockall")
        {
            PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 11);
           PlayerPrefs.SetString(gameEnum.Gun2unlocked, "true");
			PlayerPrefs.SetString(gameEnum.Gun3unlocked, "true");
			PlayerPrefs.SetString(gameEnum.Gun4unlocked, "true");
			PlayerPrefs.SetString(gameEnum.Gun5unlocked, "true");
			PlayerPrefs.SetString(gameEnum.Gun6unlocked, "true");
		}
}

void purchaseFailedEvent( string error, int errorCode )
{
	var skus = new string[]
	{
		"com.robot.zombie.shoot.noads",
		"com.robot.zombie.shoot.unlocklevels",
		"com.robot.zombie.shoot.unlockguns",
		"com.robot.zombie.shoot.unlockall"
	};
	// Asks for the same four ids again so that ownership already on the account is still written
	// after a failed buy.
	GoogleIAB.queryInventory( skus );
	
}

/// <summary>
/// Inventory failure is ignored, and flags written earlier stay as they are.
/// </summary>
void queryInventoryFailedEvent( string error )
{
	
}

void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
{
	Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
	Prime31.Utils.logObject( purchases );
	Prime31.Utils.logObject( skus );
	
	// Applies the same mapping to each owned purchase; the writes only ever set fixed values, so
	// running this at every launch leaves the same state.
	foreach (var purchase in purchases) {
	
		if (purchase.productId == "com.robot.zombie.shoot.noads")
		{
		PlayerPrefs.SetInt("NoAdsBuy", 1);
		
		}
        if (purchase.productId == "com.robot.zombie.shoot.unlocklevels")
        {
            PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 11);
            

        }
        if (purchase.productId == "com.robot.zombie.shoot.unlockguns")
        {

            PlayerPrefs.SetString(gameEnum.Gun2unlocked, "true");
            PlayerPrefs.SetString(gameEnum.Gun3unlocked, "true");
			PlayerPrefs.SetString(gameEnum.Gun4unlocked, "true");
			PlayerPrefs.SetString(gameEnum.Gun5unlocked, "true");
			PlayerPrefs.SetString(gameEnum.Gun6unlocked, "true");
        }
        if (purchase.productId == "com.robot.zombie.shoot.unlockall")
        {
            PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 11);
           PlayerPrefs.SetString(gameEnum.Gun2unlocked, "true");
			PlayerPrefs.SetString(gameEnum.Gun3unlocked, "true");
			PlayerPrefs.SetString(gameEnum.Gun4unlocked, "true");
			PlayerPrefs.SetString(gameEnum.Gun5unlocked, "true");
			PlayerPrefs.SetString(gameEnum.Gun6unlocked, "true");
		}
    
	}
       
}
}
