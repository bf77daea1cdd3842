/*
 * Tracks achievement progress in PlayerPrefs and unlocks achievements through
 * PlayGameServicesHandler. Start first loads the four stored event counts in PrefsCheck, then sets
 * every done flag in ChechAchievements from those counts and from stored level and area values;
 * the order matters because the flags read the counts. Gameplay then calls the public methods. The
 * counting ones raise and save a count and unlock once it reaches its threshold, while the others
 * only compare a stored value. A set done flag makes a method return without doing anything.
 */
using UnityEngine;

public class AchievementHandler : MonoBehaviour 
{
	/// <summary>
	/// Static access point, set to the first instance enabled while it is null; an instance enabled
	/// later leaves it unchanged.
	/// </summary>
	public static AchievementHandler achievementControl;

	public  int mi_pissCount;
	public  int mi_poopCount;
	public int mi_dogCount;
	public int mi_humanCount;

	/// <summary>
	/// Done flags are set only in ChechAchievements at Start, so a threshold reached mid-session
	/// leaves its flag false and later calls repeat the unlock call.
	/// </summary>
	public bool mb_pissDone = false;
	public bool mb_poopDone = false;
	public bool mb_dogDone = false;
	public bool mb_humanDone = false;
	public bool mb_unlockedDogs = false;
	public bool mb_lvl5 = false;
	public bool mb_lvl15 = false;
	public bool mb_lvl10 = false;
	public bool mb_cityDone = false;
	public bool mb_villageDone = false;



	// Use this for initialization
	void OnEnable () 
	{
		if(achievementControl == null)
		{
			achievementControl = this;
		}	
	}
	void OnDisable()
	{
		if (achievementControl == this) 
		{
			// Cleared when the access point itself is disabled, so callers must not use
			// achievementControl while it is.
			achievementControl = null;
		}
	}
	void Start () 
	{
		PrefsCheck ();
		ChechAchievements ();

	}
	
	// Update is called once per frame
	void Update () 
	{

	}




	/// <summary>
	/// Example: a stored count of 4 gives mi_pissCount 4 and mb_pissDone false at Start; the next
	/// call raises it to 5, saves 5, reads 5 back and unlocks achievement 1. Calls made while the
	/// scene named IntroScene is loaded are ignored.
	/// </summary>
	public void PissCount()
	{
		if (Application.loadedLevelName != "IntroScene") 
		{
			if (mb_pissDone == true) {
				return;
			} else {
				// Raises the count loaded by PrefsCheck and stores it.
				mi_pissCount++;
				PlayerPrefs.SetInt (GameDataSave.pref_pissed, mi_pissCount);
				// Compares the value read back from PlayerPrefs, which equals the count just
				// written.
				if (PlayerPrefs.GetInt (GameDataSave.pref_pissed) >= 5) {
					Debug.Log ("piss");
					PlayGameServicesHandler.Instance.UnlockAchievement (1);
				}
			}
		}
	}


	public void PoopCount()
	{
		if (Application.loadedLevelName != "IntroScene") 
		{
			if (mb_poopDone == true) {
				return;
			} else {
				mi_poopCount++;
				PlayerPrefs.SetInt (GameDataSave.pref_pooped, mi_poopCount);
				if (PlayerPrefs.GetInt (GameDataSave.pref_pooped) >= 5) {
					Debug.Log ("Poop");
					PlayGameServicesHandler.Instance.UnlockAchievement (2);
				}
			}
		}
	}

	/// <summary>
	/// Same pattern as PissCount, but the dog attack count must reach 10.
	/// </summary>
	public void DogAttackCount()
	{
		if (Application.loadedLevelName != "IntroScene") 
		{
			if (mb_dogDone == true) {
				return;
			} else {
				mi_dogCount++;
				PlayerPrefs.SetInt (GameDataSave.pref_dogsAttacked, mi_dogCount);
				if (PlayerPrefs.GetInt (GameDataSave.pref_dogsAttacked) >= 10) {
					Debug.Log ("DogAttack");
					PlayGameServicesHandler.Instance.UnlockAchievement (0);
				}
			}
		}
	}


	public void HumanAttackCount()
	{
		if (Application.loadedLevelName != "IntroScene") 
		{
			if (mb_humanDone == true) {
				return;
			} else {
				mi_humanCount++;
				PlayerPrefs.SetInt (GameDataSave.pref_hAttacked, mi_humanCount);
				if (PlayerPrefs.GetInt (GameDataSave.pref_hAttacked) >= 10) {
					Debug.Log ("HumanAttack");
					PlayGameServicesHandler.Instance.UnlockAchievement (3);
				}
			}
		}
	}

	/// <summary>
	/// Unlike most checks here, this one and Level5Check have no IntroScene guard and run in any
	/// scene; the stored dog level must be at least 12.
	/// </summary>
	public void UnlockedDogs()
	{
		if (mb_unlockedDogs == true) {
			return;
		} else {
			if (PlayerPrefs.GetInt (GameDataSave.pref_sCurrentDogLevel) >= 12) {
				Debug.Log ("Unlocked All dogs");
				PlayGameServicesHandler.Instance.UnlockAchievement (4);
			}
		}
	}

