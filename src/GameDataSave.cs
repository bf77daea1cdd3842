using UnityEngine;

/// <summary>
/// Saved-data key names; changing a string orphans progress already stored under the old key.
/// </summary>
public static class GameDataSave
{	
	// initializing values for game saving at first time.
	public static string pref_sCurrentLevelValue = "x1"; // for level manager from 1/6 to 2/6
	/// <summary>
	/// Each key must stay unique or two values overwrite each other.
	/// </summary>
	public static string pref_sCurrentLevelUpTargetValue = "x2"; // for level manager from 1/6 to 2/6
	
	
	// use for dog level manager
	public static string pref_sCurrentDogLevel = "x3";
	
	// use for location to unlock level ( CITY AND VILLAGE)
	public static string pref_sCityUnlocked = "x4";
	public static string pref_sVillageUnlocked = "x5";
	
	// FOR PATTERN 1-achievement library.
	public static string pref_dogsAttacked = "d1";
	
	//for pattern 2-achievement library.
	public static string pref_hAttacked = "d2";
	
	// for pattern 3-achievement library.
	public static string pref_pissed = "d3";
	
	// for pattern 4-achievement library.
	public static string pref_pooped = "d4";
	
	// for pattern 5-achievement library.
	public static string pref_lvl5 = "d5";
	
	// for pattern 6-achievement library.
	public static string pref_lvl10 = "d6";
	
	// for pattern 7-achievement library.
	public static string pref_lvl15 = "d7";
	
	// for pattern 8-achievement library.
	public static string pref_cityDone = "d8";
	
	// for pattern 9-achievement library.
	public static string pref_villageDone = "d9";
	
	// for removing no more rate button option in game level each time.
	public static string pref_NoMoreRate = "zord";
	
	// for saving the high score.
	public static string pref_highScore = "zero";
}
