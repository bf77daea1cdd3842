/*
 * Static fields shared between scenes. They keep their values across scene loads for as long as
 * the application runs, but are not saved, so anything that must last between sessions goes to
 * PlayerPrefs. Level, theme, mode and outcome flags set in one scene are read in the next.
 */
using UnityEngine;

public static class StaticVariables
{
	public static int sv_currentLevel;
	public static int sv_nextLevel;
	/// <summary>
	/// Gates the level countdown, LevelComplete and levelFail, and GameLevelManager.Start resets it
	/// for each level.
	/// </summary>
	public static bool sv_levelComplete = false;
	public static int  sv_characterLevel;
	public static int sv_characterLevelEnemyBasedOnLevel;
	
	public static int sv_noOfCatAlarmed;
	public static int sv_noOfDogAlarmed;
	public static int sv_noOfHumansAlarmed;
	
	public static bool sv_justChasedCat;
	public static bool sv_justAlarmedEnemy;
	public static bool sv_isShitDone;
	
	/// <summary>
	/// Cleared at the start of each level by GameLevelManager and GamePlayManager.
	/// </summary>
	public static bool sv_playerDead;
	/// <summary>
	/// Set when the dog-attack target is met, and reset in GameLevelManager.Start.
	/// </summary>
	public static bool sv_playerAlpha;

	/// <summary>
	/// Set true by GameLevelManager.Start and by Helpop on the first level. Once it is true, Helpop
	/// skips the help popup.
	/// </summary>
	public static bool sv_gamePlayed = false;
	public static bool mb_enterHowToPlay = false;
	public static float sv_lerpValue;

	/// <summary>
	/// Compared with "City" and "Village" to choose the scene-name prefix length, the played-flag
	/// prefix and the unlock key.
	/// </summary>
	public static string sv_selectedTheme ;
	public static string sv_selectedGameState ;
	/// <summary>
	/// Compared with "Challenges" and "FreeRoam".
	/// </summary>
	public static string sv_selectedGameMode;
	
	public static float sv_startPos;
	public static float sv_endPos;
	
	public static int sv_NoOfLevelPopUpShown;
	public static int SinceInstallationCount;
    public static int RandomPopUpShown;
    public static Vector3 TargetColllectorPos;
    public static string sceneToloadAfterAd;

    /// <summary>
    /// Set by RateNo and kept for the rest of the session.
    /// </summary>
    public static bool mb_rateNo;
    public static int LevelWin;

    public static bool sv_gameplayTimerActivated;

    public static int sv_noOfFreeRoamGameCompleted;

	public static string sv_LoadScene;
	public static string sv_selectedlvl;
	public static string sv_selectedDog;

	public static bool sv_forMobile;
	public static bool mb_introSeen;
	public static bool sv_unlockedDogs;
	public static bool sv_unlockedLevels;
	public static bool sv_isMoveBack;

	public static int sv_popCountLvl;
	public static int sv_popCountDog;
}