	/// <summary>
	/// Reads the stored village value without changing it, so it unlocks only after other code has
	/// raised that value to 10 or more.
	/// </summary>
	public void CompletedVillage()
	{
		if (Application.loadedLevelName != "IntroScene") {
			if (mb_villageDone == true) {
				return;
			} else {
				if (PlayerPrefs.GetInt (GameDataSave.pref_sVillageUnlocked) >= 10) {
					Debug.Log ("UCompleted villages");
					PlayGameServicesHandler.Instance.UnlockAchievement (8);
				}
			}
		}
	}


	public void CompletedCity()
	{
		if (Application.loadedLevelName != "IntroScene") {
			if (mb_cityDone == true) {
				return;
			} else {
				if (PlayerPrefs.GetInt (GameDataSave.pref_sCityUnlocked) >= 10) {
					Debug.Log ("Completed City");
					PlayGameServicesHandler.Instance.UnlockAchievement (9);
				}
			}
		}
	}

	/// <summary>
	/// Thresholds on the stored dog level are 5 here, 10 in Level10Check and 15 in Level15Check.
	/// </summary>
	public void Level5Check()
	{
		if (mb_lvl5 == true) {
			return;
		} else {
			if (PlayerPrefs.GetInt (GameDataSave.pref_sCurrentDogLevel) >= 5) {
				Debug.Log ("Lvl 5 Dog");
				PlayGameServicesHandler.Instance.UnlockAchievement (5);
			}
		}
	}

	public void Level10Check()
	{
		if (Application.loadedLevelName != "IntroScene") {
			if (mb_lvl10 == true) {
				return;
			} else {
				if (PlayerPrefs.GetInt (GameDataSave.pref_sCurrentDogLevel) >= 10) {
					Debug.Log ("Lvl 10 Dog");
					PlayGameServicesHandler.Instance.UnlockAchievement (6);
				}
			}
		}
	}

	public void Level15Check()
	{
		if (Application.loadedLevelName != "IntroScene") {
			if (mb_lvl15 == true) {
				return;
			} else {
				if (PlayerPrefs.GetInt (GameDataSave.pref_sCurrentDogLevel) >= 15) {
					Debug.Log ("Lvl 15 Dog");
					PlayGameServicesHandler.Instance.UnlockAchievement (7);
				}
			}
		}
	}


	/// <summary>
	/// A missing key gives a count of 0, so a fresh install starts every counter from zero.
	/// </summary>
	public void PrefsCheck()
	{
		if (PlayerPrefs.HasKey (GameDataSave.pref_pissed)) {
			mi_pissCount = PlayerPrefs.GetInt (GameDataSave.pref_pissed);
		} else {
			mi_pissCount = 0;
		}
		if(PlayerPrefs.HasKey(GameDataSave.pref_pooped))
		{
			mi_poopCount = PlayerPrefs.GetInt (GameDataSave.pref_pooped);
		}
		else
		{
			mi_poopCount = 0;
		}
		if(PlayerPrefs.HasKey(GameDataSave.pref_dogsAttacked))
		{
			mi_dogCount = PlayerPrefs.GetInt (GameDataSave.pref_dogsAttacked);
		}
		else
		{
			mi_dogCount = 0;
		}
		if(PlayerPrefs.HasKey(GameDataSave.pref_hAttacked))
		{
			mi_humanCount = PlayerPrefs.GetInt (GameDataSave.pref_hAttacked);
		}
		else
		{
			mi_humanCount = 0;
		}
	}
	/// <summary>
	/// Each flag uses the same threshold as its matching unlock method, so any threshold already
	/// met in stored data makes that method skip from the start.
	/// </summary>
	public void ChechAchievements()
	{
		if (mi_pissCount >= 5) {
			mb_pissDone = true;
		}
		if (mi_poopCount >= 5) {
			mb_poopDone = true;
		}
		if (mi_dogCount >= 10) {
			mb_dogDone = true;
		}
		if (mi_humanCount >= 10) {
			mb_humanDone = true;
		}
		if (PlayerPrefs.GetInt (GameDataSave.pref_sCurrentDogLevel) >= 12) {
			mb_unlockedDogs = true;
		}
		if (PlayerPrefs.GetInt (GameDataSave.pref_sCurrentDogLevel) >= 5) {
			mb_lvl5 = true;
		}
		if (PlayerPrefs.GetInt (GameDataSave.pref_sCurrentDogLevel) >= 10) {
			mb_lvl10 = true;
		}
		if (PlayerPrefs.GetInt (GameDataSave.pref_sCurrentDogLevel) >= 15) {
			mb_lvl15 = true;
		}
		if(PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked)>=10)
		{
			mb_villageDone = true;
		}
		if(PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked)>=10)
		{
			mb_cityDone = true;
		}

		
	}
}
