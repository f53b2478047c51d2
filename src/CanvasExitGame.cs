/*
 * Exit dialog: Yes quits; No shrinks the panel, then the base class destroys the canvas.
 */
using UnityEngine;

public class CanvasExitGame : CanvasGame {

	public static CanvasExitGame shareInstance;

	void Awake () {
		shareInstance = this;
	}

	public void ButtonYes () {
		Application.Quit ();
	}

	public void ButtonNo () {
		HidePanelMain ();
	}
}
