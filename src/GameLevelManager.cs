/*
 * Runs one timed level: it counts down the level timer, tallies the actions other scripts report
 * through InGameManager against the inspector targets, and ends the level through LevelComplete or
 * levelFail. Both endings close the pause panel, hide the play area and slide in a result panel. A
 * win also saves unlock progress, coins, stars and high score, and both endings schedule ad calls.
 * StaticVariables.sv_levelComplete and GamePlayManager.Instance.mGameState are shared with other
 * scripts and decide whether the timer runs and whether an ending may still proceed. Pause, the
 * quit prompt and the exit panel stop the game by setting Time.timeScale, which also halts the
 * countdown and any pending Invoke.
 */
using UnityEngine;
using System.Collections;

public class GameLevelManager : MonoBehaviour {
    /// <summary>
    /// Shared handle set by the first instance to be enabled while it is null, and set back to null
    /// when any instance is disabled.
    /// </summary>
    public static GameLevelManager s_gameLevelManager;

    /// <summary>
    /// Every entry is deactivated in Start.
    /// </summary>
    public GameObject[] mgo_freeRoamUI;

    /// <summary>
    /// Targets for one level. Each is compared with its mi_cur counter in CheckMissionStatus, and a
    /// target of 0 is met from the start.
    /// </summary>
    public int mi_pissLoc;
    public int mi_shitLoc;
    public int mi_dogAtk;
    public int mi_humanAtk;
    public int mi_catAtk;
    public int mi_DogStand;

    /// <summary>
    /// Seconds left, counted down in Update. Its inspector value at Start becomes mf_timeLimit, so
    /// it must be set to the full level length.
    /// </summary>
    public float mi_timer;
    public float mf_timeLimit;

    /// <summary>
    /// Counts of reported actions, reset to 0 in Start and raised by InGameManager.
    /// </summary>
    public int mi_curPiss;
    public int mi_curShit;
    public int mi_curDogAtk;
    public int mi_curHumanAtk;
    public int mi_curCatAtk;
    public int mi_curDogStand;

    public GameObject NoOfBoneToCollect;
    GUIText mtext_timer;
    GUIText Ratetext;
    GUIText Sharetext;
    public UIparent s_levelWinUI, s_noStarUI, s_oneStarUI, s_twoStarUI, s_threeStarUI , s_levelFailUI , s_pauseUI;

    public GameObject mgo_playArea , mgo_task;

    public GameObject mg_levelWinText, mg_levelFailText;

    public static string _objective;

 
   
    public GUIText mtext_click;

    string _levelName;
    GameObject mg_shareParent;
    GameObject mg_exitGame;
    GameObject mg_rateMe;
    AudioSource maudio_win , maudio_fail;
	GameObject mg_eatGui;
    GameObject mg_quitLevel;
    /// <summary>
    /// Runs before Start, so the task panel, timer text and quit prompt found here are ready for
    /// Start and Update. The tagged objects must be present and active, because the timer lookup
    /// calls GetComponent on its result.
    /// </summary>
    void OnEnable()
    {
        mgo_task = GameObject.FindGameObjectWithTag("Task");
        mtext_timer = GameObject.FindGameObjectWithTag("Timer").GetComponent<GUIText>();
        mg_quitLevel = GameObject.FindGameObjectWithTag("QuitLevel");
        if (s_gameLevelManager == null)
        {
            s_gameLevelManager = this;
        }
    }

    void OnDisable()
    {
        if (s_gameLevelManager != null)
        {
            s_gameLevelManager = null;
        }
    }

	void Awake ()
	{
	    // In Challenges mode and in the intro scene the eat button is hidden. The EatGUI object
	    // must be active then, because a tag lookup finds only active objects.
	    if(StaticVariables.sv_selectedGameMode == "Challenges" || Application.loadedLevelName == "IntroScene")
		{
	        mg_eatGui = GameObject.FindGameObjectWithTag("EatGUI");
	        mg_eatGui.SetActive(false);
	    }

	    // Static fields survive scene loads, so a death flag left over from a previous level is
	    // cleared here.
	    StaticVariables.sv_playerDead = false;
	}

