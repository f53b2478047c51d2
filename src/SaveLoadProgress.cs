/*
 * Saves and loads the shared ProgressData with BinaryFormatter, using a fixed file name under the
 * persistent data path.
 */
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using UnityEngine;

public static class SaveLoadProgress {

	static string FilePath () {
		return Application.persistentDataPath + "/savedProgress.gd";
	}

	public static void SaveGame () {
		using (FileStream file = File.Create (FilePath ())) {
			new BinaryFormatter ().Serialize (file, ProgressData.getSharedProgressData ());
		}
	}

	public static ProgressData LoadGame () {
		try {
			using (FileStream file = File.OpenRead (FilePath ())) {
				return (ProgressData) new BinaryFormatter ().Deserialize (file);
			}
		} catch {
			// Any failure, including a file that does not exist yet, returns a default record
			// instead of throwing.
			return new ProgressData ();
		}
	}
}
