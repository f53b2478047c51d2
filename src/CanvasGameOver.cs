/*
 * Shows the game-over screen. On Start, a message panel drops in from above the screen with a
 * bounce, and after a fade callback it is swapped for the main panel. The main panel counts the
 * final score up and may show an interstitial ad. The restart and home buttons log an analytics
 * event and hide the panel. Restart then restarts the square or hex controller chosen by the
 * shared isHex flag, and home loads the main menu.
 */
using UnityEngine;

using UnityEngine.UI;

public class CanvasGameOver : CanvasGame {

	public Image mainImage;
	public GameObject panelMessage;
	public Sprite spriteBombExplodedMsg;

	public Text textMessage;
	public Text textFinalPoints;

	public Sprite spriteBombExploded;
	/// <summary>
	/// Set before Start runs to swap in the bomb artwork and the bomb message.
	/// </summary>
	public bool isBombExplode = false;

	public GameObject panelLeftHand;
	public GameObject panelRightHand;

	ParticleSystem par1;
	ParticleSystem par2;

	// Use this for initialization
	public override void Start () {
        GlobalServices.googleAnalytics.LogScreen("Game Over");

		AudioManager.PlaySound (AudioManager.Instance ().outOfMove);

		if (isBombExplode) {
			mainImage.sprite = spriteBombExploded;
			textMessage.text = "BOMB EXPLODED";
		}

		// newY is half the screen height plus half the panel height. With a 1920-pixel screen and
		// a 400-pixel panel it is 960 + 200 = 1160, so the panel is pushed 1160 up and then
		// tweened back down by the same amount to where it was placed.
		Vector3 pos = panelMessage.transform.position;
		float newY = (Screen.height/2f) + (panelMessage.GetComponent<RectTransform>().rect.height/2);
		pos = pos + new Vector3(0,newY,0);
		panelMessage.transform.position =  pos;
		iTween.MoveBy(panelMessage.gameObject, iTween.Hash("amount", new Vector3(0,-newY,0), "time", 0.5f, "easeType", iTween.EaseType.easeInOutBounce));
		// The fade starts after a 1.5 s delay and calls DidShowPanelMessage by name on this object
		// when it ends, so renaming that method breaks the hand-off to the main panel.
		iTween.FadeTo(panelMessage.gameObject, iTween.Hash("alpha", 100f, "delay", 1.5f, "time", 0.5f,"onComplete", "DidShowPanelMessage", "onCompleteTarget", gameObject));
	}

	void Awake () {
	}

	public void CheckTest()
	{
		if (GameData.getSharedGamedata ().isHex) {
			
			GameControllerHex.sharedGameController.CheckGameOVer ();
		} else {
			
			GameController.sharedGameController.CheckGameOVer ();
		
		}
	}

	public void RestartTest()
	{
		if (GameData.getSharedGamedata ().isHex) {

			GameControllerHex.sharedGameController.RestartGame ();
		} else {

			GameController.sharedGameController.RestartGame ();

		}
	}

	/// <summary>
	/// The message panel is hidden before the main panel is activated, so the two never show
	/// together.
	/// </summary>
	void DidShowPanelMessage()
	{
		panelMessage.gameObject.SetActive (false);
		panelMain.gameObject.SetActive (true);
		ShowPanelMain ();
	}

	public override void DidShowPanelMain ()
	{
		AudioManager.PlaySound (AudioManager.Instance ().gameOver);
		
		float time = 0.5f;
		int currentPoint = 0;
		

		if (GameData.getSharedGamedata ().isHex) {
			currentPoint = GameControllerHex.sharedGameController.pointsScored;
		} else {
			currentPoint = GameController.sharedGameController.pointsScored;
		}

		// Counts the score label from 0 up to the final points over 0.5 seconds.
		StartCoroutine(Utilities.CoroutineIncreasePoint (textFinalPoints, time, 0, currentPoint));

		GameData gameData = GameData.getSharedGamedata ();
		// Skipped once ads are removed. GoogleMobileAdsDemoScript also ignores the first request
		// it receives.
		if (gameData.isAdmobEnable) {
			GameObject advertice = GameObject.Find("Admob");
			advertice.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
		}
	}


	// Update is called once per frame
	void Update () {
	    

	}

	public void RestartGame()
	{
        GlobalServices.googleAnalytics.LogEvent("Game Over", "Click", "Restart", 0);

		// The panel is hidden before the controller restarts the board.
		HidePanelMain ();

		if (GameData.getSharedGamedata ().isHex) {

			GameControllerHex.sharedGameController.RestartGame ();
		} else {

			GameController.sharedGameController.RestartGame ();

		}

	}

	public void BackToHome()
	{
        GlobalServices.googleAnalytics.LogEvent("Game Over", "Click", "Back To Home", 0);

        HidePanelMain();
		
		Application.LoadLevel ("MainMenuScene");
	}

	public override void HidePanelMain ()
	{
		base.HidePanelMain ();
	}
}