	void Start()
	{
	    // The intro scene has win and fail texts but no rate or share panels, while other scenes
	    // have the reverse. The name lookups need those panels to be active when Start runs.
	    if (Application.loadedLevelName == "IntroScene")
	    {
	        print("intro");
	        mg_levelWinText.SetActive(false);
            mg_levelFailText.SetActive(false);
	    }
	    else
	    {
	        mg_rateMe = GameObject.Find("Rate").gameObject;
	        mg_rateMe.SetActive(false);
	        mg_shareParent = GameObject.Find("Share").gameObject;
	        mg_shareParent.SetActive(false);
	    }
	
	    mg_quitLevel.SetActive(false);
		
	    // On first run the high score is seeded with 1, so the comparison in LevelComplete has a
	    // stored value to read.
	    if (!PlayerPrefs.HasKey(GameDataSave.pref_highScore))
	    {
	        PlayerPrefs.SetInt(GameDataSave.pref_highScore, 1);
	    }
	    maudio_win = GameObject.FindGameObjectWithTag("WinSound").GetComponent<AudioSource>();
		maudio_fail = GameObject.FindGameObjectWithTag("FailSound").GetComponent<AudioSource>();
		StaticVariables.sv_gamePlayed = true;
		mf_timeLimit = mi_timer;
		StaticVariables.sv_levelComplete = false;
		StaticVariables.sv_playerAlpha = false;
		for (int i = 0; i < mgo_freeRoamUI.Length; i++)
		{
			mgo_freeRoamUI[i].gameObject.SetActive(false);
		}
		mi_curPiss = 0;
		mi_curShit = 0;
		mi_curDogAtk = 0;
		mi_curHumanAtk = 0;
		mi_curCatAtk = 0;
		mi_curDogStand = 0;
		_levelName = Application.loadedLevelName;
		// The level number is the part of the scene name after a fixed-length prefix: 10
		// characters for City and 13 for Village. A City scene whose name has "7" after its tenth
		// character yields level 7. int.Parse throws if that remainder is not a number. With any
		// other theme, sv_currentLevel keeps its previous value.
		if (StaticVariables.sv_selectedTheme == "City")
		{
		    Debug.Log("City_Theme");
			string LevelNo = _levelName.Substring (10);
			StaticVariables.sv_currentLevel = int.Parse(LevelNo);
		}
		else if(StaticVariables.sv_selectedTheme == "Village")
		{
		    Debug.Log("Village_Theme");
			string LevelNo = _levelName.Substring (13);
			StaticVariables.sv_currentLevel = int.Parse(LevelNo);
		}
		mg_exitGame = GameObject.FindGameObjectWithTag("Exit").gameObject;
		mg_exitGame.SetActive(false);
		
		// LevelComplete unlocks this level, so finishing level 3 unlocks level 4.
		StaticVariables.sv_nextLevel = StaticVariables.sv_currentLevel+1;
		print("Current Level: "+ StaticVariables.sv_currentLevel);
	    // Marks the level as played once per theme in PlayerPrefs, using the SC1LV prefix for
	    // Village and SC2LV for City. GetInt returns 0 for a missing key, so the first play writes
	    // 1.
	    if (StaticVariables.sv_selectedTheme == "Village" && PlayerPrefs.GetInt("SC1LV" + StaticVariables.sv_currentLevel) == 0)
	    {
	        PlayerPrefs.SetInt("SC1LV" + StaticVariables.sv_currentLevel, 1);
	        Debug.Log("done tracking for SC1 level No=" + StaticVariables.sv_currentLevel);
	    }
	    if (StaticVariables.sv_selectedTheme == "City" && PlayerPrefs.GetInt("SC2LV" + StaticVariables.sv_currentLevel) == 0)
	    {
	        PlayerPrefs.SetInt("SC2LV" + StaticVariables.sv_currentLevel, 1);
	        Debug.Log("done tracking for SC2 level No=" + StaticVariables.sv_currentLevel);
	    }
	    print("CurrentLevel " + StaticVariables.sv_currentLevel);

	    AdsManager.Instance.SetStatus(ReachedPage.InGame, 0);
	}

