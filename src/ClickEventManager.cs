/*
 * Turns clicks on legacy GUI elements into game actions. Each frame, Update hit-tests a
 * left-button release against the main camera's GUILayer and passes the name of the element it hit
 * to CheckGUIClick. CheckGUIClick is a static switch that maps each name to calls on singleton or
 * static instances (character controller, menu, level selection, level and free-roam managers,
 * ads, purchases) and to writes into StaticVariables. Many scene changes load "LoadScene" after
 * storing the real target in StaticVariables.sv_LoadScene, so that field must be set before
 * LoadLevel is called.
 */
using UnityEngine;


public class ClickEventManager: MonoBehaviour
{
	/// <summary>
	/// A mouse release, or a tap's end, over a GUI element dispatches that element's name.
	/// </summary>
	void Update()
	{
		// GetMouseButtonUp is true only on the frame of release, so a held button dispatches once
		// per press rather than every frame.
		if (Input.GetMouseButtonUp(0))
		{
			// Needs Camera.main to exist and to carry a GUILayer; HitTest returns the GUIElement
			// under the screen point, or null when nothing is hit.
			GUIElement hit = Camera.main.GetComponent<GUILayer>().HitTest(Input.mousePosition);
			if (hit != null)
				CheckGUIClick(hit.name);
		}
	}

