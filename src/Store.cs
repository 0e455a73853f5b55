/*
 * Runs the in-game store screen: it lays out and animates GUI textures and sells three Google Play
 * in-app products through the GoogleIAB plugin. Start subscribes to the billing events, asks for
 * the owned inventory, scales each texture and tweens it into place. Update passes each new click
 * to MovementControl, where tapping a visible lock starts a purchase. The billing callbacks write
 * unlock flags to PlayerPrefs and call checkLocks, which hides each lock whose product is already
 * granted. onTimeclick blocks a second purchase until a billing callback clears it, and OnDisable
 * removes the event handlers that Start added.
 */
using UnityEngine;
using System.Collections.Generic;

public class Store : MonoBehaviour {
	GUITexture main_bg;
	GUITexture background;
	GUITexture home;
	GUITexture moregames;
	GUITexture storetitle;
	GUITexture next;
	GUITexture noads;
	GUITexture trucks;
	GUITexture levels;
	GUITexture lockTex1;
	GUITexture lockTex2;
	GUITexture lockTex3;
	
	/// <summary>
	/// GUITexture positions are in viewport units, so x = -1.5 starts the title off-screen to the
	/// left and Start slides it to _titlePos.
	/// </summary>
	Vector3 _inittitlepos = new Vector3(-1.5f,0.78f,0.0f);
	Vector3 _titlePos = new Vector3(0.41f,0.78f,1.0f);
	Vector3 _homepos = new Vector3(0.09f,0.03f,1.0f);
	Vector3 _MGpos = new Vector3(0.63f,0.03f,1.0f);
	Vector3 _nextpos = new Vector3(0.44f,0.075f,1.0f);
	/// <summary>
	/// A larger z draws a GUITexture above one with a smaller z, so noads at 1.2 covers tiles at
	/// 1.0.
	/// </summary>
	Vector3 _noadspos = new Vector3(0.065f,0.36f,1.2f);
	Vector3 _truckspos = new Vector3(0.365f,0.36f,1.0f);
	Vector3 _levelspos = new Vector3(0.66f,0.36f,1.0f);
	
	/// <summary>
	/// Each lock sits a little right of and below its tile: lock1 (x 0.445) covers trucks (0.365),
	/// lock2 (0.145) covers noads (0.065), and lock3 (0.735) covers levels (0.66). z = 1.3 keeps
	/// them above the tiles.
	/// </summary>
	Vector3 _lock1pos = new Vector3(0.445f,0.31f,1.3f);
	Vector3 _lock2pos = new Vector3(0.145f,0.31f,1.3f);
	Vector3 _lock3pos = new Vector3(0.735f,0.31f,1.3f);
	
	int nextlevel;
	/// <summary>
	/// Set when a purchase flow starts and cleared by either purchase callback, so repeated taps
	/// open only one purchase at a time.
	/// </summary>
	bool onTimeclick = false;
	bool mgamesclicked = false;
	
