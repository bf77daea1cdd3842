/*
 * Checks free roam: experience and level-ups with their bar and texts, the timed challenge
 * invitation, the help pages, pausing and quitting. FreeRoam skips the help pages for most tests,
 * while Job26 opens the scene through Level so it can see them. Commands run in order against one
 * Game; a retry or a scene change inside that Game keeps its PlayerPrefs, and only a new Game
 * restarts them.
 */
using UnityEngine;
using Xunit;
using static Tests.LevelTests;

namespace Tests
{
	/// <summary>Jobs 24 to 26: free roam.</summary>
	public class FreeRoamTests
	{
		[Fact]
		public void Job24_ExperienceAndLevels()
		{
			var g = FreeRoam();
			// The bar's full width is read from the scene, so the checks below scale with it
			// instead of using a fixed pixel count.
			float full = g.Get<LevelManager>("LevelManager")._levelBarFull;
			Assert.Equal(0, g.Get<GUITexture>("LevelBar").pixelInset.width);
			g.Do(ToPissSpot).Do("click Btn_Pissing", "wait 1");
			// A single piss in free roam saves a level value of 50 and a next target of 200, and
			// raises the dog to level 2, as the texts "2" and "50/200" show.
			Assert.Equal(50, PlayerPrefs.GetInt(GameDataSave.pref_sCurrentLevelValue));
			Assert.Equal(200, PlayerPrefs.GetInt(GameDataSave.pref_sCurrentLevelUpTargetValue));
			Assert.Equal(2, PlayerPrefs.GetInt(GameDataSave.pref_sCurrentDogLevel));
			Assert.Equal("2", g.Get<GUIText>("LevelNumber").text);
			Assert.Equal("50/200", g.Get<GUIText>("ScoreText").text);
			Assert.True(g.Active("LevelUp(Clone)"));
			float width = g.Get<GUITexture>("LevelBar").pixelInset.width;
			// Right after the level-up the bar has only begun to grow: at least 1 pixel and at
			// most 15% of full.
			Assert.InRange(width, 1, full * 0.15f);
			g.Do("wait 20");
			// After 20 s the bar settles at 15% of full, compared to whole pixels.
			Assert.Equal(full * 0.15f, g.Get<GUITexture>("LevelBar").pixelInset.width, 0);

			// Retrying inside the same Game reloads free roam without restarting PlayerPrefs, so
			// level 2 and the value of 50 come back from the save.
			g.Do("key Escape", "click Btn_QuitYes", "wait 1", "click Btn_RetryFreeMode", "wait 3");
			Assert.Equal(2, CharacterControllerScript.Instance.mi_CharacterLevel);
			Assert.Equal(50, GamePlayManager.Instance.mi_LevelUpValue);
		}

		[Fact]
		public void Job25_ChallengeInvitation()
		{
			// The invitation must not appear within 129 s but must appear by 130.5 s.
			var g = FreeRoam().Do("wait 129");
			Assert.False(g.Active("ChallengePop"));
			g.Do("wait 1.5");
			Assert.True(g.Active("ChallengePop"));
			Assert.False(g.Active("Btn_Attack"));
			g.Do("wait 1");
			// One second after it shows, time is stopped.
			Assert.Equal(0, Time.timeScale);
			g.Do("click Btn_ChallengesNo");
			Assert.False(g.Active("ChallengePop"));
			Assert.True(g.Active("Btn_Attack"));
			Assert.Equal(1, Time.timeScale);
			// Setting the pop-up timer to 0.1 brings the next invitation within the following 0.5
			// s wait, with no need to wait out the long interval again.
			GamePlayManager.Instance.mf_timerPopUp = 0.1f;
			g.Do("wait 0.5", "click Btn_ChallengesNo", "wait 2"); // before time stops
			Assert.Equal(1, Time.timeScale);

			GamePlayManager.Instance.mf_timerPopUp = 0.1f;
			g.Do("wait 0.5", "click Btn_ChallengeYes", "wait 3");
			// Accepting loads SelectionScene with the mode switched to Challenges.
			Assert.Equal("SelectionScene", g.Scene);
			Assert.Equal("Challenges", StaticVariables.sv_selectedGameMode);
		}

		[Fact]
		public void Job26_FreeRoamPauseAndQuit()
		{
			// Opens free roam through Level instead of FreeRoam, so the two help pages have not
			// been skipped and can be checked.
			var g = Level("FreeRoam", mode: "FreeRoam").Do("wait 0.1");
			Assert.True(g.Active("Help1"));
			g.Do("click Btn_close1");
			Assert.False(g.Active("Help1"));
			Assert.True(g.Active("Help2"));
			g.Do("click Btn_close2");
			Assert.False(g.Active("Help2"));

			g.Do("click Btn_PauseFreeRoam", "wait 1");
			Assert.False(g.Active("Btn_Attack"));
			// At returns fractions of the screen, so 0.575 is a place on screen, compared to three
			// decimals.
			Assert.Equal(0.575f, g.At("Btn_CloseFreeRoam").x, 3);
			g.Do("wait 1.1");
			// Time stops only once the pause panel has had about 2 s in all.
			Assert.Equal(0, Time.timeScale);
			g.Do("click Btn_CloseFreeRoam", "wait 1.1");
			Assert.Equal(1, Time.timeScale);
			Assert.True(g.Active("Btn_Attack"));

			g.Do("key Escape");
			Assert.True(g.Active("QuitLevel"));
			Assert.Equal(0, Time.timeScale);
			g.Do("click Btn_QuitNo");
			Assert.False(g.Active("QuitLevel"));
			Assert.True(g.Active("Btn_Attack"));
			// Confirming the quit in free roam shows the retry button rather than a fail panel,
			// and retrying reloads FreeRoam with its first help page.
			g.Do("key Escape", "click Btn_QuitYes", "wait 1");
			Assert.False(g.Active("QuitLevel"));
			Assert.Equal(0.575f, g.At("Btn_RetryFreeMode").x, 3);
			g.Do("click Btn_RetryFreeMode", "wait 3");
			Assert.Equal("FreeRoam", g.Scene);
			Assert.True(g.Active("Help1"));
		}
	}
}
