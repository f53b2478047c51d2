/*
 * Lets the player choose a game mode. Each mode button logs the choice, stores it and hides the
 * panel. When hiding finishes, the mode is written to the matching game controller and its scene
 * is loaded.
 */
using UnityEngine;

using UnityEngine.UI;

public class CanvasNewGame : CanvasGame {

	public Button buttonHard;

	public bool isHex = false;

	GameController.GameMode gameMode;

	// Use this for initialization
	void Start () {
		base.Start ();

		if (isHex) {
			// Hard mode is offered only on square boards.
			buttonHard.gameObject.SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	string GetGameName()
    {
		if (isHex) {
			return "Hex";
		}

		return "1010";
	}

	public void ButtonClassic()
	{
        GlobalServices.googleAnalytics.LogEvent("Home", "Play " + GetGameName(), "Classic", 0);

        gameMode = GameController.GameMode.Classic;
		HidePanelMain ();

	}

	public void ButtonBombMode()
	{
        GlobalServices.googleAnalytics.LogEvent("Home", "Play " + GetGameName(), "Bomb", 0);

        gameMode = GameController.GameMode.Bomb;
		HidePanelMain ();
	}

	public void ButtonHardMode()
	{
        GlobalServices.googleAnalytics.LogEvent("Home", "Play " + GetGameName(), "Hard", 0);

		
		gameMode = GameController.GameMode.Hard;
		HidePanelMain ();
	}

	public void ButtonRotateMode()
	{

        GlobalServices.googleAnalytics.LogEvent("Home", "Play " + GetGameName(), "Rotate", 0);

        gameMode = GameController.GameMode.CanRotate;
		HidePanelMain ();
	}

	public override void DidHidePanelMain ()
	{
		base.DidHidePanelMain ();

		// A scene loads only when a mode button stored a mode other than None. Closing the panel
		// without choosing leaves gameMode at the enum's default.
		if (gameMode != GameController.GameMode.None) {

			// The flag is stored in shared GameData before the theme and scene load, because
			// SkinData, for one, picks its sprite folder from it.
			GameData.getSharedGamedata ().isHex = isHex;
			ThemeModeController.InitTheme ();

			if (GameData.getSharedGamedata ().isHex) {
				GameControllerHex.gameMode = gameMode;
				Application.LoadLevel("GameSceneHex");
			} else {
				GameController.gameMode = gameMode;
				Application.LoadLevel("GameScene");
			}
		}
	}

}
