/*
 * Serves as a persistent service hub. On Awake it keeps itself, the store event object and the
 * analytics object across scene loads. On Start it handles progress data, exposes the analytics
 * tracker through a static field, hooks store purchase events, starts the store and signs in to
 * Google Play Games. It also applies purchases, opens the exit dialog on the back key and shows an
 * interstitial when the app resumes.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Collections.Generic;

using GooglePlayGames;

using Soomla.Store;

public class GlobalServices : MonoBehaviour {

    public GameObject canvasExitGamePrefab;

    /// <summary>
    /// Assigned in Start; screens reach it statically to log events.
    /// </summary>
    public static GoogleAnalyticsV3 googleAnalytics;

    /// <summary>
    /// Only index 1 holds an ID, so looking up index 0 or 2 gives null.
    /// </summary>
    public static string[] leaderboards_hard_mode = new string[] {
		null,
		"LEADERBOARD_HARD_MODE_ID",
		null
	};

	public static string[] leaderboards_rotate_mode = new string[] {
		null,
		"LEADERBOARD_ROTATE_MODE_ID",
		null
	};

	public static string[] leaderboards_bomb_mode = new string[] {
		null,
		"LEADERBOARD_BOMB_MODE_ID",
		null
	};

	public static string[] leaderboards_classic_mode = new string[] {
		null,
		"LEADERBOARD_CLASSIC_MODE_ID",
		null
	};

	// Use this for initialization
	void Start () {

		ProgressData.getSharedProgressData ();
		SaveLoadProgress.SaveGame ();

        googleAnalytics = GameObject.Find("GAv3").GetComponent<GoogleAnalyticsV3>();

        //SoomlaStore events subscribe:
        Soomla.Store.StoreEvents.OnMarketPurchase += onMarketPurchase;
		Soomla.Store.StoreEvents.OnMarketPurchaseCancelled += onMarketPurchaseCancelled;
		Soomla.Store.StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
		
		// Initialized after the handlers are attached, so events raised while the store starts up
		// reach them.
		Soomla.Store.SoomlaStore.Initialize(new InAppAssets());

		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate();
		Social.localUser.Authenticate((bool success) => {
			if(success){
				Debug.Log("Login Sucess");
			}
			else{
				Debug.Log("Login failed");
			}
		});
	}

	void Awake () {
		
		DontDestroyOnLoad(this);
		
		// These objects are found by name, so they must exist in the scene where this script first
		// wakes.
		DontDestroyOnLoad(GameObject.Find ("StoreEvents"));

        DontDestroyOnLoad(GameObject.Find("GAv3"));
	}

	public void onSoomlaStoreInitialized()
	{
	}

	public void onMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra)
	{
		if (pvi.ItemId == InAppAssets.REMOVE_ADS_PRODUCT_ID) {
			GameObject advertice = GameObject.Find("Admob");
			advertice.GetComponent<GoogleMobileAdsDemoScript>().RemoveAd();
		} else if (pvi.ItemId == InAppAssets.THREE_MAGIC_HATS) {
			
			// During a square game the controller adds the hats, so the running game sees them;
			// otherwise the saved count goes up by 3.
			if (GameController.sharedGameController != null) {
				GameController.sharedGameController.BuyMagicHat();
			} else {
				GameData.getSharedGamedata().numMagicHat += 3;	
			}

		}
		// Saves after every purchase, which includes the isAdmobEnable change made by RemoveAd.
		SaveLoad.SaveGame ();
	}

	public void onMarketPurchaseCancelled(PurchasableVirtualItem pvi)
	{
	}

	// Update is called once per frame
	void Update () {

		if (Input.GetKeyUp (KeyCode.Escape)) {
			// Keeps at most one exit dialog open: the prefab is created only while no instance is
			// registered.
			if (CanvasExitGame.shareInstance == null) {
				Instantiate (canvasExitGamePrefab);
			}
		}

	}

	void OnApplicationPause (bool pauseStatus)
	{
		// pauseStatus is false when the app returns to the foreground.
		if (!pauseStatus) {

			GameData gameData = GameData.getSharedGamedata ();
			if (gameData.isAdmobEnable) {
				GameObject advertice = GameObject.Find("Admob");
				advertice.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
			}

		}
	}

}