	void Start()
	{		
		checkLocks();
		
		string key="YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY";
		// The billing plugin is initialised before the handlers are attached and before the
		// inventory query below is sent.
		GoogleIAB.init(key);
		// Listen to all events for illustration purposes
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		
		onTimeclick = false;
		
		//QUERY INVENTORY
		string[] skus = new string[]{"com.obrono.hillclimbtransport.noads","com.obrono.hillclimbtransport.unlockalltrucks","com.obrono.hillclimbtransport.unlockalltrucksandlevels"};
		// The query runs asynchronously; owned products come back through
		// queryInventorySucceededEvent, which restores earlier purchases on this device.
		GoogleIAB.queryInventory(skus);
		
		//LOAD OBJECTS
		main_bg = GameObject.Find("MainBG").guiTexture;
		// Only the main background is sized to the full screen in raw pixels.
		main_bg.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		
		storetitle = GameObject.Find("storetitle").guiTexture;
		storetitle.transform.position = this._inittitlepos;
		// Each texture keeps its own inset width and height, passed through menu.scaledRect with a
		// 0,0 origin, so it is drawn from its transform position at the scaled size.
		storetitle.pixelInset = menu.scaledRect(0, 0, storetitle.gameObject.guiTexture.pixelInset.width, storetitle.gameObject.guiTexture.pixelInset.height);
		
		background = GameObject.Find("BG").guiTexture;
		background.pixelInset = menu.scaledRect(0, 0, background.gameObject.guiTexture.pixelInset.width, background.gameObject.guiTexture.pixelInset.height);
		
		home = GameObject.Find("home").guiTexture;
		home.pixelInset = menu.scaledRect(0, 0, home.gameObject.guiTexture.pixelInset.width, home.gameObject.guiTexture.pixelInset.height);
		
		moregames = GameObject.Find("moregames").guiTexture;
		moregames.pixelInset = menu.scaledRect(0, 0, moregames.gameObject.guiTexture.pixelInset.width, moregames.gameObject.guiTexture.pixelInset.height);
		
		
		trucks = GameObject.Find("trucks").guiTexture;
		trucks.pixelInset = menu.scaledRect(0, 0, trucks.gameObject.guiTexture.pixelInset.width, trucks.gameObject.guiTexture.pixelInset.height);
		
		this.levels = GameObject.Find("levels").guiTexture;
		this.levels.pixelInset = menu.scaledRect(0, 0, levels.gameObject.guiTexture.pixelInset.width, levels.gameObject.guiTexture.pixelInset.height);
		noads = GameObject.Find("Noads").guiTexture;
		noads.pixelInset = menu.scaledRect(0, 0, noads.gameObject.guiTexture.pixelInset.width, noads.gameObject.guiTexture.pixelInset.height);

		lockTex1 = GameObject.Find("lock1").guiTexture;
		lockTex1.pixelInset = menu.scaledRect(0, 0, lockTex1.gameObject.guiTexture.pixelInset.width, lockTex1.gameObject.guiTexture.pixelInset.height);

		lockTex2 = GameObject.Find("lock2").guiTexture;
		lockTex2.pixelInset = menu.scaledRect(0, 0, lockTex2.gameObject.guiTexture.pixelInset.width, lockTex2.gameObject.guiTexture.pixelInset.height);

		lockTex3 = GameObject.Find("lock3").guiTexture;
		lockTex3.pixelInset = menu.scaledRect(0, 0, lockTex3.gameObject.guiTexture.pixelInset.width, lockTex3.gameObject.guiTexture.pixelInset.height);
		
		
		
		//ITWEENS
		iTween.FadeTo(background.gameObject, iTween.Hash("alpha",1,"time",0.5,"delay",0,"easetype","easeincubic"));
		iTween.MoveTo(storetitle.gameObject, iTween.Hash("x",this._titlePos.x,"y",this._titlePos.y,"z",this._titlePos.z,"time",0.5,"delay",0,"easetype","easeOutQuint"));
		iTween.MoveTo(home.gameObject, iTween.Hash("x",this._homepos.x,"y",this._homepos.y,"z",this._homepos.z,"time",0.5,"delay",1.5,"easetype","easeOutQuint"));		
		iTween.MoveTo(moregames.gameObject, iTween.Hash("x",this._MGpos.x,"y",this._MGpos.y,"z",this._MGpos.z,"time",0.5,"delay",1.5,"easetype","easeOutQuint"));		
		
		iTween.MoveTo(trucks.gameObject, iTween.Hash("x",this._truckspos.x,"y",this._truckspos.y,"z",this._truckspos.z,"time",0.75,"delay",0.5,"easetype","easeOutQuint"));
		iTween.MoveTo(levels.gameObject, iTween.Hash("x",this._levelspos.x,"y",this._levelspos.y,"z",this._levelspos.z,"time",0.75,"delay",0.5,"easetype","easeOutQuint"));
		iTween.MoveTo(noads.gameObject, iTween.Hash("x",this._noadspos.x,"y",this._noadspos.y,"z",this._noadspos.z,"time",0.75,"delay",0.5,"easetype","easeOutQuint"));		
		
		iTween.MoveTo(lockTex1.gameObject, iTween.Hash("x",this._lock1pos.x,"y",this._lock1pos.y,"z",this._lock1pos.z,"time",0.75,"delay",1,"easetype","easeOutQuint"));		
		iTween.MoveTo(lockTex2.gameObject, iTween.Hash("x",this._lock2pos.x,"y",this._lock2pos.y,"z",this._lock2pos.z,"time",0.75,"delay",1,"easetype","easeOutQuint"));		
		iTween.MoveTo(lockTex3.gameObject, iTween.Hash("x",this._lock3pos.x,"y",this._lock3pos.y,"z",this._lock3pos.z,"time",0.75,"delay",1,"easetype","easeOutQuint"));		
	}
	
	void Update()
	{
		// Fires only on the frame the left button or touch goes down, so holding does not repeat
		// the action.
		if(Input.GetMouseButtonDown(0))
		{	
			// While the more-games web view is open, clicks are ignored so they do not reach the
			// store buttons under it.
			if(WebViewTest.ismoreGamesShowing)
			{
				return;
			}
			MovementControl(Input.mousePosition);
		}
	}
	
