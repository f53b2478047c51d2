/*
 * Saves and loads the shared GameData as one binary file named savedGames.gd in the app's
 * persistent data folder.
 */
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using UnityEngine;

public static class SaveLoad {

	public static void SaveGame(){
		GameData gd = GameData.getSharedGamedata ();
		
		BinaryFormatter bf = new BinaryFormatter ();
		// File.Create truncates any earlier save, so each call writes the whole object again.
		FileStream file = File.Create (Application.persistentDataPath + "/savedGames.gd");
		bf.Serialize (file, gd);
		file.Close ();
	}

	public static GameData LoadGame(){

		if (File.Exists (Application.persistentDataPath + "/savedGames.gd")) {
			FileStream file = File.Open (Application.persistentDataPath + "/savedGames.gd", FileMode.Open);
			// A corrupt or unreadable save falls back to fresh defaults, and finally closes the
			// file on both paths.
			try {
				
				BinaryFormatter bf = new BinaryFormatter ();
				GameData gd = (GameData) bf.Deserialize (file);

				return gd;
				
			} catch {
				
				return new GameData ();
			} finally {
				file.Close ();
			}
		} else {
			return new GameData();
		}

	}
}
