/*
 * Base for pop-up canvases. On Start the main panel grows from zero to full size, and hiding it
 * shrinks it back and then destroys the whole object. iTween calls the overridable Did callbacks
 * by name on this object when each tween ends.
 */
using UnityEngine;

public class CanvasGame : MonoBehaviour {

	public GameObject panelMain;

	// Use this for initialization
	public virtual void Start () {
		ShowPanelMain ();
	}

	public void ShowPanelMain () {
		panelMain.transform.localScale = Vector3.zero;
		iTween.ScaleTo (panelMain, iTween.Hash ("scale", Vector3.one, "time", 0.3f, "easeType", iTween.EaseType.easeOutBack, "onComplete", "DidShowPanelMain", "onCompleteTarget", gameObject));
	}

	public virtual void DidShowPanelMain () {
	}

	public virtual void HidePanelMain () {
		iTween.ScaleTo (panelMain, iTween.Hash ("scale", Vector3.zero, "time", 0.3f, "easeType", iTween.EaseType.easeInBack, "onComplete", "DidHidePanelMain", "onCompleteTarget", gameObject));
	}

	public virtual void DidHidePanelMain () {
		Destroy (gameObject);
	}
}