	//REMOVE ALL EVENT LISTENERS
	void OnDisable()
	{
		// The manager events are static, so handlers left attached would keep this component alive
		// and run against textures that belong to an unloaded scene.
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
	}

	void MovementControl(Vector2 position)
	{
		// These are separate ifs, not else-ifs, so one click can match more than one rectangle.
		if(home.GetScreenRect().Contains(position))
		{	
			//HOME BUTTON
			GameObject.Find("ButtonclickSound").audio.Play();
			Application.LoadLevel("menu");
		}
		// A lock can be bought only while it is active; checkLocks deactivates the locks of owned
		// products. Setting onTimeclick means only the first matching lock on a click starts a
		// purchase.
		if(lockTex2.GetScreenRect().Contains(position) && !onTimeclick && lockTex2.gameObject.activeInHierarchy)
		{
			//REMOVE ADS SPEND CASH
			GameObject.Find("ButtonclickSound").audio.Play();
			GoogleIAB.purchaseProduct("com.obrono.hillclimbtransport.noads", "payload that gets stored and returned");
			onTimeclick = true;
		}

		if(lockTex1.GetScreenRect().Contains(position) && !onTimeclick && lockTex1.gameObject.activeInHierarchy)
		{
			//UNLOCK TRUCKS SPEND CASH
			GameObject.Find("ButtonclickSound").audio.Play();
			GoogleIAB.purchaseProduct("com.obrono.hillclimbtransport.unlockalltrucks", "payload that gets stored and returned");
			onTimeclick = true;
		}

		if(lockTex3.GetScreenRect().Contains(position) && !onTimeclick && lockTex3.gameObject.activeInHierarchy)
		{
			//UNLOCK TRUCKS AND LEVELS SPEND CASH
			GameObject.Find("ButtonclickSound").audio.Play();
			GoogleIAB.purchaseProduct("com.obrono.hillclimbtransport.unlockalltrucksandlevels", "payload that gets stored and returned");
			onTimeclick = true;
		}
		
		
		if(moregames.GetScreenRect().Contains(position))
		{
			gameConfigs.moreGames();	
		}
	}

