/*
 * Runs the cash shop screen. Start lays out the background, four cash-pack icons with labels, a
 * no-ads button, a home button and the coin counter, all sized from the screen width. It then
 * starts Google in-app billing through the Prime31 plugin and asks which items the player owns.
 * Tapping an icon launches a purchase, and a bought cash pack is consumed first. Only the consume
 * callback adds the pack's amount to the shared coin total, saves it and refreshes the label,
 * while a bought no-ads item sets a saved flag instead. The billing handlers are attached in Start
 * and detached in OnDestroy.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Prime31;

public class BuyCashScript : MonoBehaviour
{

	GUITexture homebtn;
	GUITexture bg;
	GUITexture icon1;
	GUITexture icon2;
	GUITexture icon3;
	GUITexture icon4;
	GUITexture icon5;
	GUITexture itext1;
	GUITexture itext2;
	GUITexture itext3;
	GUITexture itext4;
	GUITexture itext5;
	GUITexture moneybag;
	GUIText coins;

	/// <summary>
	/// The screen size is cached once in Start, so the layout is not redone if the resolution
	/// changes later.
	/// </summary>
	int SWIDTH;
	int SHEIGHT;
	/// <summary>
	/// Set when a purchase is launched and cleared by the purchase success and failure handlers;
	/// only the no-ads button checks it before buying.
	/// </summary>
	bool onTimeclick;
	bool mgamesclicked = false;

	
	// Use this for initialization
	void Start () {

		SWIDTH = Screen.width;
		SHEIGHT = Screen.height;

		bg = GameObject.Find ("pagebg").guiTexture;
		// The inset is in pixels with the transform at the origin, so the background fills the
		// whole screen.
		bg.pixelInset = new Rect(0,0,SWIDTH,SHEIGHT);
		bg.transform.position = Vector3.zero;

		icon1 = GameObject.Find ("icon1").guiTexture; 
		// Width and height both scale with screen width so the icon keeps its shape: at 1280 px
		// wide it is 243.2 by 268.8 px. The position's x and y are fractions of the screen, and z
		// sets draw order.
		icon1.pixelInset = new Rect(0,0,SWIDTH*0.19f,SWIDTH*0.21f);
		icon1.transform.position = new Vector3(0.05f,0.5f,1f);
		
		
		icon2 = GameObject.Find ("icon2").guiTexture; 
		icon2.pixelInset = new Rect(0,0,SWIDTH*0.19f,SWIDTH*0.21f);
		icon2.transform.position = new Vector3(0.285f,0.5f,1f);
		
		icon3 = GameObject.Find ("icon3").guiTexture; 
		icon3.pixelInset = new Rect(0,0,SWIDTH*0.19f,SWIDTH*0.21f);
		icon3.transform.position = new Vector3(0.52f,0.5f,1f);
		
		icon4 = GameObject.Find ("icon4").guiTexture; 
		icon4.pixelInset = new Rect(0,0,SWIDTH*0.19f,SWIDTH*0.21f);
		icon4.transform.position = new Vector3(0.76f,0.5f,1f);

		itext1 = GameObject.Find ("itext1").guiTexture; 
		itext1.pixelInset = new Rect(0,0,SWIDTH*0.1f,SWIDTH*0.04f);
		// z of 2 draws the label above its icon at z 1.
		itext1.transform.position = new Vector3(0.1f,0.41f,2f);
		
		
		itext2 = GameObject.Find ("itext2").guiTexture; 
		itext2.pixelInset = new Rect(0,0,SWIDTH*0.1f,SWIDTH*0.04f);
		itext2.transform.position = new Vector3(0.33f,0.41f,2f);
		
		itext3 = GameObject.Find ("itext3").guiTexture; 
		itext3.pixelInset = new Rect(0,0,SWIDTH*0.1f,SWIDTH*0.04f);
		itext3.transform.position = new Vector3(0.565f,0.41f,2f);

		itext4 = GameObject.Find ("itext4").guiTexture; 
		itext4.pixelInset = new Rect(0,0,SWIDTH*0.1f,SWIDTH*0.04f);
		itext4.transform.position = new Vector3(0.81f,0.41f,2f);

		icon5 = GameObject.Find ("icon5").guiTexture; 
		icon5.pixelInset = new Rect(0,0,SWIDTH*0.3f,SWIDTH*0.14f);
		icon5.transform.position = new Vector3(0.37f,0.08f,1f);

		itext5 = GameObject.Find ("itext5").guiTexture; 
		itext5.pixelInset = new Rect(0,0,SWIDTH*0.11f,SWIDTH*0.04f);
		itext5.transform.position = new Vector3(0.51f,0.13f,2f);

		homebtn = GameObject.Find ("homebtn_texture").guiTexture;
		homebtn.pixelInset = new Rect(0,0,SWIDTH*0.10f,SWIDTH*0.10f);
		homebtn.transform.position = new Vector3(0.02f,0.02f,1f);

		moneybag = GameObject.Find ("moneybag").guiTexture;
		moneybag.pixelInset = new Rect(0,0,SWIDTH*0.05f,SWIDTH*0.05f);
		moneybag.transform.position = new Vector3(0.945f,0.91f,2.7f);

		coins = GameObject.Find ("Coins").guiText;
		// The font follows screen height: 720 px gives 28.8, which rounds up to 29.
		coins.fontSize = Mathf.CeilToInt(SHEIGHT * 0.04f);
		coins.transform.position = new Vector3(0.950f, 0.985f, 3f);
		coins.text = "" + GameController.COINSCOLLECTED;

		var key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
				// Billing must be initialised before the handlers below can receive anything and
				// before the inventory query.
				GoogleIAB.init( key );

				//listen for purchasing events
				GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
				GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
				GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;

		onTimeclick = false;

		var skus = new string[] {
			"com.timuzsolutions.cartransporter3d.noads",
			"com.timuzsolutions.cartransporter3d.40kcash",
			"com.timuzsolutions.cartransporter3d.80kcash",
			"com.timuzsolutions.cartransporter3d.300kcash",
			"com.timuzsolutions.cartransporter3d.650kcash",

		};
		// This query at start lets queryInventorySucceededEvent consume any cash pack that was
		// bought but never consumed, and restore the no-ads flag.
		GoogleIAB.queryInventory( skus );

	}
	
	/// <summary>
	/// The manager events are static, so without removing these handlers they would still run after
	/// this screen is gone and touch its destroyed coin label.
	/// </summary>
	void OnDestroy () {
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
	}

	/// <summary>
	/// Success only triggers a consume; coins are not added here, so a pack is credited once, when
	/// its consume succeeds.
	/// </summary>
	void purchaseSucceededEvent( GooglePurchase purchase ){

		onTimeclick = false; 

		if(purchase.productId == "com.timuzsolutions.cartransporter3d.noads") {
			// No-ads is not consumed, so it stays owned and the inventory query can set this flag
			// again later.
			PlayerPrefs.SetString(GameEnums.NoAdsDone,"true");
		}
		
		if(purchase.productId == "com.timuzsolutions.cartransporter3d.40kcash") {
			GoogleIAB.consumeProduct( purchase.productId );
		}
		
		
		if(purchase.productId == "com.timuzsolutions.cartransporter3d.80kcash") {
			GoogleIAB.consumeProduct( purchase.productId );
		}
		
		if(purchase.productId == "com.timuzsolutions.cartransporter3d.300kcash") {
			GoogleIAB.consumeProduct( purchase.productId );
		}
		
		if(purchase.productId == "com.timuzsolutions.cartransporter3d.650kcash") {
			GoogleIAB.consumeProduct( purchase.productId );
		}
	}
	
	/// <summary>
	/// Queries the inventory again after a failure, so a pack the store already counts as owned
	/// still gets consumed and credited.
	/// </summary>
	void purchaseFailedEvent( string error ){
		onTimeclick = false;
		var skus = new string[] {
			"com.timuzsolutions.cartransporter3d.noads",
			"com.timuzsolutions.cartransporter3d.40kcash",
			"com.timuzsolutions.cartransporter3d.80kcash",
			"com.timuzsolutions.cartransporter3d.300kcash",
			"com.timuzsolutions.cartransporter3d.650kcash",
			
		};
		GoogleIAB.queryInventory( skus );
	}

	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		// cashAmount returns 0 for no-ads or any unknown id, and the check below skips crediting
		// then.
		int amount = cashAmount( purchase.productId );
		if( amount > 0 ) {
			GameController.COINSCOLLECTED += amount;
			// The new total is saved under PLAYERMONEY straight away, so it is kept across
			// sessions.
			PlayerPrefs.SetInt("PLAYERMONEY", GameController.COINSCOLLECTED);
			coins.text = "" + GameController.COINSCOLLECTED;
		}
	}

	/// <summary>
	/// Maps each cash pack id to its coin amount, for example 300kcash to 300000; any other id
	/// gives 0.
	/// </summary>
	private static int cashAmount( string productId )
	{
		switch( productId ) {
			case "com.timuzsolutions.cartransporter3d.40kcash": return 40000;
			case "com.timuzsolutions.cartransporter3d.80kcash": return 80000;
			case "com.timuzsolutions.cartransporter3d.300kcash": return 300000;
			case "com.timuzsolutions.cartransporter3d.650kcash": return 650000;
			default: return 0;
		}
	}

	void queryInventoryFailedEvent( string error )
	{
		
	}

	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		
		// Each owned cash pack is consumed, and its coins are added when
		// consumePurchaseSucceededEvent follows.
		foreach (GooglePurchase purchase in purchases) {

			if(purchase.productId == "com.timuzsolutions.cartransporter3d.noads") {
					PlayerPrefs.SetString(GameEnums.NoAdsDone,"true");
			}
			
			if(purchase.productId == "com.timuzsolutions.cartransporter3d.40kcash") {
				GoogleIAB.consumeProduct( purchase.productId );
			}
			
			
			if(purchase.productId == "com.timuzsolutions.cartransporter3d.80kcash") {
				GoogleIAB.consumeProduct( purchase.productId );
			}
			
			if(purchase.productId == "com.timuzsolutions.cartransporter3d.300kcash") {
				GoogleIAB.consumeProduct( purchase.productId );
			}
			
			if(purchase.productId == "com.timuzsolutions.cartransporter3d.650kcash") {
				GoogleIAB.consumeProduct( purchase.productId );
			}
			

		}
	}
	
	
	// Update is called once per frame
	void Update () {

		// Taps are checked only on the frame the button goes down; mousePosition and GetScreenRect
		// are both in screen pixels.
		if(Input.GetMouseButtonDown(0)) {

				if(homebtn.GetScreenRect().Contains(Input.mousePosition)) {
						// The remaining checks still run in this frame after the level load is
						// requested.
						Application.LoadLevel("menu");
				}

				if(icon1.GetScreenRect().Contains(Input.mousePosition)) {
					print("clicked 1st");
					GoogleIAB.purchaseProduct("com.timuzsolutions.cartransporter3d.40kcash", "payload that gets stored and returned");
					onTimeclick = true;
				}

			if(icon2.GetScreenRect().Contains(Input.mousePosition)) {
				print("clicked 2st");
				GoogleIAB.purchaseProduct("com.timuzsolutions.cartransporter3d.80kcash", "payload that gets stored and returned");
				onTimeclick = true;
			}


				
			if(icon3.GetScreenRect().Contains(Input.mousePosition)) {
				print("clicked 3st");
				GoogleIAB.purchaseProduct("com.timuzsolutions.cartransporter3d.300kcash", "payload that gets stored and returned");
				onTimeclick = true;
			}
				
			if(icon4.GetScreenRect().Contains(Input.mousePosition)) {
				print("clicked 4st");
				GoogleIAB.purchaseProduct("com.timuzsolutions.cartransporter3d.650kcash", "payload that gets stored and returned");
				onTimeclick = true;
			}


				if(icon5.GetScreenRect().Contains(Input.mousePosition)) {
					print(" no adds clicked ");
				}


			// No-ads is bought only if no purchase is already pending and the button is active.
			if(icon5.GetScreenRect().Contains(Input.mousePosition) && !onTimeclick && icon5.gameObject.activeInHierarchy) {
					GoogleIAB.purchaseProduct("com.timuzsolutions.cartransporter3d.noads", "payload that gets stored and returned");
					onTimeclick = true;
			}			
			
		}
		
	}
}
