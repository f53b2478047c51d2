/*
 * Sets the main camera's background from one fixed SkinData. Toggling day mode or choosing a skin
 * saves GameData and then calls InitTheme again.
 */
using UnityEngine;

public static class ThemeModeController {

	static SkinData skinData = new SkinData ("Tile") { isHaveBgrColor = true };

	public static void InitTheme () {
		Camera.main.backgroundColor = skinData.GetBgrColor ();
	}

	public static void ToogleThemeMode () {
		GameData gameData = GameData.getSharedGamedata ();
		gameData.isDayMode = !gameData.isDayMode;
		SaveLoad.SaveGame ();
		InitTheme ();
	}

	public static void UpdateToSkinIndex (int index) {
		GameData.getSharedGamedata ().currentSkinIndex = index;
		SaveLoad.SaveGame ();
		InitTheme ();
	}
}
