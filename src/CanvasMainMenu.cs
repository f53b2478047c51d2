/*
 * Drives the home screen, where each button logs an analytics event and then opens a canvas, the
 * leaderboard, the store page, a purchase or a theme change. The play buttons open the new-game
 * canvas, which picks the mode and loads the scene. Board size and the hex flag must therefore be
 * set before that canvas is created.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;


public class CanvasMainMenu : CanvasGame {

	public GameObject lightObject;
	// Use this for initialization
	public override void Start () {
		base.Start ();

        GlobalServices.googleAnalytics.LogScreen("Home");

		// Spins the light object to -180 degrees on Z over 5 seconds, looping without end.
		iTween.RotateTo (lightObject, iTween.Hash("rotation",new Vector3(0,0,-180), "time",5f,  "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.loop ));
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void ButtonPlay1010(int size){
        GlobalServices.googleAnalytics.LogEvent("Home", "Click", "Play 1010 - " + size +"x" + size, 0);

		// Applies to square boards only: size 8 gives an 8x8 matrix. The hex button leaves these
		// values as they were.
		Board.matrixWidth = Board.matrixHeight =  size;

		ButtonPlay (false);
	}

	public void ButtonPlayHex(){
		ButtonPlay (true);
	}

	public void ButtonPlay(bool isHex){
		GameObject objectCache = Resources.Load ("Prefab/CanvasNewGame") as GameObject;
		GameObject go = Instantiate (objectCache);
		// Set right after Instantiate, before the new canvas's Start runs, where isHex hides the
		// hard-mode button.
		go.GetComponent<CanvasNewGame>().isHex = isHex;
	}

	public void ButtonLeader(){
        GlobalServices.googleAnalytics.LogEvent("Home", "Click", "Leaderboard", 0);

        Social.ShowLeaderboardUI ();
	}
	
	public void ButtonSettings () {

        GlobalServices.googleAnalytics.LogEvent("Home", "Click", "Settings", 0);

        GameObject objectCache = Resources.Load ("Prefab/CanvasSelectSkin") as GameObject;
		Instantiate (objectCache);
	}

	public void ButtonRate () {

        GlobalServices.googleAnalytics.LogEvent("Home", "Click", "Rate", 0);

        Application.OpenURL ("market://details?id=com.dorlario.blockfruit");
	}

	public void ButtonNoAds()
	{
		GameData gameData = GameData.getSharedGamedata ();
		// While ads are still on, this starts the remove-ads purchase; once ads are removed, only
		// a notice canvas appears.
		if (gameData.isAdmobEnable) {
            GlobalServices.googleAnalytics.LogEvent("Home", "Click", "Remove Ads", 0);

            Soomla.Store.StoreInventory.BuyItem (InAppAssets.REMOVE_ADS_PRODUCT_ID);
		} else {
			GameObject objectCache = Resources.Load ("Prefab/CanvasDidRemoveAds") as GameObject;
			Instantiate (objectCache);
		}
	}

    public void ButtonToogleDayNight()
    {
        GlobalServices.googleAnalytics.LogEvent("Home", "Click", "Change Day/Night Mode", 0);

        ThemeModeController.ToogleThemeMode();
    }
    
}
