/*
 * Holds the game state shared with GameLevelManager and handles persistent dog levelling. Each
 * action reported to IncreaseLevelUpValue adds experience, and passing the target raises the
 * character level and doubles the target, all saved in PlayerPrefs. Awake seeds and loads the
 * saved values, Start sets the state to Play and prepares the free-roam display, and Update counts
 * down to the next challenge popup only while playing. PlayChallengeMode and BackToGame swap the
 * player controls for the challenge panel, stopping and restarting time.
 */
using UnityEngine;

public class GamePlayManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake while it is null.
    /// </summary>
    public static GamePlayManager Instance;

    /// <summary>
    /// GameLevelManager reads and writes this: its timer fail and Escape prompt act only in Play,
    /// and a fail sets GameOver.
    /// </summary>
    public eGAME_STATE mGameState;

    /// <summary>
    /// Percentage of the way to the next level, computed in ChangeProgressBar.
    /// </summary>
    public float mf_levelExp;

    public GUIText mtext_levelDisp;
    public GameObject mg_LevelUP;
    public GameObject mg_player;
    public UIparent uiScript_tryAgain;
    public LevelManager ms_levelManager;
    public GameObject mg_playerControls , mg_challengeMode;
    [SerializeField]
    GameObject mg_HealthText;
    [SerializeField]
    GameObject mg_HungryText;
    [SerializeField]
    GameObject mg_ThirstyText;
    [SerializeField]
    GameObject mg_EnergyText;

    [HideInInspector]
    public GameObject mg_EatingButton;
    [HideInInspector]
    public GameObject mg_DrinkingWater;

    /// <summary>
    /// Both entries are hidden in free roam, so the array needs at least two elements.
    /// </summary>
    public GameObject[] mg_timerDisplay;

	/// <summary>
	/// Experience toward the next level, carried between sessions through PlayerPrefs.
	/// </summary>
	public int mi_LevelUpValue;
	int mi_LevelTargetValue;

	/// <summary>
	/// Popup interval used from the second challenge popup onward.
	/// </summary>
	public float mf_setTimerPopUp;
	/// <summary>
	/// Seconds until the next challenge popup, set to 130 in Start.
	/// </summary>
	public float mf_timerPopUp;

	/// <summary>
	/// How many challenge popups have fired.
	/// </summary>
	public float mf_countPopup;

    bool mb_freeMode;

    void OnEnable()
    {
        StaticVariables.sv_playerDead = false;
    }

    void OnDisable()
    {

    }

    [SerializeField]
    GameObject mg_LevelUpScoreText;

 
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        // First-run defaults: dog level 1, a target of 100 experience and 0 gained.
        if (!(PlayerPrefs.HasKey(GameDataSave.pref_sCurrentDogLevel)))
        {
            PlayerPrefs.SetInt(GameDataSave.pref_sCurrentDogLevel, 1);
        }
        if (!(PlayerPrefs.HasKey(GameDataSave.pref_sCurrentLevelUpTargetValue)))
        {
            PlayerPrefs.SetInt(GameDataSave.pref_sCurrentLevelUpTargetValue, 100);
        }
        if (!(PlayerPrefs.HasKey(GameDataSave.pref_sCurrentLevelValue)))
        {
            PlayerPrefs.SetInt(GameDataSave.pref_sCurrentLevelValue, 0);
        }
        mi_LevelUpValue = PlayerPrefs.GetInt (GameDataSave.pref_sCurrentLevelValue);
		mi_LevelTargetValue = PlayerPrefs.GetInt (GameDataSave.pref_sCurrentLevelUpTargetValue);
        // Name lookups find only active objects, so these buttons must be active at Awake.
        mg_EatingButton = GameObject.Find("Btn_Eating");
        mg_DrinkingWater = GameObject.Find("Btn_Drink");
    }
    void Start()
    {
        ResetStates();
        mf_countPopup = 0;
        mf_timerPopUp = 130;
        CharacterControllerScript.Instance.mi_CharacterLevel = PlayerPrefs.GetInt(GameDataSave.pref_sCurrentDogLevel);
        // Free roam hides the challenge panel and both timer displays and shows the saved dog
        // level. The popup countdown runs only in this mode.
        if (StaticVariables.sv_selectedGameMode == "FreeRoam")
       {
            mg_challengeMode.SetActive(false);
			mb_freeMode  = true;
			mg_timerDisplay[0].SetActive(false);
			mg_timerDisplay[1].SetActive(false);
			mtext_levelDisp.text = PlayerPrefs.GetInt(GameDataSave.pref_sCurrentDogLevel).ToString();
        }
        // IncreaseLevelUpValue places the level-up effect at this object, so a Player-tagged
        // object must exist before any action is reported.
        mg_player = GameObject.FindGameObjectWithTag("Player");
        
        UpdateCharacterPropertiesDisplay();
    }

    void Update()
    {
        if (mGameState == eGAME_STATE.Play)
        {
            UpdateCharacterPropertiesDisplay();
        }
    }
    /// <summary>
    /// Only runs the free-roam popup countdown. The first popup fires 130 s into play, the second
    /// 330 s after that, and later ones every mf_setTimerPopUp seconds. deltaTime is 0 while time
    /// is frozen, so the countdown pauses with the game.
    /// </summary>
    void UpdateCharacterPropertiesDisplay()
    {

		if (mb_freeMode) {
			mf_timerPopUp -= Time.deltaTime;
			if (mf_timerPopUp <= 0) {
				mf_countPopup++;
				if (mf_countPopup == 1){
					mf_timerPopUp = 330f;
				}
				else if(mf_countPopup >= 2)
				{
					mf_timerPopUp = mf_setTimerPopUp;
				}
				PlayChallengeMode();
			}
		}
    } 
 
	public void IncreaseLevelUpValue(string s_actionDone)
	{
	    int i_newVal = 0;
	    switch (s_actionDone)
	    {
	        case "Pissed":
	            i_newVal = 150;
                 AchievementHandler.achievementControl.PissCount();
	            break;
	        case "Shat":
	            i_newVal = 200;
                AchievementHandler.achievementControl.PoopCount();
	            break;
	        case "DogDefeated":
                AchievementHandler.achievementControl.DogAttackCount();
                i_newVal = 300;
                print("DogDefeated");
	            break;
	        case "CatDefeated":
	            i_newVal = 250;
	            break;
	        case "HumanFrightened":
	            AchievementHandler.achievementControl.HumanAttackCount();
	            i_newVal = 350;
	            break;
	        case "Ate":
	            i_newVal = 500;
	            break;
	        case "Drank":
	            i_newVal = 300;
	            break;
	    }
		mi_LevelUpValue += i_newVal;
		// The experience bar grows by this gain.
		if (ms_levelManager)
		{
			ms_levelManager._expGain = i_newVal;
			ms_levelManager.mb_gainedExp = true;
		}
		
		// Levels up only when the total strictly exceeds the target, and at most once per call.
		// Example: 0 of 100 plus Shat gives 200, so 100 carries over, the level rises by one, and
		// the target doubles to 200, with both values saved.
		if (mi_LevelUpValue > mi_LevelTargetValue)
		{
			GameObject ObjSparkLevel = (GameObject)Instantiate(mg_LevelUP, mg_player.transform.position, Quaternion.identity);
			ObjSparkLevel.transform.parent = mg_player.transform;
			mi_LevelUpValue = mi_LevelUpValue - mi_LevelTargetValue;
			if(mi_LevelTargetValue < 0)
			{
			    mi_LevelUpValue = 0;
			}
			CharacterControllerScript.Instance.mi_CharacterLevel += 1;
		    CharacterControllerScript.Instance.SetAnimalPropertiesOnStart() ;
		    mi_LevelTargetValue = mi_LevelTargetValue * 2;
			PlayerPrefs.SetInt(GameDataSave.pref_sCurrentLevelUpTargetValue,mi_LevelTargetValue);
			PlayerPrefs.SetInt(GameDataSave.pref_sCurrentDogLevel, CharacterControllerScript.Instance.mi_CharacterLevel);
            AchievementHandler.achievementControl.UnlockedDogs();
            AchievementHandler.achievementControl.Level5Check();
            AchievementHandler.achievementControl.Level10Check();
            AchievementHandler.achievementControl.Level15Check();
			mtext_levelDisp.text = PlayerPrefs.GetInt (GameDataSave.pref_sCurrentDogLevel).ToString();
			ChangeProgressBar();
		}
		// The remaining experience is saved on every call, whether or not a level-up happened.
		PlayerPrefs.SetInt(GameDataSave.pref_sCurrentLevelValue,mi_LevelUpValue);
		ChangeProgressBar();
        if (mg_LevelUpScoreText)
        {
            mg_LevelUpScoreText.GetComponent<GUIText>().text = mi_LevelUpValue.ToString() + "/" + mi_LevelTargetValue.ToString();
        }
		
	}
    /// <summary>
    /// Runs only in free roam. The value is cast to float first, so 100 of 200 gives 50 instead of
    /// the 0 that integer division would give.
    /// </summary>
    public void ChangeProgressBar()
    {
        if (StaticVariables.sv_selectedGameMode == "FreeRoam")
        {
            print("EXP bar entered");
            print("Level Now: " + CharacterControllerScript.Instance.mi_CharacterLevel);
            mtext_levelDisp.text = CharacterControllerScript.Instance.mi_CharacterLevel.ToString();
            mf_levelExp = (float)mi_LevelUpValue / mi_LevelTargetValue * 100;
        }
     }
    /// <summary>
    /// Hides the controls, shows the try-again panel, and calls AdCall half a second later.
    /// </summary>
    public void TryFreeMode()
    {
        mg_playerControls.SetActive(false);
        uiScript_tryAgain.MoveInGUI();
        Invoke("AdCall", 0.5f);
    }
    public void ShowFreeModeAd()
    {
    }
    /// <summary>
    /// Puts play back in the Play state and clears the shared death flag. Start calls this in each
    /// scene.
    /// </summary>
    public void ResetStates()
    {
        mGameState = eGAME_STATE.Play;
        StaticVariables.sv_playerDead = false;
    }
    
    public void AdCall()
    {
    }

    /// <summary>
    /// The controls go away and the challenge panel appears at once. Time stops 1.5 s later unless
    /// BackToGame cancels the freeze first.
    /// </summary>
    public void PlayChallengeMode() {
        Invoke("TimeScaleZero", 1.5f);
        Invoke("ShowFreeModeAd",0.5f);
        mg_playerControls.SetActive(false);
        mg_challengeMode.SetActive(true);
    }

    /// <summary>
    /// Cancels only the pending freeze, then restores time and swaps the panels back.
    /// </summary>
    public void BackToGame()
    {
        CancelInvoke("TimeScaleZero");
        Time.timeScale  = 1;
        mg_playerControls.SetActive(true);
        mg_challengeMode.SetActive(false);
    }

    public void TimeScaleZero() {
        Time.timeScale = 0;
    }
}