	/// <summary>
	/// A lock is hidden only when all of its flags are the string "true". A missing key reads as an
	/// empty string, which keeps the lock shown. The trailing lock checks use Unity's null test, so
	/// nothing happens before the lock textures are found.
	/// </summary>
	void checkLocks()
	{
		//single buttons
		if(PlayerPrefs.GetString(gameEnum.NoAds)== "true" && lockTex2)
		{
			lockTex2.gameObject.SetActive(false);
		}
		
		if( PlayerPrefs.GetString(gameEnum.Truck2UnLocked)== "true" && PlayerPrefs.GetString(gameEnum.Truck3UnLocked)== "true" && PlayerPrefs.GetString(gameEnum.Truck4UnLocked)== "true" && 
		   PlayerPrefs.GetString(gameEnum.Truck5UnLocked)== "true" && PlayerPrefs.GetString(gameEnum.Truck6UnLocked)== "true" && PlayerPrefs.GetString(gameEnum.Truck7UnLocked)== "true" && lockTex1)
		{
			lockTex1.gameObject.SetActive(false);
		}
		
		// The trucks-and-levels lock also needs the stored level count to be at least 15.
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 15 && PlayerPrefs.GetString(gameEnum.Truck2UnLocked)== "true" && PlayerPrefs.GetString(gameEnum.Truck3UnLocked)== "true" && PlayerPrefs.GetString(gameEnum.Truck4UnLocked)== "true" && 
		   PlayerPrefs.GetString(gameEnum.Truck5UnLocked)== "true" && PlayerPrefs.GetString(gameEnum.Truck6UnLocked)== "true" && PlayerPrefs.GetString(gameEnum.Truck7UnLocked)== "true"
		     && lockTex3)
		{
			lockTex3.gameObject.SetActive(false);
		}
	}
	
	#region Billing
	// the first parameter is the error string, the second is the error code (see the IabHelper class for error code constants)
	void purchaseFailedEvent( string error, int code )
	{
		// A failed purchase frees the guard and queries the inventory again, so products already
		// owned are still granted through queryInventorySucceededEvent.
		onTimeclick = false;
		//QUERY INVENTORY
		string[] skus = new string[]{"com.obrono.hillclimbtransport.noads","com.obrono.hillclimbtransport.unlockalltrucks","com.obrono.hillclimbtransport.unlockalltrucksandlevels"};
		GoogleIAB.queryInventory(skus);
	}

	void queryInventoryFailedEvent( string error )
	{
	}

	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		Debug.Log(string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
		Prime31.Utils.logObject( skus );
		//CONDITIONS TO CHANGE VALUES
		foreach(GooglePurchase pr in purchases)
		{
			if(pr.productId == "com.obrono.hillclimbtransport.noads")
			{
				PlayerPrefs.SetString(gameEnum.NoAds,"true");
			}
			if(pr.productId == "com.obrono.hillclimbtransport.unlockalltrucks")
			{
				PlayerPrefs.SetString(gameEnum.Truck2UnLocked,"true");
				PlayerPrefs.SetString(gameEnum.Truck3UnLocked,"true");
				PlayerPrefs.SetString(gameEnum.Truck4UnLocked,"true");
				PlayerPrefs.SetString(gameEnum.Truck5UnLocked,"true");
				PlayerPrefs.SetString(gameEnum.Truck6UnLocked,"true");
				PlayerPrefs.SetString(gameEnum.Truck7UnLocked,"true");
				print("kk22 unlocking all from store");
			}
			if(pr.productId == "com.obrono.hillclimbtransport.unlockalltrucksandlevels")
			{
				// Writing 15 meets the >= 15 test in checkLocks, so lock3 is hidden after the
				// loop.
				PlayerPrefs.SetInt(gameEnum.LevelsUnlocked,15);
				PlayerPrefs.SetString(gameEnum.Truck2UnLocked,"true");
				PlayerPrefs.SetString(gameEnum.Truck3UnLocked,"true");
				PlayerPrefs.SetString(gameEnum.Truck4UnLocked,"true");
				PlayerPrefs.SetString(gameEnum.Truck5UnLocked,"true");
				PlayerPrefs.SetString(gameEnum.Truck6UnLocked,"true");
				PlayerPrefs.SetString(gameEnum.Truck7UnLocked,"true");
				print("kk 1unlocking all from store");
			}
		}
		// Re-evaluates all three locks from the flags just written, hiding any lock whose product
		// is owned.
		checkLocks();
	}
	
	void purchaseSucceededEvent(GooglePurchase purchase)
	{
		// Cleared first, so any purchase result allows the next tap.
		onTimeclick = false;
		if(purchase.productId == "com.obrono.hillclimbtransport.noads")
		{
			PlayerPrefs.SetString(gameEnum.NoAds,"true");
			// Hides the lock at once instead of waiting for the checkLocks call below.
			lockTex2.gameObject.SetActive(false);
		}
		if(purchase.productId == "com.obrono.hillclimbtransport.unlockalltrucks")
		{
			PlayerPrefs.SetString(gameEnum.Truck2UnLocked,"true");
			PlayerPrefs.SetString(gameEnum.Truck3UnLocked,"true");
			PlayerPrefs.SetString(gameEnum.Truck4UnLocked,"true");
			PlayerPrefs.SetString(gameEnum.Truck5UnLocked,"true");
			PlayerPrefs.SetString(gameEnum.Truck6UnLocked,"true");
			PlayerPrefs.SetString(gameEnum.Truck7UnLocked,"true");
			lockTex1.gameObject.SetActive(false);
			print("kk 444unlocking all from store");
		}
		if(purchase.productId == "com.obrono.hillclimbtransport.unlockalltrucksandlevels")
		{
			// This bundle grants the same truck flags as the trucks-only product, plus the level
			// count.
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked,15);
			PlayerPrefs.SetString(gameEnum.Truck2UnLocked,"true");
			PlayerPrefs.SetString(gameEnum.Truck3UnLocked,"true");
			PlayerPrefs.SetString(gameEnum.Truck4UnLocked,"true");
			PlayerPrefs.SetString(gameEnum.Truck5UnLocked,"true");
			PlayerPrefs.SetString(gameEnum.Truck6UnLocked,"true");
			PlayerPrefs.SetString(gameEnum.Truck7UnLocked,"true");
			lockTex3.gameObject.SetActive(false);
			print("kk333 unlocking all from store");
		}
		// Also hides locks granted as a side effect. For example, buying the trucks-and-levels
		// bundle sets Truck2 to Truck7 to "true", which meets lockTex1's condition, so the trucks
		// lock disappears as well.
		checkLocks();
		
	}
	#endregion
}
