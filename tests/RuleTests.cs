/*
 * Checks the game rules below the menus. Scenes are built through the LevelTests helpers Level,
 * Play, FreeRoam and WinByStanding; the tests then call manager methods directly and read their
 * fields, PlayerPrefs and StaticVariables. Manager reads GameLevelManager.s_gameLevelManager anew
 * on each access, so it follows the level built last. Most tests loop over tuples of input and
 * expected result. A Game is rebuilt per case where state would otherwise carry from one case to
 * the next.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.LevelTests;

namespace Tests
{
	/// <summary>The rules the jobs rest on, related cases together.</summary>
	public class RuleTests
	{
		static GameLevelManager Manager => GameLevelManager.s_gameLevelManager;

		/// <summary>
		/// A star counts as shown when its x is below 1. Each exact edge falls in the lower band:
		/// 20 s left gives no star, 30 s gives one, and 40 s, a third of 120, gives two. Only 40.5
		/// s reaches three stars.
		/// </summary>
		[Fact]
		public void StarBandsByTimeLeft_AndTheUnlockNeverGoesDown()
		{
			string[] stars = { "NoStar", "OneStar", "TwoStar", "ThreeStar" };
			float[] timeLeft = { 20, 30, 40, 40.5f }; // the bands end at a sixth, a quarter and a third of 120 s
			for (int i = 0; i < 4; i++)
			{
				var g = Play(Level());
				Manager.mi_timer = timeLeft[i];
				Manager.LevelComplete();
				g.Do("wait 0.6");
				foreach (string s in stars) Assert.Equal(s == stars[i], g.At(s).x < 1);
			}

			// Replaying City_Level2, already played in Challenges, leaves a City unlock of 5
			// alone. Finishing City_Level6 from 5 raises it to one past the level, 7, so the saved
			// value only grows.
			Level("City_Level2", played: true, mode: "Challenges").Do("wait 0.1");
			PlayerPrefs.SetInt(GameDataSave.pref_sCityUnlocked, 5);
			Manager.LevelComplete();
			Assert.Equal(5, PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked));
			Level("City_Level6").Do("wait 0.1");
			PlayerPrefs.SetInt(GameDataSave.pref_sCityUnlocked, 5);
			Manager.LevelComplete();
			Assert.Equal(7, PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked));
		}

		[Fact]
		public void MissionTargets_EveryOneMustBeMet()
		{
			// With mi_dogAtk at 2, each action is applied once in turn. After every one of them
			// the level must still be incomplete.
			var g = Level().Do("wait 0.1");
			Manager.mi_dogAtk = 2;
			foreach (string action in new[] { "Pissed", "Shat", "Stand", "HumanFrightened", "CatDefeated", "Howled", "DogDefeated" })
			{
				Manager.InGameManager(action);
				g.Do("wait 0.05");
				Assert.False(StaticVariables.sv_levelComplete, action);
			}
			Assert.False(StaticVariables.sv_playerAlpha);
			Assert.Equal(new[] { 1, 1, 1, 1, 1, 1 }, new[] { Manager.mi_curPiss, Manager.mi_curShit, Manager.mi_curDogStand, Manager.mi_curHumanAtk, Manager.mi_curCatAtk, Manager.mi_curDogAtk });
			// A second Pissed, beyond what is needed, changes nothing. sv_playerAlpha stays false
			// until the second dog defeat.
			Manager.InGameManager("Pissed");
			g.Do("wait 0.05");
			Assert.False(StaticVariables.sv_levelComplete);
			// The second DogDefeated meets the dog count of 2 and sets sv_playerAlpha at once.
			// Completion is only seen after the 0.05 s wait.
			Manager.InGameManager("DogDefeated");
			Assert.True(StaticVariables.sv_playerAlpha);
			Assert.False(StaticVariables.sv_levelComplete); // on the next frame
			g.Do("wait 0.05");
			Assert.True(StaticVariables.sv_levelComplete);
		}

		/// <summary>
		/// Active state of Lock2 to Lock10 in that order: Range(2, 9) yields the nine numbers 2
		/// through 10.
		/// </summary>
		static bool[] Locks(Game g) => Enumerable.Range(2, 9).Select(i => g.Active("Lock" + i)).ToArray();

		[Fact]
		public void LockDisplay_AndDogUnlockChains()
		{
			var g = new Game("SelectionScene", () =>
			{
				StaticVariables.sv_selectedGameMode = "Challenges";
				foreach (int dog in new[] { 2, 3, 5 }) PlayerPrefs.SetInt("VideoCountDog" + dog, 5);
			}).Do("wait 0.6", "click SelectCity", "wait 1");
			LevelSelection select = LevelSelection.ms_selectScript;
			// The first locked level is one past the City unlock value, but never below 2. Values
			// 0 and 1 both lock from Level2, 9 locks only Lock10, and 12 gives 11, past the last
			// lock, so none is shown.
			foreach ((int unlocked, int firstLocked) in new[] { (0, 2), (1, 2), (2, 3), (7, 8), (9, 10), (12, 11) })
			{
				PlayerPrefs.SetInt(GameDataSave.pref_sCityUnlocked, unlocked);
				select.levelLockDisplay();
				Assert.Equal(Enumerable.Range(2, 9).Select(i => i >= firstLocked).ToArray(), Locks(g));
			}
			// Village reads its own unlock value, so 4 locks from Lock5. Forest has no unlock
			// value and shows every lock.
			PlayerPrefs.SetInt(GameDataSave.pref_sVillageUnlocked, 4);
			StaticVariables.sv_selectedTheme = "Village";
			select.levelLockDisplay();
			Assert.Equal(Enumerable.Range(2, 9).Select(i => i >= 5).ToArray(), Locks(g));
			StaticVariables.sv_selectedTheme = "Forest";
			select.levelLockDisplay();
			Assert.All(Locks(g), Assert.True);

			// Dog 4 unlocked by its videos unlocks dogs 2 and 3 too, not 5.
			Assert.Equal(new[] { false, false, false, true }, new[] { 2, 3, 4, 5 }.Select(d => g.Obj("Dog" + d + "Board").activeSelf));
			// Btn_BuyDogs stays while Dog5Board is up. Clearing VideoCountDog5 and running
			// DogUnlockedCheck again hides both.
			Assert.True(g.Obj("Btn_BuyDogs").activeSelf);
			PlayerPrefs.SetInt("VideoCountDog5", 0);
			select.DogUnlockedCheck();
			Assert.False(g.Obj("Dog5Board").activeSelf);
			Assert.False(g.Obj("Btn_BuyDogs").activeSelf);
		}

		/// <summary>
		/// Dog level 12 hides every dog board and the buy button and sets sv_unlockedDogs, even
		/// with each VideoCountDog at 5.
		/// </summary>
		[Fact]
		public void DogLevelTwelveUnlocksEveryDog()
		{
			var g = new Game("SelectionScene", () =>
			{
				StaticVariables.sv_selectedGameMode = "FreeRoam";
				foreach (int dog in new[] { 2, 3, 4, 5 }) PlayerPrefs.SetInt("VideoCountDog" + dog, 5);
				PlayerPrefs.SetInt(GameDataSave.pref_sCurrentDogLevel, 12);
			}).Do("wait 0.1");
			Assert.All(new[] { 2, 3, 4, 5 }, d => Assert.False(g.Obj("Dog" + d + "Board").activeSelf));
			Assert.False(g.Obj("Btn_BuyDogs").activeSelf);
			Assert.True(StaticVariables.sv_unlockedDogs);
		}

		/// <summary>
		/// Entering Level1's dog page three times from level selection shows DogUnlockPop on the
		/// third entry only, and Btn_NoDogs closes it.
		/// </summary>
		[Fact]
		public void DogUnlockPopUp_OnEveryThirdEntry()
		{
			var g = SelectionTests.Selection().Do("click SelectCity", "wait 1.5");
			for (int entry = 1; entry <= 3; entry++)
			{
				g.Do("click Level1", "wait 3.5");
				Assert.Equal(entry == 3, g.Active("DogUnlockPop"));
				if (entry < 3) g.Do("click Btn_BackLEVEL", "wait 3");
			}
			g.Do("click Btn_NoDogs");
			Assert.False(g.Active("DogUnlockPop"));
		}

		[Fact]
		public void LevelLockCheck_OpensOnlyUnlockedLevels()
		{
			// With City unlock at 4, level 4 opens and 5 does not. Village, whose unlock value is
			// not set here, opens level 0 but not 2, and an empty theme opens nothing. A level
			// counts as open when the page moves to dogSelection.
			foreach ((string theme, int level, bool opens) in new[] { ("City", 4, true), ("City", 5, false), ("Village", 0, true), ("Village", 2, false), ("", 1, false) })
			{
				new Game("SelectionScene", () =>
				{
					StaticVariables.sv_selectedGameMode = "Challenges";
					PlayerPrefs.SetInt(GameDataSave.pref_sCityUnlocked, 4);
				}).Do("wait 0.1");
				StaticVariables.sv_selectedTheme = theme;
				LevelSelection.ms_selectScript.LevelLockCheck(level);
				Assert.Equal(opens, LevelSelection.ms_selectScript.uMenuState == EnumClass.MenuState.dogSelection);
			}
		}

		[Fact]
		public void ExperienceValues_AndTheDoublingTarget()
		{
			// A target of 100000 keeps every gain below a level-up, so each step's difference is
			// the action's raw value. Howled adds 0.
			FreeRoam(() => PlayerPrefs.SetInt(GameDataSave.pref_sCurrentLevelUpTargetValue, 100000));
			GamePlayManager play = GamePlayManager.Instance;
			foreach ((string action, int gain) in new[] { ("Pissed", 150), ("Shat", 200), ("CatDefeated", 250), ("Drank", 300),
				("DogDefeated", 300), ("HumanFrightened", 350), ("Ate", 500), ("Howled", 0) })
			{
				int before = play.mi_LevelUpValue;
				play.IncreaseLevelUpValue(action);
				Assert.Equal(before + gain, play.mi_LevelUpValue);
			}

			// In a default FreeRoam start, Ate's 500 against a target of 100 gives level 2, value
			// 500 − 100 = 400 and a doubled target of 200. Howled then adds nothing, yet 400 still
			// exceeds 200, so the next level follows: 200 left, level 3, target 400.
			FreeRoam();
			play = GamePlayManager.Instance;
			play.IncreaseLevelUpValue("Ate");
			Assert.Equal((400, 2, 200), (play.mi_LevelUpValue, CharacterControllerScript.Instance.mi_CharacterLevel,
				PlayerPrefs.GetInt(GameDataSave.pref_sCurrentLevelUpTargetValue))); // one level a call
			play.IncreaseLevelUpValue("Howled");
			Assert.Equal((200, 3, 400), (play.mi_LevelUpValue, CharacterControllerScript.Instance.mi_CharacterLevel,
				PlayerPrefs.GetInt(GameDataSave.pref_sCurrentLevelUpTargetValue)));
		}

		[Fact]
		public void AchievementThresholds()
		{
			Level().Do("wait 0.1");
			AchievementHandler a = AchievementHandler.achievementControl;
			var unlocked = PlayGameServicesHandler.Instance.unlocked;
			// All four counters rise each round, and piss and poop stop after five. Achievements 1
			// and 2 appear from round five, and neither 0 nor 3 appears before round ten.
			for (int i = 1; i <= 10; i++)
			{
				if (i <= 5) { a.PissCount(); a.PoopCount(); }
				a.DogAttackCount();
				a.HumanAttackCount();
				Assert.Equal(i >= 5, unlocked.Contains(1) && unlocked.Contains(2));
				Assert.Equal(i == 10, unlocked.Contains(0) || unlocked.Contains(3));
			}
			Assert.Equal(10, PlayerPrefs.GetInt(GameDataSave.pref_dogsAttacked));
			unlocked.Clear();
			// The unlocked list is compared as a whole after all four checks run at each dog
			// level. Level 4 gives nothing, 5 gives 5, 12 gives 4, 5 and 6, and 15 adds 7.
			foreach ((int dogLevel, int[] expected) in new[] { (4, new int[0]), (5, new[] { 5 }), (12, new[] { 4, 5, 6 }), (15, new[] { 4, 5, 6, 7 }) })
			{
				PlayerPrefs.SetInt(GameDataSave.pref_sCurrentDogLevel, dogLevel);
				a.Level5Check();
				a.Level10Check();
				a.Level15Check();
				a.UnlockedDogs();
				Assert.Equal(expected, unlocked);
			}
			// With Village at 10 and City at 9, achievement 8 is unlocked and 9 is not.
			PlayerPrefs.SetInt(GameDataSave.pref_sVillageUnlocked, 10);
			PlayerPrefs.SetInt(GameDataSave.pref_sCityUnlocked, 9);
			a.CompletedVillage();
			a.CompletedCity();
			Assert.Contains(8, unlocked);
			Assert.DoesNotContain(9, unlocked);

			// A count reached before is done in a newly loaded level: not asked again, not counted on.
			Level(saved: () => PlayerPrefs.SetInt(GameDataSave.pref_pissed, 5)).Do("wait 0.1");
			AchievementHandler.achievementControl.PissCount();
			Assert.Empty(PlayGameServicesHandler.Instance.unlocked);
			Assert.Equal(5, PlayerPrefs.GetInt(GameDataSave.pref_pissed));

			// IntroScene does not count toward achievements: five PissCount calls there unlock
			// nothing.
			Level("IntroScene").Do("wait 0.1");
			for (int i = 0; i < 5; i++) AchievementHandler.achievementControl.PissCount();
			Assert.Empty(PlayGameServicesHandler.Instance.unlocked);
		}

		[Fact]
		public void GoalText_LineBreaks_AndClampAtZero()
		{
			var g = Level("Village_Level8", played: true).Do("wait 0.1");
			// The text is compared exactly, including the spaces around each \n and the trailing
			// newline.
			Assert.Equal("Mess up the village, Poop at 1 spot, \n Piss at 1 more, beat 1 dog, \n frighten 1 humans\n", g.Get<GUIText>("TaskText").text);
			g = Play(Level("City_Level4"));
			Manager.InGameManager("Pissed");
			Manager.InGameManager("Pissed");
			Manager.InGameManager("HumanFrightened");
			g.Do("click Btn_Pause", "wait 1.6");
			Assert.Equal("Piss at 0 Location, Attack 1 dogs \n and attack 0 human\n", g.Get<GUIText>("TaskText").text);
		}

		/// <summary>
		/// Toggling Dog off and on makes it pick a model from sv_selectedDog. Dog2 to Dog5 pick
		/// their own model, while Dog1, a lowercase dog5 and null all fall back to model 1, so the
		/// match is case-sensitive.
		/// </summary>
		[Fact]
		public void DogModelChoice()
		{
			var g = Level().Do("wait 0.1");
			GameObject dog = g.Obj("Dog");
			foreach ((string chosen, int model) in new[] { ("Dog2", 2), ("Dog3", 3), ("Dog4", 4), ("Dog5", 5), ("Dog1", 1), ("dog5", 1), (null, 1) })
			{
				StaticVariables.sv_selectedDog = chosen;
				dog.SetActive(false);
				dog.SetActive(true);
				Assert.Equal(Enumerable.Range(1, 5).Select(i => i == model), Enumerable.Range(1, 5).Select(i => g.Obj("DogModel" + i).activeSelf));
			}
		}

		[Fact]
		public void EnemyHealth_AndDefeat()
		{
			var g = Play(Level());
			GameObject enemy = g.Obj("EnemyDog");
			EnemyAnimals animals = enemy.GetComponent<EnemyAnimals>();
			Material bar = g.Get<Renderer>("HealthBar").material;
			// Each HealthDecrease moves the HealthBar texture offset 0.5 along x. The third hit
			// defeats the enemy, and ResetHealth puts mf_HealthAvaliable back to 2.
			enemy.SendMessage("HealthDecrease");
			Assert.Equal(new Vector2(0.5f, 0), bar.GetTextureOffset("_MainTex"));
			enemy.SendMessage("HealthDecrease");
			Assert.Equal(new Vector2(1, 0), bar.GetTextureOffset("_MainTex"));
			Assert.False(animals.mb_defeat);
			enemy.SendMessage("HealthDecrease");
			Assert.True(animals.mb_defeat);
			animals.ResetHealth();
			Assert.Equal(2, animals.mf_HealthAvaliable);

			// Three hits on EnemyCat count one cat defeat, and the dog defeated above stays
			// counted once.
			g.Obj("EnemyCat").SendMessage("HealthDecrease");
			g.Obj("EnemyCat").SendMessage("HealthDecrease");
			g.Obj("EnemyCat").SendMessage("HealthDecrease");
			g.Do("wait 0.1");
			Assert.Equal(1, Manager.mi_curCatAtk);
			Assert.Equal(1, Manager.mi_curDogAtk);
		}

		/// <summary>
		/// After a win, pause and Escape no longer bring in PausePanel or QuitLevel, and a later
		/// levelFail shows no FailPanel. After quitting with Btn_QuitYes, a later LevelComplete
		/// shows no WinPanel and pays no coins.
		/// </summary>
		[Fact]
		public void LevelEnd_ShutsTheOtherEndsAndThePauseOut()
		{
			var g = WinByStanding(Play(Level()));
			g.Do("click Btn_Pause", "key Escape", "wait 2");
			Assert.True(g.At("PausePanel").x > 1);
			Assert.False(g.Active("QuitLevel"));
			Manager.levelFail();
			g.Do("wait 1");
			Assert.True(g.At("FailPanel").x > 1);

			g = Play(Level()).Do("key Escape", "click Btn_QuitYes", "wait 1");
			Manager.LevelComplete();
			g.Do("key Escape", "wait 1");
			Assert.True(g.At("WinPanel").x > 1);
			Assert.Equal(0, PlayerPrefs.GetInt("TotalCoinsAvaliable"));
			Assert.False(g.Active("QuitLevel"));
		}
	}
}