    /// <summary>
    /// Checks the GUI click.
    /// </summary>
    /// <param name='clickedGUI'>
    /// Name of the clicked GUI element.
    /// </param>
	public static void CheckGUIClick(string clickedGUI)
    {
		// The method is public and static, so other scripts can call it directly with a name; a
		// null name is dropped here.
		if (clickedGUI == null)
			return;

		Debug.Log (clickedGUI);
        
        // String cases match exactly and case-sensitively, so GUI object names must be spelled the
        // same; a name with no case does nothing.
        switch (clickedGUI)
        {
            // Character action buttons only forward an animation name string to the controller
            // singleton; for example "Btn_EnableRun" sends "Run".
            case "Btn_Attack":
        		CharacterControllerScript.Instance.InputButtonAnimation ("Attack");
        		break; 
			
			case "Btn_Drink":
				CharacterControllerScript.Instance.InputButtonAnimation ("Drink");
        		break;
			
			case "Btn_Jump":
				CharacterControllerScript.Instance.InputButtonAnimation ("Jump");
				break;
			
			case "Btn_Eating":
				CharacterControllerScript.Instance.InputButtonAnimation ("Eat");
				break;

			case "Btn_Pissing":
				CharacterControllerScript.Instance.InputButtonAnimation ("Piss");
        		break; 

			case "Btn_Shitting":
				CharacterControllerScript.Instance.InputButtonAnimation ("Shit");
				break;

			case "Btn_Barking":
				CharacterControllerScript.Instance.InputButtonAnimation ("Bark");
				break;
			case "Btn_EnableRun":
				CharacterControllerScript.Instance.InputButtonAnimation ("Run");
				break;
			case "Btn_Smelling":
				CharacterControllerScript.Instance.InputButtonAnimation ("Smell");
				break;

			case "Btn_Settings":
					IntroCamera.s_menuControl.Settings ();
					break;
			case "Btn_WatchVideo":
					
					AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
					break;
			// "BuyDogByCoins" and "Btn_Play" share this block: both set Challenges mode and
			// SelectionScene as the loading target.
			case "BuyDogByCoins":
			case "Btn_Play":
					GPlusButtonHandler.Instance.Hide();
					StaticVariables.sv_selectedGameMode = "Challenges";
					StaticVariables.sv_LoadScene = "SelectionScene";
					// GetInt returns 0 when the key has never been saved, so the first play sets
					// the flag to 1, clears the theme and loads IntroScene, and later plays go
					// straight to LoadScene.
					if (PlayerPrefs.GetInt("StartIntroScene") == 0)
					{
						PlayerPrefs.SetInt("StartIntroScene", 1);
						StaticVariables.sv_selectedTheme = string.Empty;
						Application.LoadLevel("IntroScene");
						Debug.Log("Play Intro Scene");
					}
					else
					{
						Application.LoadLevel("LoadScene");
						Debug.Log("Play Selection Scene");
					}
                    break;
					
					
					
					
					case "Btn_Home":
					IntroCamera.s_menuControl.MenuPage ();
					break;
					
					case "Btn_Store":
					IntroCamera.s_menuControl.StorePage ();
					break;

			// Time.timeScale is global and survives scene loads, so it is reset to 1 before
			// leaving to keep the next scene from inheriting a paused or scaled clock.
			case "Btn_BackMAIN":
					Time.timeScale = 1.0f;
					StaticVariables.sv_LoadScene = "MainMenu";
					Application.LoadLevel ("LoadScene");
					break;

				// Theme buttons store the theme name, then show the level menu and refresh its
				// lock display.
				case "SelectCity":
					StaticVariables.sv_selectedTheme = "City";
					LevelSelection.ms_selectScript.LevelSelectionMenu();
					LevelSelection.ms_selectScript.levelLockDisplay();
					break;
					
				case "SelectVillage":
					StaticVariables.sv_selectedTheme = "Village";
					LevelSelection.ms_selectScript.LevelSelectionMenu();
					LevelSelection.ms_selectScript.levelLockDisplay();
					break;
					
				case "Btn_BackTHEME":
					LevelSelection.ms_selectScript.ThemeSelectionMenu ();
					StaticVariables.sv_selectedTheme = string.Empty;
					break;

				// Each level button records its level name and passes a number to LevelLockCheck.
				case "Level1":
					StaticVariables.sv_selectedlvl = "Level1";
					LevelSelection.ms_selectScript.LevelLockCheck ( 0 );	
					break;
					
				case "Level2":
					StaticVariables.sv_selectedlvl = "Level2";
					LevelSelection.ms_selectScript.LevelLockCheck ( 2 );
					break;

				case "Level3":
					StaticVariables.sv_selectedlvl = "Level3";
					LevelSelection.ms_selectScript.LevelLockCheck ( 3 );
					break;

				case "Level4":
					StaticVariables.sv_selectedlvl = "Level4";
					LevelSelection.ms_selectScript.LevelLockCheck ( 4 );	
					break;
					
				case "Level5":
					StaticVariables.sv_selectedlvl = "Level5";
					LevelSelection.ms_selectScript.LevelLockCheck ( 5 );
					break;

				case "Level6":
					StaticVariables.sv_selectedlvl = "Level6";
					LevelSelection.ms_selectScript.LevelLockCheck ( 6 );
					break;

				case "Level7":
					StaticVariables.sv_selectedlvl = "Level7";
					LevelSelection.ms_selectScript.LevelLockCheck ( 7 );	
					break;
					
				case "Level8":
					StaticVariables.sv_selectedlvl = "Level8";
					LevelSelection.ms_selectScript.LevelLockCheck ( 8 );
					break;

				case "Level9":
					StaticVariables.sv_selectedlvl = "Level9";
					LevelSelection.ms_selectScript.LevelLockCheck ( 9 );
					break;

				case "Level10":
					StaticVariables.sv_selectedlvl = "Level10";
					LevelSelection.ms_selectScript.LevelLockCheck ( 10 );
					break;

			case "Btn_NextDog":
				
					// Next only increments below 5 and Prev only decrements above 1, keeping
					// mi_dogNumber within 1 to 5. At 5, Next skips the increment but still calls
					// DogModelNext and DogToDisplay. While mb_btnPressed is true, neither block
					// runs.
					if(LevelSelection.ms_selectScript.mi_dogNumber < 5 && !LevelSelection.ms_selectScript.mb_btnPressed)
					{
						LevelSelection.ms_selectScript.mi_dogNumber++;
						LevelSelection.ms_selectScript.UnlockDogToWatchVideo();
					}
					
					if(!LevelSelection.ms_selectScript.mb_btnPressed)
					{
					LevelSelection.ms_selectScript.DogModelNext ();
					LevelSelection.ms_selectScript.DogToDisplay();
					}
					
					break;
					
				case "Btn_PrevDog":


					if(LevelSelection.ms_selectScript.mi_dogNumber > 1 && !LevelSelection.ms_selectScript.mb_btnPressed)
					{
						LevelSelection.ms_selectScript.mi_dogNumber--;
						LevelSelection.ms_selectScript.UnlockDogToWatchVideo();
					}
					
					if(!LevelSelection.ms_selectScript.mb_btnPressed)
					{
						LevelSelection.ms_selectScript.DogModelPrev ();
						LevelSelection.ms_selectScript.DogToDisplay();
					}
					break;
					
					
				// Hides the watch-video and buy-by-coins buttons and clears the level; Challenges
				// mode returns to level selection within the scene, and other modes load MainMenu
				// through LoadScene.
				case "Btn_BackLEVEL":
				
						LevelSelection.ms_selectScript.WacthVideoBtn.SetActive(false);
						LevelSelection.ms_selectScript.BuyDogsByCoins.SetActive(false);
						StaticVariables.sv_selectedlvl = string.Empty;
						
						if(StaticVariables.sv_selectedGameMode == "Challenges")
							LevelSelection.ms_selectScript.GoBackToLevelSelection ();
						else
						{
							StaticVariables.sv_LoadScene = "MainMenu";
							Application.LoadLevel("LoadScene");
						}
					break;

			case "Btn_Pause":
					// Pause clicks are ignored once sv_levelComplete is set.
					if ( !StaticVariables.sv_levelComplete )
					{
						GameLevelManager.s_gameLevelManager.Pause ();
					}
					break;
		case "Btn_Close":
						GameLevelManager.s_gameLevelManager.Resume ();
						break;
			case "Btn_NextLevel":
					// Clears the death flag and loads SelectionScene through LoadScene with normal
					// time.
					Time.timeScale = 1.0f;
					StaticVariables.sv_playerDead = false;
                    StaticVariables.sv_LoadScene = "SelectionScene";
					Application.LoadLevel ("LoadScene");
					break;
			
			
			// Reloads the current scene by index directly, whereas RetryFreeMode below routes
			// through LoadScene with the current scene name as its target.
			case "Btn_RetryLevel":
					Time.timeScale = 1.0f;
					StaticVariables.sv_playerDead = false;
					Application.LoadLevel(Application.loadedLevel);
					break;
			
			case "Btn_RetryFreeMode":
					Time.timeScale = 1.0f;
					StaticVariables.sv_playerDead = false;
					StaticVariables.sv_LoadScene = Application.loadedLevelName;
					Application.LoadLevel("LoadScene");
					break;
					
			case "Btn_HomeGame":
					Time.timeScale = 1.0f;
					StaticVariables.sv_LoadScene = "MainMenu";
					Application.LoadLevel("LoadScene");
					break;	
					
					
			// Free Run mode
			case "Btn_PauseFreeRoam":
					FreeRoamManager.s_freeRoamMgr.Pause();
					break;
					
			case "Btn_CloseFreeRoam":
					FreeRoamManager.s_freeRoamMgr.Resume();
					break;
					
			case "Btn_CloseTask":
					Objective.ms_taskScript.CloseTask ();
					break;

			case "Btn_CloseHelp":
					Helpop.ms_helpScript.CloseHelp ();
					break;


			case "Btn_Exit":
				// When IntroCamera.s_menuControl is null, Exit and No fall back to the level
				// manager instance.
				if (IntroCamera.s_menuControl != null) 
					IntroCamera.s_menuControl.ExitGame ();
				else 
					GameLevelManager.s_gameLevelManager.ExitGame ();
				break;

			case "Btn_No":
				if (IntroCamera.s_menuControl != null) 
					IntroCamera.s_menuControl.ResumeGame ();
				else 
					GameLevelManager.s_gameLevelManager.ResumeGame ();

				break;

			case "Btn_Later":
				GameLevelManager.s_gameLevelManager.RateLater ();
				break;
		
			case "Btn_Rate":
				GameLevelManager.s_gameLevelManager.RateYes ();
				break;
			
			case "Btn_RateNo":
				GameLevelManager.s_gameLevelManager.RateNo();
				break;

			case "Btn_close1":
				FreeModeHelp.staticscript_fmHelp.Help2Open ();
				break;

			case "Btn_close2":
				FreeModeHelp.staticscript_fmHelp.Help2Close ();
				break;
				
			case "Btn_MoreGames":
				Debug.Log("MoreGames");
				AdsManager.Instance.ShowMoreGames ();
				break;
			
			case "Btn_Share":
				Debug.Log("Share");
				FacebookHandler.Instance.Share ();
				break;

			case "Btn_FbShare":
				Debug.Log("FbShare");
		FacebookHandler.Instance.Share ();
				break;                                                                                                                                                                                                                   

			case "Btn_PromoCode":
				Debug.Log("Promo");
				break;
			
			// The purchase buttons pass fixed indexes 0 to 3 to Purchaser.BuyProductID, which
			// decides what each index buys.
			case "Btn_BuyDogs" : 

				Debug.Log("Buy Dogs");
		Purchaser.Instance.BuyProductID(1);
				break;
				
			case "Btn_NoAds" :				
				Debug.Log("Remove Ads");
		Purchaser.Instance.BuyProductID(0);
				break;
				
			case "Btn_BuyDogsLevels" : 
				Purchaser.Instance.BuyProductID(3);
				Debug.Log("Buy All");
				break;
				
			case "Btn_BuyLevels" :
				Debug.Log("Buy All");
		Purchaser.Instance.BuyProductID(2);
				break;				
				
			case "Btn_Achievements":
				Debug.Log("Achievement");
				PlayGameServicesHandler.Instance.ShowAcheivements();
				break;
				
			case "Btn_LeaderBoard":
				Debug.Log("LeaderBoard");
				PlayGameServicesHandler.Instance.ShowLeaderBoard(null);
				break;
				
			case "Btn_SignIn":
				Debug.Log("GoogleSignIn");
				PlayGameServicesHandler.Instance.PlayGamesButtonClick();
				break;

			case "ShareClose" : 
				GameLevelManager.s_gameLevelManager.ShareClose();
				break;

			case "Btn_NoLevels":
					LevelSelection.ms_selectScript.RemoveLvlPop();
					break;

			case "Btn_NoDogs":
					LevelSelection.ms_selectScript.RemoveDogPop();
					break;

			// Quit answers go to the level manager in Challenges mode and to the free-roam manager
			// in any other mode.
			case "Btn_QuitYes" :
				if(StaticVariables.sv_selectedGameMode == "Challenges")
				{
					GameLevelManager.s_gameLevelManager.QuitYes();
				}
				else
				{
					FreeRoamManager.s_freeRoamMgr.QuitLevelYes();
				}
				break;

			case "Btn_QuitNo" :
				if(StaticVariables.sv_selectedGameMode == "Challenges")
				{
					GameLevelManager.s_gameLevelManager.QuitNo();
				}
				else
				{
					FreeRoamManager.s_freeRoamMgr.QuitLevelNo();
				}
				break;

				case "Btn_CloseHelpPop":
						Helpop.ms_helpScript.Objective();
						break;

				// Switches to Challenges mode and loads SelectionScene through LoadScene,
				// restoring time scale first.
				case "Btn_ChallengeYes":
						Time.timeScale = 1.0f;
						print("Challenges Selected");
						StaticVariables.sv_selectedGameMode = "Challenges";
						StaticVariables.sv_LoadScene = "SelectionScene";
						Application.LoadLevel ("LoadScene");
						break;

				case "Btn_ChallengesNo": 
						GamePlayManager.Instance.BackToGame ();
						break;
						
        }

    }
}