	void Update ()
	{
		// Escape opens the quit prompt only while the level is running and time moves at scale 1.
		// It does nothing while the pause, quit or challenge panels have frozen time.
		if (Input.GetKeyUp (KeyCode.Escape))
		{
		    if (!(StaticVariables.sv_levelComplete) && GamePlayManager.Instance.mGameState != eGAME_STATE.GameOver)
		    {
		        if (Time.timeScale == 1)
				 QuitLevelPopUp ();
		    }
		}
		// The countdown stops once the level is won. After a fail it keeps going below zero, but
		// the Play check means this path calls levelFail only once.
		if (!StaticVariables.sv_levelComplete)
		{
			mi_timer -= Time.deltaTime;//time to reduced to 1 per sec
			
			if (mi_timer <= 0)
			{
				
				if(GamePlayManager.Instance.mGameState == eGAME_STATE.Play)
				{
					GamePlayManager.Instance.mGameState = eGAME_STATE.GameOver;
					levelFail();
				}
			}
			else
			{
				// Example: 125.4 s gives minutes 2 and seconds 5, shown as "2:05". At or below
				// zero the text keeps its last value.
				float minutes = Mathf.Floor(mi_timer / 60);
				float seconds = Mathf.Floor(mi_timer % 60);
				mtext_timer.text = string.Format("{0:0}:{1:00}",minutes,seconds);
			}
		}
	}
	/// <summary>
	/// Entry point for gameplay scripts that report an action by name. Each known name raises one
	/// counter, and Pissed, Shat, DogDefeated and HumanFrightened also report to the achievement
	/// handler. An unknown name changes no counter but still triggers the mission check.
	/// </summary>
	public void InGameManager(string s_actionDone)
	{
		switch(s_actionDone)
		{
		case "Pissed":
                Debug.Log("mi_curPiss " + mi_curPiss);
			    mi_curPiss++;
                AchievementHandler.achievementControl.PissCount();
			break;
		case "Shat":
		        print("Shat");
			    mi_curShit++;
                AchievementHandler.achievementControl.PoopCount();
			break;
		case "DogDefeated":
			mi_curDogAtk++;
			Debug.Log("Dog Attck " + mi_curDogAtk);
			AchievementHandler.achievementControl.DogAttackCount();
			break;
		case "CatDefeated":
			mi_curCatAtk++;
			break;
		case "HumanFrightened":
			mi_curHumanAtk++;
			Debug.Log("Human Attck " + mi_curHumanAtk);
			AchievementHandler.achievementControl.HumanAttackCount();
			break;
		case "Stand":
			mi_curDogStand++;
			break;
		}
		CheckMissionStatus();
    }

	public void CheckMissionStatus()
	{
	    // Once all six counters reach their targets, LevelComplete is scheduled through Invoke.
	    // Reports that arrive after the win reach LevelComplete again, and its guard stops them.
	    if (mi_pissLoc <= mi_curPiss && mi_shitLoc <= mi_curShit && mi_dogAtk <= mi_curDogAtk && mi_humanAtk <= mi_curHumanAtk && mi_catAtk <= mi_curCatAtk && mi_DogStand <= mi_curDogStand)
	    {
	        Invoke("LevelComplete", 0f);
	    }
	    // The shared alpha flag depends only on the dog-attack target. With that target at 0, it
	    // is set on the first report of any action.
	    if (mi_curDogAtk >= mi_dogAtk)
	    {
	        StaticVariables.sv_playerAlpha = true;
	    }
    }

