/*
 * Runs the in-app store screen. Start finds and fits the GUI textures, animates them in with
 * iTween, and asks Google Play billing for the inventory of the eight pack products. Update
 * hit-tests taps and starts purchases. The billing callbacks, subscribed in OnEnable and removed
 * in OnDisable, record each product as owned in PlayerPrefs, add its coins to MenuPage.TotalCoins
 * and hide its buy button. checkLocks runs after each handled callback so that any pack already
 * flagged in PlayerPrefs keeps its button hidden.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;

public class Store : MonoBehaviour
{
	/// <summary>
	/// Decorative and navigation textures, each filled by GUIUtils.FindAndFit in Start. Later code
	/// dereferences every one of them directly, so each named object must exist in the scene before
	/// Start runs.
	/// </summary>
	private GUITexture Optionsbg, storebg, Noads, minipack, superpack, boosterpack, hugepack, megapack, ultrapack, Propack, storeTitle, storeTitle1, BackBtn, Gplus, facebook;
	/// <summary>
	/// fromStore becomes true only when the Back button is tapped, just before the menu scene
	/// loads.
	/// </summary>
	public static bool fromStore, Storebool=false;
	/// <summary>
	/// The eight buy buttons, pack1_buy to pack8_buy, follow the product order noads, mini,
	/// booster, pro, super, mega, ultra, huge. This is the same order as the skus array in Start
	/// and the allSkus indexes 0 to 7 used in loadonclick. They are static, so other scripts can
	/// reach them once Start has filled them.
	/// </summary>
	public static GUITexture buyNoads,buyminiPack,buyboosterPack,buyproPack,buysuperPack,buymegaPack,buyultraPack,buyhugePack;
	/// <summary>
	/// Set true whenever a tap starts a purchase request. It is reset to false by Start and by both
	/// purchase callbacks.
	/// </summary>
	public static bool  onTimeclick;
	bool mgamesclicked;
	/// <summary>
	/// Each handler is added here and removed again in OnDisable. Because the billing events are
	/// static, this pairing stops them from calling into a disabled or destroyed Store.
	/// </summary>
	void OnEnable ()
	{
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
	}
	void OnDisable ()
	{
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
	}
	void  Start ()
	{
		print("this is store");
		// Every lookup must finish before the tweens below and before any billing callback
		// arrives, because the handlers and checkLocks use the buy button fields.
		Optionsbg=GUIUtils.FindAndFit("Optionsbg");
		Noads=GUIUtils.FindAndFit("Noads");
		minipack=GUIUtils.FindAndFit("minipack");
		superpack=GUIUtils.FindAndFit("superpack");
		boosterpack=GUIUtils.FindAndFit("boosterpack");
		hugepack=GUIUtils.FindAndFit("hugepack");
		megapack=GUIUtils.FindAndFit("megapack");
		ultrapack=GUIUtils.FindAndFit("ultrapack");
		storebg=GUIUtils.FindAndFit("storebg");
		Propack=GUIUtils.FindAndFit("Propack");
		storeTitle=GUIUtils.FindAndFit("storeTitle");
		storeTitle1=GUIUtils.FindAndFit("storeTitle1");
		BackBtn=GUIUtils.FindAndFit("BackBtn");	Gplus=GUIUtils.FindAndFit("Gplus");
		facebook=GUIUtils.FindAndFit("facebook");
		
		buyNoads=GUIUtils.FindAndFit("pack1_buy");
		buyminiPack=GUIUtils.FindAndFit("pack2_buy");
		buyboosterPack=GUIUtils.FindAndFit("pack3_buy");
		buyproPack=GUIUtils.FindAndFit("pack4_buy");
		buysuperPack=GUIUtils.FindAndFit("pack5_buy");
		buymegaPack=GUIUtils.FindAndFit("pack6_buy");
		buyultraPack=GUIUtils.FindAndFit("pack7_buy");
		buyhugePack=GUIUtils.FindAndFit("pack8_buy");
	
		// The animations are staggered. The titles and background slide in first, with the
		// background fading at 0.3 s. The packs fade to alpha 1 over 1 s, with delays from 0.6 s
		// (noads) to 1.5 s (huge pack), so the huge pack is fully visible at 2.5 s. G+ and Back
		// start fading at 1.6 s.
		iTween.MoveTo(storeTitle.gameObject, iTween.Hash("y", .84f,"time",1.5f));
		iTween.MoveTo(storeTitle1.gameObject, iTween.Hash("y",0f,"time",1));
		iTween.MoveTo(Optionsbg.gameObject, iTween.Hash("x", .04f,"time",.5f,"delay",.2f));
		iTween.FadeTo(Noads.gameObject, iTween.Hash("alpha",1,"time", 1,"delay",.6f));
		iTween.FadeTo(minipack.gameObject, iTween.Hash("alpha",1,"time",1,"delay",.8f));
		iTween.FadeTo(boosterpack.gameObject, iTween.Hash("alpha",1,"time",1,"delay",1f));
		iTween.FadeTo(Propack.gameObject, iTween.Hash("alpha",1,"time",1,"delay",1.1f));
		iTween.FadeTo(superpack.gameObject, iTween.Hash("alpha",1,"time",1,"delay",1.2f));
		iTween.FadeTo(megapack.gameObject, iTween.Hash("alpha",1,"time", 1,"delay",1.3f));
		iTween.FadeTo(ultrapack.gameObject,iTween.Hash("alpha",1,"time", 1,"delay",1.4f));
		iTween.FadeTo(hugepack.gameObject, iTween.Hash("alpha",1,"time", 1,"delay",1.5f));
		iTween.FadeTo(Optionsbg.gameObject, iTween.Hash("alpha",1, "time",1,"delay",.3f));
		iTween.FadeTo(Gplus.gameObject, iTween.Hash("alpha",1, "time",1,"delay",1.6f));
		iTween.FadeTo(BackBtn.gameObject, iTween.Hash("alpha",1, "time",1,"delay",1.6f));
	
		// The G+ texture is turned off right after its fade tween has been queued.
		Gplus.enabled = false;

		string key="YOUR_GOOGLE_PLAY_LICENSE_KEY";
		
		onTimeclick = false;
		
		// The order here matches the buy button order. queryInventory returns at once, and its
		// result arrives later through queryInventorySucceededEvent or queryInventoryFailedEvent.
		string[] skus = new string[]
		{
			"com.norvatec.speedcarsracing.noads",
			"com.norvatec.speedcarsracing.minipack",
			"com.norvatec.speedcarsracing.boosterpack",
			"com.norvatec.speedcarsracing.propack",
			"com.norvatec.speedcarsracing.superpack",
			"com.norvatec.speedcarsracing.megapack",
			"com.norvatec.speedcarsracing.ultrapack",
			"com.norvatec.speedcarsracing.hugepack"
		};
		GoogleIAB.queryInventory(skus);
		onTimeclick = false;
	}
	
	/// <summary>
	/// Each pack flag is read as a string and compared with exactly "true"; any other value leaves
	/// that button visible. The checks are independent ifs, so any combination of packs can be
	/// hidden in one pass.
	/// </summary>
	void  checkLocks (){	
		if (PlayerPrefs.GetString (gameEnum.NoAds) == "true") 
		{
			buyNoads.gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetString (gameEnum.miniPack) == "true") 
		{
			buyminiPack.gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetString (gameEnum.boosterPack) == "true") 
		{
			buyboosterPack.gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetString (gameEnum.proPack) == "true") 
		{
			buyproPack.gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetString (gameEnum.superPack) == "true") 
		{
			buysuperPack.gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetString (gameEnum.megaPack) == "true") 
		{
			buymegaPack.gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetString(gameEnum.ultraPack) == "true") 
		{
			buyultraPack.gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetString(gameEnum.hugePack) == "true") 
		{
			buyhugePack.gameObject.SetActive (false);
		}
		
		
	}
	
	/// <summary>
	/// Matches purchase.productId by exact string against the eight SKUs. An unknown id changes
	/// only onTimeclick before checkLocks runs. The coin amounts are: mini 5000, booster 10000, pro
	/// 25000, super 50000, mega 75000, ultra 150000, huge 100000.
	/// </summary>
	void purchaseSucceededEvent(GooglePurchase purchase)
	{
		
		onTimeclick = false;
		
		// The no-ads product only sets its flag and hides its button; it grants no coins.
		if (purchase.productId== "com.norvatec.speedcarsracing.noads") 
		{
			PlayerPrefs.SetString  (gameEnum.NoAds,"true");
			buyNoads.gameObject.SetActive(false);
		}
		if (purchase.productId== "com.norvatec.speedcarsracing.minipack") 
		{
			
			// Each coin grant follows the same steps: add in memory, store as an int, Save, then
			// read back. For example, 1200 coins become 6200, and 6200 is both stored and read
			// back. The int comes from ToString then int.Parse, so the total must print as a plain
			// whole number.
			MenuPage.TotalCoins+=5000;	
			PlayerPrefs.SetInt(gameEnum.TotalCoins,int.Parse(MenuPage.TotalCoins.ToString()));	
			PlayerPrefs.Save();
			MenuPage.TotalCoins=   PlayerPrefs.GetInt(gameEnum.TotalCoins); 
			PlayerPrefs.SetString  (gameEnum.miniPack,"true");
			buyminiPack.gameObject.SetActive(false);
		}
		if (purchase.productId== "com.norvatec.speedcarsracing.boosterpack") 
		{
			
			MenuPage.TotalCoins+=10000;	
			PlayerPrefs.SetInt(gameEnum.TotalCoins,int.Parse(MenuPage.TotalCoins.ToString()));	
			PlayerPrefs.Save();
			MenuPage.TotalCoins=   PlayerPrefs.GetInt(gameEnum.TotalCoins); 
			PlayerPrefs.SetString  (gameEnum.boosterPack,"true");
			buyboosterPack.gameObject.SetActive(false);
		}
		if (purchase.productId== "com.norvatec.speedcarsracing.propack") 
		{
			
			// The pro and super branches skip the read-back step, so MenuPage.TotalCoins keeps the
			// in-memory sum.
			MenuPage.TotalCoins+=25000;	
			PlayerPrefs.SetInt(gameEnum.TotalCoins,int.Parse(MenuPage.TotalCoins.ToString()));	
			PlayerPrefs.Save();
			PlayerPrefs.SetString  (gameEnum.proPack,"true");
			buyproPack.gameObject.SetActive(false);
		}
		if (purchase.productId== "com.norvatec.speedcarsracing.superpack") 
		{
			
			MenuPage.TotalCoins+=50000;	
			PlayerPrefs.SetInt(gameEnum.TotalCoins,int.Parse(MenuPage.TotalCoins.ToString()));	
			PlayerPrefs.Save();
			PlayerPrefs.SetString  (gameEnum.superPack,"true");
			buysuperPack.gameObject.SetActive(false);
		}
		if (purchase.productId== "com.norvatec.speedcarsracing.megapack") 
		{
			
			MenuPage.TotalCoins+=75000;	
			PlayerPrefs.SetInt(gameEnum.TotalCoins,int.Parse(MenuPage.TotalCoins.ToString()));	
			PlayerPrefs.Save();
			MenuPage.TotalCoins=   PlayerPrefs.GetInt(gameEnum.TotalCoins); 
			PlayerPrefs.SetString  (gameEnum.megaPack,"true");
			buymegaPack.gameObject.SetActive(false);
		}
		if (purchase.productId== "com.norvatec.speedcarsracing.ultrapack") 
		{
			
			MenuPage.TotalCoins+=150000;	
			PlayerPrefs.SetInt(gameEnum.TotalCoins,int.Parse(MenuPage.TotalCoins.ToString()));	
			PlayerPrefs.Save();
			MenuPage.TotalCoins=   PlayerPrefs.GetInt(gameEnum.TotalCoins); 
			PlayerPrefs.SetString  (gameEnum.ultraPack,"true");
			buyultraPack.gameObject.SetActive(false);
		}
		if (purchase.productId== "com.norvatec.speedcarsracing.hugepack") 
		{
			
			MenuPage.TotalCoins+=100000;	
			PlayerPrefs.SetInt(gameEnum.TotalCoins,int.Parse(MenuPage.TotalCoins.ToString()));	
			PlayerPrefs.Save();
			MenuPage.TotalCoins=   PlayerPrefs.GetInt(gameEnum.TotalCoins); 
			PlayerPrefs.SetString  (gameEnum.hugePack,"true");
			buyhugePack.gameObject.SetActive(false);
		}
		// Runs after all branches, so buttons for packs flagged earlier are hidden as well as the
		// one just bought.
		checkLocks ();
	}
	
	
	/// <summary>
	/// Clears the pending flag and asks for the inventory again. The buttons and flags are then
	/// rebuilt from what Google Play reports as owned, through queryInventorySucceededEvent.
	/// </summary>
	void purchaseFailedEvent(string error, int response = 0)
	{
		
		onTimeclick = false;
		
		
		string[] skus = new string[]
		{
			"com.norvatec.speedcarsracing.noads",
			"com.norvatec.speedcarsracing.minipack",
			"com.norvatec.speedcarsracing.boosterpack",
			"com.norvatec.speedcarsracing.propack",
			"com.norvatec.speedcarsracing.superpack",
			"com.norvatec.speedcarsracing.megapack",
			"com.norvatec.speedcarsracing.ultrapack",
			"com.norvatec.speedcarsracing.hugepack"
		};
		GoogleIAB.queryInventory(skus);
	}
	
	
	void queryInventoryFailedEvent( string error )
	{
	}
	
	
	/// <summary>
	/// Logs the counts and contents of both lists; the sku list is only logged. For each owned
	/// purchase it applies the same per-product flag, coin grant and button hiding as
	/// purchaseSucceededEvent, with the same amounts.
	/// </summary>
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		
		// With an empty purchase list, nothing in the loop runs and only checkLocks updates the
		// buttons.
		foreach (var purchase in purchases)
		{
			if (purchase.productId== "com.norvatec.speedcarsracing.noads") 
			{
				PlayerPrefs.SetString  (gameEnum.NoAds,"true");
				buyNoads.gameObject.SetActive(false);
			}
			if (purchase.productId== "com.norvatec.speedcarsracing.minipack") 
			{
				
				MenuPage.TotalCoins+=5000;	
				PlayerPrefs.SetInt(gameEnum.TotalCoins,int.Parse(MenuPage.TotalCoins.ToString()));	
				PlayerPrefs.Save();
				MenuPage.TotalCoins=   PlayerPrefs.GetInt(gameEnum.TotalCoins); 
				PlayerPrefs.SetString  (gameEnum.miniPack,"true");
				buyminiPack.gameObject.SetActive(false);
			}
			if (purchase.productId== "com.norvatec.speedcarsracing.boosterpack") 
			{
				
				MenuPage.TotalCoins+=10000;	
				PlayerPrefs.SetInt(gameEnum.TotalCoins,int.Parse(MenuPage.TotalCoins.ToString()));	
				PlayerPrefs.Save();
				MenuPage.TotalCoins=   PlayerPrefs.GetInt(gameEnum.TotalCoins); 
				PlayerPrefs.SetString  (gameEnum.boosterPack,"true");
				buyboosterPack.gameObject.SetActive(false);
			}
			if (purchase.productId== "com.norvatec.speedcarsracing.propack") 
			{
				
				MenuPage.TotalCoins+=25000;	
				PlayerPrefs.SetInt(gameEnum.TotalCoins,int.Parse(MenuPage.TotalCoins.ToString()));	
				PlayerPrefs.Save();
				MenuPage.TotalCoins=   PlayerPrefs.GetInt(gameEnum.TotalCoins); 
				PlayerPrefs.SetString  (gameEnum.proPack,"true");
				buyproPack.gameObject.SetActive(false);
			}
			if (purchase.productId== "com.norvatec.speedcarsracing.superpack") 
			{
				
				MenuPage.TotalCoins+=50000;	
				PlayerPrefs.SetInt(gameEnum.TotalCoins,int.Parse(MenuPage.TotalCoins.ToString()));	
				PlayerPrefs.Save();
				MenuPage.TotalCoins=   PlayerPrefs.GetInt(gameEnum.TotalCoins); 
				PlayerPrefs.SetString  (gameEnum.superPack,"true");
				buysuperPack.gameObject.SetActive(false);
			}
			if (purchase.productId== "com.norvatec.speedcarsracing.megapack") 
			{
				
				MenuPage.TotalCoins+=75000;	
				PlayerPrefs.SetInt(gameEnum.TotalCoins,int.Parse(MenuPage.TotalCoins.ToString()));	
				PlayerPrefs.Save();
				MenuPage.TotalCoins=   PlayerPrefs.GetInt(gameEnum.TotalCoins); 
				PlayerPrefs.SetString  (gameEnum.megaPack,"true");
				buymegaPack.gameObject.SetActive(false);
			}
			if (purchase.productId== "com.norvatec.speedcarsracing.ultrapack") 
			{
				
				MenuPage.TotalCoins+=150000;	
				PlayerPrefs.SetInt(gameEnum.TotalCoins,int.Parse(MenuPage.TotalCoins.ToString()));	
				PlayerPrefs.Save();
				MenuPage.TotalCoins=   PlayerPrefs.GetInt(gameEnum.TotalCoins); 
				PlayerPrefs.SetString  (gameEnum.ultraPack,"true");
				buyultraPack.gameObject.SetActive(false);
			}
			if (purchase.productId== "com.norvatec.speedcarsracing.hugepack") 
			{
				
				MenuPage.TotalCoins+=100000;	
				PlayerPrefs.SetInt(gameEnum.TotalCoins,int.Parse(MenuPage.TotalCoins.ToString()));	
				PlayerPrefs.Save();
				MenuPage.TotalCoins=   PlayerPrefs.GetInt(gameEnum.TotalCoins); 
				PlayerPrefs.SetString  (gameEnum.hugePack,"true");
				buyhugePack.gameObject.SetActive(false);
			}
		}
		checkLocks ();
	}
	/// <summary>
	/// Reacts only on the frame in which mouse button 0 goes down, and passes the screen position
	/// to the hit tests.
	/// </summary>
	void  Update (){
		if (Input.GetMouseButtonDown(0))
		{
			loadonclick(Input.mousePosition);
		}
		
	}
	
	/// <summary>
	/// Each rectangle is tested by its own if with no else, so one tap that lands on overlapping
	/// textures triggers all of them. The checks after Back still run in the same call after
	/// LoadLevel is requested.
	/// </summary>
	void  loadonclick (Vector2 position){
		if(BackBtn.GetScreenRect().Contains(position))
		{     fromStore=true;
			Application.LoadLevel("NewMenu");
		}
		if(buyNoads.GetScreenRect().Contains(position))
		{
			// The no-ads tap calls purchaseProduct twice: first with its literal SKU and payload,
			// then with allSkus[0].
			GoogleIAB.purchaseProduct("com.norvatec.speedcarsracing.noads", "payload that gets stored and returned" );

			GoogleIAB.purchaseProduct(IntegerInApps.Instance.allSkus[0]);
			onTimeclick = true;
		}
		{
			if(buyminiPack.GetScreenRect().Contains(position))
			{
				// From here on, each pack calls allSkus at its own index first and then its
				// literal SKU with the payload string.
				GoogleIAB.purchaseProduct(IntegerInApps.Instance.allSkus[1]);
				GoogleIAB.purchaseProduct("com.norvatec.speedcarsracing.minipack", "payload that gets stored and returned");

				onTimeclick = true;
			}
		}
		if(buyboosterPack.GetScreenRect().Contains(position))
		{
			GoogleIAB.purchaseProduct(IntegerInApps.Instance.allSkus[2]);
			GoogleIAB.purchaseProduct("com.norvatec.speedcarsracing.boosterpack", "payload that gets stored and returned");
			onTimeclick = true;
		}
		if(buyproPack.GetScreenRect().Contains(position))
		{
			GoogleIAB.purchaseProduct(IntegerInApps.Instance.allSkus[3]);
			GoogleIAB.purchaseProduct("com.norvatec.speedcarsracing.propack", "payload that gets stored and returned");

			onTimeclick = true;
		}
		if(buysuperPack.GetScreenRect().Contains(position))
		{
			GoogleIAB.purchaseProduct(IntegerInApps.Instance.allSkus[4]);
			GoogleIAB.purchaseProduct("com.norvatec.speedcarsracing.superpack", "payload that gets stored and returned");

			onTimeclick = true;
		}
		if(buymegaPack.GetScreenRect().Contains(position))
		{
			GoogleIAB.purchaseProduct(IntegerInApps.Instance.allSkus[5]);
			GoogleIAB.purchaseProduct("com.norvatec.speedcarsracing.megapack", "payload that gets stored and returned");
			onTimeclick = true;
		}
		if(buyultraPack.GetScreenRect().Contains(position))
		{
			GoogleIAB.purchaseProduct(IntegerInApps.Instance.allSkus[6]);
			GoogleIAB.purchaseProduct("com.norvatec.speedcarsracing.ultrapack", "payload that gets stored and returned");
			onTimeclick = true;
		}
		if(buyhugePack.GetScreenRect().Contains(position))
		{
			GoogleIAB.purchaseProduct(IntegerInApps.Instance.allSkus[7]);
			GoogleIAB.purchaseProduct("com.norvatec.speedcarsracing.hugepack", "payload that gets stored and returned");
			onTimeclick = true;
		}
		// Both the facebook and G+ textures start a huge-pack purchase with the same payload as
		// the huge-pack button.
		if(facebook.GetScreenRect().Contains(position))
		{
			GoogleIAB.purchaseProduct("com.norvatec.speedcarsracing.hugepack", "payload that gets stored and returned");
			onTimeclick = true;

		}
		if(Gplus.GetScreenRect().Contains(position))
		{
			GoogleIAB.purchaseProduct("com.norvatec.speedcarsracing.hugepack", "payload that gets stored and returned");
			onTimeclick = true;
		}
		}
}
