using UnityEngine;

public class ButtonAudioSource : MonoBehaviour {

	public AudioSource audioSource;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Play restarts the assigned source's clip from the beginning on every call.
	/// </summary>
	public void PlayButtonClicked() {
		audioSource.Play ();
	}
}