	/// <summary>
	/// Does nothing past closing the pause panel once the game is over or the level already won, so
	/// a late completion cannot follow a fail and a win is paid once.
	/// </summary>
	public void LevelComplete()
	{
		s_pauseUI.MoveOutGUI ();
		if(GamePlayManager.Instance.mGameState != eGAME_STATE.GameOver && !StaticVariables.sv_levelComplete)
		{
			// A win plays the win sound, hides the play area, shows the win panel, and shows the
			// win text 1.5 s later if one is assigned.
			maudio_win.Play();
			mgo_playArea.SetActive(false);
			s_levelWinUI.MoveInGUI();
            if (mg_levelWinText != null)
            {
                Invoke("IntroWinText",1.5f);
            }
			StaticVariables.sv_levelComplete = true;

		    if (Application.loadedLevelName != "IntroScene")
		    {
		        // Unlock progress only moves forward. With next level 4, a stored 3 becomes 4 and
		        // a stored 6 is left alone.
		        if (StaticVariables.sv_selectedTheme == "City" && PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked) <= StaticVariables.sv_nextLevel)
		        {
		            PlayerPrefs.SetInt(GameDataSave.pref_sCityUnlocked, StaticVariables.sv_nextLevel);
		        }
		        else if (StaticVariables.sv_selectedTheme == "Village" && PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked) <= StaticVariables.sv_nextLevel)
		        {
		            PlayerPrefs.SetInt(GameDataSave.pref_sVillageUnlocked, StaticVariables.sv_nextLevel);
		        }

		        // Star bands by time left, for a 120 s limit: up to 20 s no star, up to 30 s one
		        // star, up to 40 s two stars, above 40 s three.
		        if (mi_timer <= mf_timeLimit/6)
		        {
		            s_noStarUI.MoveInGUI();
		            print("No Star");
		        }
		        else if (mi_timer > mf_timeLimit/6 && mi_timer <= mf_timeLimit/4)
		        {
		            s_oneStarUI.MoveInGUI();
		            print("one star");
		        }
		        else if (mi_timer > (mf_timeLimit/4) && mi_timer <= mf_timeLimit/3)
		        {
		            s_twoStarUI.MoveInGUI();
		            print("two Star");
		        }
		        else if (mi_timer > (mf_timeLimit/3))
		        {
		            s_threeStarUI.MoveInGUI();
		            print("three star");
		        }
		        // Each win outside the intro adds a flat 1000 coins, and a missing key reads as 0.
		        int Coins_Accumulated = PlayerPrefs.GetInt("TotalCoinsAvaliable");
		        Coins_Accumulated = Coins_Accumulated + 1000;
		        PlayerPrefs.SetInt("TotalCoinsAvaliable", Coins_Accumulated);
		        print("LEVEL_COMPLETE");
		        int prevLevel = StaticVariables.sv_nextLevel - 1;
		        print("Show Rating Popup::::::::::::::::" + prevLevel);

		        StaticVariables.sv_levelComplete = true;
		        AchievementHandler.achievementControl.CompletedCity();
		        AchievementHandler.achievementControl.CompletedVillage();
		        // The cast applies to mi_timer before the multiplication, so 45.7 s left gives 45
		        // * 100 = 4500. That value is stored only if it beats the saved high score.
		        int timeScore = (int)mi_timer * 100;
		        if (PlayerPrefs.GetInt(GameDataSave.pref_highScore) < timeScore)
		        {
		            PlayerPrefs.SetInt(GameDataSave.pref_highScore, timeScore);
		        }
		    }
		    // Finishing the intro, by win or by fail, marks the game as no longer new.
		    if (Application.loadedLevelName == "IntroScene")
		    {
                PlayerPrefs.SetString(MyGamePrefs.Is_GameNew,"false");
		    }
            // The ad, rate and share prompts follow a quarter second after the win panel is shown.
            Invoke("LevelCompleteAdPop",0.25f);
		}
	}

    /// <summary>
    /// Delays the fail by 1.5 s of scaled time. The call waits while time is frozen and is dropped
    /// if Resume or TimeScaleStop cancels invokes before it fires.
    /// </summary>
    public void DeathOfPlayer()
    {
        Invoke("levelFail", 1.5f);
    }

	public void levelFail()
	{
		s_pauseUI.MoveOutGUI ();
		// A fail is ignored once the level is won. When the timer did not cause the fail, this
		// also ends play for GamePlayManager, since the timer path sets GameOver itself.
		if (StaticVariables.sv_levelComplete == false)
		{
		    if (GamePlayManager.Instance.mGameState == eGAME_STATE.Play)
		    {
		        GamePlayManager.Instance.mGameState = eGAME_STATE.GameOver;
		    }
		    maudio_fail.Play();
			mgo_playArea.SetActive(false);
			s_levelFailUI.MoveInGUI();
		    if (mg_levelFailText != null)
		    {
		         Invoke("IntroFailText", 1.5f);
		    }
            print("LEVEL_FAIL From __");
		    if (Application.loadedLevelName == "IntroScene")
		    {
                PlayerPrefs.SetString(MyGamePrefs.Is_GameNew, "false");
		    }

            // The fail ad request uses the delay configured on AdsManager.
            AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelFail, AdsManager.Instance.levelFailAdDelay, 0);
		}
	}
	void LF_WITH_DELAY()
	{
	}
	/// <summary>
	/// Hides the play area and shows the pause panel at once. Time stops 1.5 s later through
	/// TimeScaleStop, which also shows the task panel.
	/// </summary>
	public void Pause()
	{
        print("Pause");
		mgo_playArea.SetActive(false);
        Invoke("TimeScaleStop", 1.5f);
		s_pauseUI.MoveInGUI();
	}
	/// <summary>
	/// Order matters here. CancelInvoke drops a TimeScaleStop still pending from Pause, along with
	/// any other pending Invoke on this component. Time is restored before PlayAreaShow starts,
	/// because its WaitForSeconds uses scaled time and would never finish at scale 0. The play area
	/// returns one second later.
	/// </summary>
	public void Resume()
	{
        print("ResumeCalled");
	    mgo_task.SetActive(false);
	    CancelInvoke();
        TimeScaleStart();
		s_pauseUI.MoveOutGUI();
	    StartCoroutine(PlayAreaShow(1));
    }

    /// <summary>
    /// Cancels every pending Invoke on this component before freezing time.
    /// </summary>
    public void TimeScaleStop() {
        print("taskShow");
        CancelInvoke();
        mgo_task.SetActive(true);
        Time.timeScale = 0;
    }

    public void TimeScaleStart() {
        Time.timeScale = 1;
    }
	/*===============================================================
	*	Share Functions
	===============================================================*/
	public void SharePopUp()
	{
	}
    /// <summary>
    /// Fades the named button to full opacity over half a second. The button must exist and be
    /// active for GameObject.Find to return it.
    /// </summary>
    void shareclose()
    {
        iTween.FadeTo(GameObject.Find("Btn_Shareclose").gameObject, iTween.Hash("alpha", 1, "time", 0.5));
    }

	public void ShareNow()
	{
		mg_shareParent.SetActive(true);
	}
	public void ShareClose()
	{
		mg_shareParent.SetActive(false);
	}
	/*==============================================================
	* 	Exit Functions
	==============================================================*/
	public void ExitGame()
	{
		// Application.Quit has no effect in the editor, so only the log appears there.
		Application.Quit();
		Debug.Log ("Game Exit");
	}
	/// <summary>
	/// Closes the exit panel and restores normal time.
	/// </summary>
	public void ResumeGame()
	{
		Time.timeScale = 1;
		mg_exitGame.SetActive(false);
	}
	/*==============================================================
	* 	Rate Functions
	==============================================================*/
	public void RateMeNow()
	{
	}
    void rateclose()
    {
        iTween.FadeTo(GameObject.Find("Btn_Rateclose").gameObject, iTween.Hash("alpha", 1, "time", 0.5));
    }

	/// <summary>
	/// Stores "true" under two separate keys and hides the rate panel.
	/// </summary>
	public void RateYes()
	{
	    print("Rate Now Please");
        PlayerPrefs.SetString(GameDataSave.pref_NoMoreRate, "true");
		PlayerPrefs.SetString(GameEnums.rateme,"true");
		mg_rateMe.SetActive(false);
	}
	public void RateNo()
	{
	   // This flag is static, so it lasts until the application closes but is not saved.
	   StaticVariables.mb_rateNo = true;
	   mg_rateMe.SetActive(false);
	}
	public void RateLater()
	{
		mg_rateMe.SetActive(false);
		
	}
	IEnumerator PlayAreaShow (float _delay)
	{
		yield return new WaitForSeconds(_delay);
		mgo_playArea.SetActive(true);
	}

    /// <summary>
    /// The intro gets no level-complete ad, but the rate and share dialogs are requested in every
    /// scene with the current level number.
    /// </summary>
    public void LevelCompleteAdPop()
    {
        print("yes");
        if (Application.loadedLevelName == "IntroScene")
        {
        }
        else
        {
            AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay,0);
        }
        Debug.Log("CurrentLevel " + StaticVariables.sv_currentLevel);
        AdsManager.Instance.ShowRateDialog(StaticVariables.sv_currentLevel);
        AdsManager.Instance.ShowShareDialog(StaticVariables.sv_currentLevel);
    }

    void LC_WITH_DELAY()
    {
    }
    /// <summary>
    /// Freezes time while the quit prompt is shown. QuitYes and QuitNo set the scale back to 1.
    /// </summary>
    public void QuitLevelPopUp()
    {
        mgo_playArea.SetActive(false);
        mg_quitLevel.SetActive(true);
        Time.timeScale = 0;
    }

    public void QuitYes()
    {
        mg_quitLevel.SetActive(false);
        // Time is restored before levelFail so that its delayed fail text and ad request can run,
        // since Invoke waits on scaled time.
        Time.timeScale = 1;
        levelFail();

    }

    public void QuitNo()
    {
        mgo_playArea.SetActive(true);
        mg_quitLevel.SetActive(false);
        Time.timeScale = 1;
        
    }

    /// <summary>
    /// Called by Invoke from levelFail, so its name must match that string.
    /// </summary>
    public void IntroFailText()
    {
        mg_levelFailText.SetActive(true);
    }

    public void IntroWinText()
    {
        mg_levelWinText.SetActive(true);
    }
}
