/*
 * Holds every saved setting and score as one serializable object. getSharedGamedata loads it from
 * disk on first use through SaveLoad and returns the same instance to every caller. Changes made
 * by callers persist only when SaveLoad.SaveGame runs.
 */
using System;

using UnityEngine;

[System.Serializable]
public class GameData {

	private static GameData sharedGameData;

	public bool isHex ;
	public bool isRated;

	public int[] bestScoredClassic;
	public int[] bestScoredBomb;
	public int[] bestScoredHard;
	public int[] bestScoredRotate;

	public int bestScoredHex ;
	public int bestScoredBombHex ;
	public int bestScoredRotateHex;

	public bool isDayMode;
	public int currentSkinIndex;
	public bool isSoundOff;
	public bool isMusicOff;
	public bool isAdmobEnable = true;

	public int numMagicHat = 3;
	
	/// <summary>
	/// BinaryFormatter does not run this constructor when loading a save, so fields missing from an
	/// older file come back as false, 0 or null rather than these values.
	/// </summary>
	public GameData(){
		
		isHex = false;
		isRated = false;
		isAdmobEnable = true;

		bestScoredClassic = new int[3];
		bestScoredBomb = new int[3];
		bestScoredHard = new int[3];
		bestScoredRotate = new int[3];

		numMagicHat = 3;

		isDayMode = false;
		currentSkinIndex = 0;

		isSoundOff = false;
	}
	
	public static GameData getSharedGamedata(){
		if (sharedGameData == null) {
			sharedGameData = SaveLoad.LoadGame ();
		}
		return(sharedGameData);
	}

}
