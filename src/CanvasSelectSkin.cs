/*
 * Shows the skin picker. Start tints each button's shape icon with its matching shape color and
 * marks the saved skin as selected. Pressing a button darkens only that button's background and
 * applies the skin through ThemeModeController. Back destroys the canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasSelectSkin : MonoBehaviour {

	public Button[] buttons;
	public GameObject mainPanel;

	// Use this for initialization
	void Start () {
		
		mainPanel.GetComponent<Image> ().color = Camera.main.backgroundColor;
		int index = 0;
		foreach (var item in buttons) {
			
			// GetComponentsInChildren lists the button's own Image first, so index 0 is the
			// background and index 1 is the shape icon; each button needs both.
			Image[] imgs = item.GetComponentsInChildren<Image> ();
			Image imgBgr = imgs [0];
			imgBgr.color = Utilities.getColorFromRGB (160, 160, 160);

			Image imgShape = imgs [1];
			// Button i takes shape color i, so shapeColors needs at least as many entries as there
			// are buttons.
			imgShape.color = BlockRandomData.getSharedInstance ().shapeColors [index];
			index++;
		}

		GameData gameData = GameData.getSharedGamedata ();
		// This also logs a ChangeSkin event each time the screen opens.
		ButtonSelect (gameData.currentSkinIndex);

	}
	
	// Update is called once per frame
	void Update () {
	   
	}

	public void ButtonSelect(int index)
	{
        GlobalServices.googleAnalytics.LogEvent("Home", "Settings", "ChangeSkin", index);

        int i=0;
		foreach (var item in buttons) {

			Image[] imgs = item.GetComponentsInChildren<Image> ();
			Image imgBgr = imgs [0];
			
			if (index != i) {
				imgBgr.color = Utilities.getColorFromRGB(160, 160, 160);
			}else
				imgBgr.color = Utilities.getColorFromRGB(100, 100, 100);

			i++;
		}

		ThemeModeController.UpdateToSkinIndex (index);
	}

	public void ButtonBack(){
		Destroy (gameObject);
	}

}
