/*
 * Runs a two-page tutorial: the first Next click swaps the first text block for the second and
 * sets the label to "2/2", and any later click closes the panel.
 */
using UnityEngine;

using UnityEngine.UI;

public class CanvasMagicHatTutorial : CanvasGame {

	public Text textPage;
	public Text textContent1;
	public Text textContent2;

	int page = 1;

	public void ButtonNextPage(){
		page ++;
		if (page == 2) {
			textContent1.gameObject.SetActive (false);
			textContent2.gameObject.SetActive (true);
			textPage.text = "2/2";
		} else {
			HidePanelMain ();
		}
	}

}
