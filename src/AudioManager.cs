/*
 * Plays sound effects and music through two AudioSource components on a scene object named
 * "AudioManager", telling them apart by their playOnAwake flag. The source without playOnAwake
 * plays effects, and the source with it plays the background music. Static accessors find and
 * cache the manager and both sources on first use, so any script can call PlaySound with a clip
 * field read from Instance(). On Start, the saved sound and music switches in GameData enable or
 * disable each source.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

	static AudioManager sharedInstance;

	static AudioSource sharedAudioSouce;
	static AudioSource sharedAudioSouceBackground;

	public AudioSource audioSource;

	public AudioClip musicBackground;
	public AudioClip[] collapseLevel1_1;
	public AudioClip[] collapseLevel1_2;

	public AudioClip[] collapseLevel2_1;
	public AudioClip[] collapseLevel2_2;

	public AudioClip[] collapseLevel3_1;
	public AudioClip[] collapseLevel3_2;

	public AudioClip bombExploded;
	public AudioClip outOfMove;

	public AudioClip buttonClicked;
	public AudioClip fingerMove;
	public AudioClip drop;
	public AudioClip returned;
	public AudioClip newBlocks;
	public AudioClip gameOver;

	public AudioClip bombOpen;
	public AudioClip newMagicHat;

	/// <summary>
	/// Looks up the object by name once and caches its component, so a scene object named
	/// "AudioManager" must exist when this is first called.
	/// </summary>
	public static AudioManager Instance(){

		if (sharedInstance == null) {
			GameObject obj = GameObject.Find("AudioManager");
			sharedInstance = obj.GetComponent<AudioManager>();
		}

		return sharedInstance;
	}

	public static AudioSource AudioSource(){
		// If no source has playOnAwake off, the cache stays null and the search runs again on
		// every call.
		if (sharedAudioSouce == null) {
			GameObject obj = GameObject.Find ("AudioManager");
			AudioSource [] arr = obj.GetComponents<AudioSource> ();
			foreach (var item in arr) {
				if (!item.playOnAwake){
					sharedAudioSouce = item;
					break;
				}
				
			}

		}

		return sharedAudioSouce;
	}

	public static AudioSource AudioSourceBackground(){
		if (sharedAudioSouceBackground == null) {
			GameObject obj = GameObject.Find ("AudioManager");
			AudioSource [] arr = obj.GetComponents<AudioSource> ();
			foreach (var item in arr) {
				if (item.playOnAwake){
					sharedAudioSouceBackground = item;
					break;
				}
				
			}
			
		}
		
		return sharedAudioSouceBackground;
	}

	public static void PlaySound(AudioClip clip)
	{
		// PlayOneShot lets clips overlap on the one effects source instead of cutting off the clip
		// already playing.
		AudioSource ().PlayOneShot (clip);
	}

	// Use this for initialization
	void Start () {
		UpdateSound ();
		UpdateMusic ();
	}
	
	public static void UpdateSound()
	{
		GameData gameData = GameData.getSharedGamedata ();
		bool isSoundOn = !gameData.isSoundOff;

		// Every effect goes through this same source, so disabling it silences all of them.
		AudioSource ().enabled = isSoundOn;
	}

	public static void UpdateMusic()
	{
		GameData gameData = GameData.getSharedGamedata ();
		bool isMusicOn = !gameData.isMusicOff;
		
		AudioSourceBackground().enabled = isMusicOn;
	}


	void Awake () {
		// Keeps the manager alive across scene loads, so the cached static references stay valid.
		DontDestroyOnLoad (this);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
