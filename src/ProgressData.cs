/// <summary>
/// Loads one shared progress record from disk the first time it is requested; a missing or
/// unreadable file gives a new record.
/// </summary>
[System.Serializable]
public class ProgressData {

	private static ProgressData sharedProgressData;

	public bool isMagicHatTutorialShown;

	public static ProgressData getSharedProgressData () {
		if (sharedProgressData == null) {
			sharedProgressData = SaveLoadProgress.LoadGame ();
		}
		return sharedProgressData;
	}
}
