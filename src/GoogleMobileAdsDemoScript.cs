/*
 * Manages ads. On Start, if ads are still enabled in GameData, it loads a bottom smart banner and
 * an interstitial and shows the banner. ShowInterstitial displays the interstitial when it is
 * ready, and RemoveAd turns ads off and destroys both. Closing an interstitial starts loading a
 * fresh one for the next request. The object survives scene loads, and other scripts reach it by
 * finding the "Admob" object.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;
using Soomla.Store;

public class GoogleMobileAdsDemoScript : MonoBehaviour {

	/// <summary>
	/// Gates ShowInterstitial and stays false until the first request arrives.
	/// </summary>
	bool showInters = false;

	static string outputMessage = string.Empty;

	public static string OutputMessage {
		set { outputMessage = value; }
	}

	private BannerView bannerView;
	private InterstitialAd interstitial;

	void Awake () {
		DontDestroyOnLoad(this);
	}

	// Use this for initialization
	void Start () {
		StartAdmob ();
	}
	
	public void StartAdmob(){
		GameData gameData = GameData.getSharedGamedata ();
		if (gameData.isAdmobEnable) {
			RequestBanner ();
			RequestInterstitial ();
			
			// Reached only on the enabled path, right after bannerView was created.
			bannerView.Show ();
		}
	}

	public void RemoveAd(){
		GameData gameData = GameData.getSharedGamedata ();
		// Only the in-memory flag changes here; the purchase handler in GlobalServices saves it
		// afterwards.
		gameData.isAdmobEnable = false;
		
		if (bannerView != null) {
			bannerView.Destroy ();
		}
		
		if (interstitial != null) {
			interstitial.Destroy ();
		}
	}

	void OnGUI(){
	}

	private void RequestBanner()
	{
		string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
		// Requests a smart banner sized to the screen width and docked at the bottom.
		bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
		// Register for ad events.
		bannerView.OnAdLoaded += HandleAdLoaded;
		bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
		bannerView.OnAdClosed += HandleAdClosed;

		bannerView.LoadAd(createAdRequest());
	}

	private void RequestInterstitial()
	{
		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		interstitial = new InterstitialAd(adUnitId);
		// Register for ad events.
		interstitial.OnAdLoaded += HandleInterstitialLoaded;
		interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.OnAdClosed += HandleInterstitialClosed;

		interstitial.LoadAd(createAdRequest());
	}

	/// <summary>
	/// The same request, with no targeting set, serves both the banner and the interstitial.
	/// </summary>
	private AdRequest createAdRequest()
	{
		return new AdRequest.Builder().Build();

	}

	/// <summary>
	/// The first call after launch only arms the flag and shows nothing; every later call shows the
	/// ad if it is loaded. For example, the first game over shows no ad and the second does, and a
	/// resume in between also counts as a call.
	/// </summary>
	public void ShowInterstitial()
	{
		if (!showInters) {
			showInters = true;
			return;
		}

		// An ad that is not loaded yet is skipped with a log message instead of being shown.
		if (interstitial != null && interstitial.IsLoaded()) {
			interstitial.Show();
		} else {
			print("Interstitial is not ready yet.");
		}
	}

	#region Banner callback handlers

	public void HandleAdLoaded(object sender, EventArgs args)
	{
		print("HandleAdLoaded event received.");
	}
	
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}

	
	public void HandleAdOpened(object sender, EventArgs args)
	{
		print("HandleAdOpened event received");
	}

	void HandleAdClosing(object sender, EventArgs args)
	{
		print("HandleAdClosing event received");
	}
	
	public void HandleAdClosed(object sender, EventArgs args)
	{
		print("HandleAdClosed event received");
	}

	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		print("HandleAdLeftApplication event received");
	}

	#endregion

	#region Interstitial callback handlers

	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		print("HandleInterstitialLoaded event received.");
	}

	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}

	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		print("HandleInterstitialOpened event received");
	}

	void HandleInterstitialClosing(object sender, EventArgs args)
	{
		print("HandleInterstitialClosing event received");
	}

	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		print("HandleInterstitialClosed event received");

		// An interstitial is shown only once, so a new one is requested for the next show.
		RequestInterstitial();
	}

	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		print("HandleInterstitialLeftApplication event received");
	}

	#endregion
}
