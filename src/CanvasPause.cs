/*
 * Provides the pause menu over a running game. Restart hides the panel and restarts the active
 * controller, and Home loads the main menu. Hiding the panel sets the active controller's game
 * state back to Playing.
 */
using UnityEngine;



public class CanvasPause : CanvasGame {



	// Use this for initialization
	public override void Start () {
		base.Start ();
	}
	
	// Update is called once per frame
	void Update () {
	   
	}

	public void RestartGame()
	{
        GlobalServices.googleAnalytics.LogEvent("Pause Game", "Click", "Restart", 0);

        HidePanelMain();

		if (GameData.getSharedGamedata ().isHex) {
			GameControllerHex.sharedGameController.RestartGame ();
		} else {
			GameController.sharedGameController.RestartGame ();

		}
	}

	public void BackToHome()
	{
        GlobalServices.googleAnalytics.LogEvent("Pause Game", "Click", "Back To Home", 0);

        // Unlike restart, the panel is not hidden first, because loading the scene replaces it.
        Application.LoadLevel ("MainMenuScene");
	}

	public override void DidHidePanelMain ()
	{
		if (GameData.getSharedGamedata ().isHex) {
			// Both controllers use the GameController.GameState enum, and the state is set before
			// the base hide logic runs.
			GameControllerHex.gameState = GameController.GameState.Playing;
		} else {
			GameController.gameState = GameController.GameState.Playing;
		}

		base.DidHidePanelMain ();
	}

}
