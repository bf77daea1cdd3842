/*
 * Checks challenge levels from start to finish: the help and task panels, the timer, movement,
 * actions, needs and death, winning, pausing and quitting, rating and sharing. Level hands the
 * mode, theme, level and any saved progress to the Game constructor's set-up hook, and the other
 * public statics here are shared with the other test classes through using static and return the
 * Game so calls chain. Tests run one at a time because Game.cs turns off parallel runs, since
 * every Game restarts and then shares the same static state.
 */
using UnityEngine;
using UnityStandIn;
using Xunit;

namespace Tests
{
	/// <summary>Jobs 12 to 19: the challenge levels.</summary>
	public class LevelTests
	{
		/// <summary>A level opened as the selection leaves it: the mode, theme and level chosen, and any progress saved before.</summary>
		public static Game Level(string scene = "City_Level1", bool played = false, string mode = "Challenges", System.Action saved = null)
		{
			// The scene name is split at its first '_': "City_Level1" gives theme "City" and level
			// "Level1", while "FreeRoam" has none, so both are null.
			int cut = scene.IndexOf('_');
			// The hook runs in the Game constructor after static fields are restarted and before
			// the scene loads, so these values are in place before any scene script starts. If
			// they were set before building the Game, the restart would clear them.
			return new Game(scene, () =>
			{
				StaticVariables.sv_selectedGameMode = mode;
				StaticVariables.sv_selectedTheme = cut < 0 ? null : scene.Substring(0, cut);
				StaticVariables.sv_selectedlvl = cut < 0 ? null : scene.Substring(cut + 1);
				StaticVariables.sv_gamePlayed = played;
				// Saved progress is written after the selection values, inside the same hook, so
				// it too survives the restart and is there when the scene loads.
				saved?.Invoke();
			});
		}

		/// <summary>From the start, over the StandOnPlace spot into the piss spot; then on into the poop spot.</summary>
		public static readonly string[] ToPissSpot = { "axis Vertical 1", "wait 1.1", "axis Vertical 0", "wait 1.5" };
		/// <summary>
		/// This route starts where ToPissSpot ends; it is used only after ToPissSpot has been run.
		/// </summary>
		public static readonly string[] ToPoopSpot = { "axis Vertical 1", "wait 0.6", "axis Vertical 0", "wait 2" };

		/// <summary>Past the help and the objective, into play.</summary>
		public static Game Play(Game g) => g.Do("wait 0.1", "click Btn_CloseHelpPop", "wait 0.5", "click Btn_CloseTask", "wait 1.2");

		/// <summary>Free roam past its help pages.</summary>
		public static Game FreeRoam(System.Action saved = null) =>
			Level("FreeRoam", mode: "FreeRoam", saved: saved).Do("wait 0.1", "click Btn_close1", "wait 0.1", "click Btn_close2", "wait 0.1");

		/// <summary>Turns the dog round to the enemy dog behind it and lets that dog come and bite.</summary>
		public static Game MeetEnemyDog(Game g) => g.Do("axis Horizontal 1", "wait 4", "axis Horizontal 0", "axis Vertical 1", "wait 1", "axis Vertical 0", "wait 3");

		/// <summary>
		/// Read on every use instead of cached, so after a new Game it gives the manager of the
		/// newly loaded scene.
		/// </summary>
		static GameLevelManager Manager => GameLevelManager.s_gameLevelManager;

		/// <summary>Sets every target but the StandOnPlace one to zero, then walks onto that spot.</summary>
		public static Game WinByStanding(Game g)
		{
			// mi_DogStand is left out, so the level's own stand target remains the only goal;
			// Job27 zeroes a different set of targets.
			foreach (string target in new[] { "mi_pissLoc", "mi_shitLoc", "mi_dogAtk", "mi_humanAtk", "mi_catAtk" })
				g.Do("set GameLevelManager GameLevelManager " + target + " 0");
			// One second forward stays within the 1.1 s of ToPissSpot, which already passes
			// StandOnPlace, because Job14 counts mi_curDogStand as 1 after it.
			return g.Do("axis Vertical 1", "wait 1", "axis Vertical 0", "wait 0.6");
		}

		[Fact]
		public void Job12_LevelStart()
		{
			var g = Level("City_Level4").Do("wait 0.1");
			Assert.True(g.Active("HelpPop"));
			// The level opens with its help showing, time stopped and the attack button hidden.
			Assert.Equal(0, Time.timeScale);
			Assert.False(g.Active("Btn_Attack"));
			g.Do("click Btn_CloseHelp", "wait 0.5");
			Assert.False(g.Active("HelpPop"));
			Assert.True(g.Active("Task"));
			Assert.Equal("Piss at 1 Location, Attack 1 dogs \n and attack 1 human\n", g.Get<GUIText>("TaskText").text);
			g.Do("wait 1");
			// After a further second with the task panel open, the timer still reads 120, checked
			// to one decimal place, so the countdown waits for the panel to close.
			Assert.Equal(120, Manager.mi_timer, 1);
			g.Do("click Btn_CloseTask", "wait 1.2");
			Assert.Equal(1, Time.timeScale);
			Assert.False(g.Active("Task"));
			Assert.True(g.Active("Btn_Attack"));
			Assert.True(Manager.mi_timer < 120);

			// With sv_gamePlayed set, the help is skipped and the task panel opens at once, still
			// with time stopped.
			g = Level("City_Level4", played: true).Do("wait 0.1");
			Assert.False(g.Active("HelpPop"));
			Assert.True(g.Active("Task"));
			Assert.Equal(0, Time.timeScale);

			// A level with no goal text of its own keeps the inspector's, dash or none.
			g = Level().Do("set Task LevelTextandtarget _levelDescriptionText Explore", "set Task GameObject active false", "set Task GameObject active true");
			// The goal text gains a trailing newline: "Explore" shows as "Explore\n".
			Assert.Equal("Explore\n", g.Get<GUIText>("TaskText").text);
		}

		[Fact]
		public void Job13_DogMovement()
		{
			var g = Play(Level()).Do("axis Vertical 1", "wait 1");
			Vector3 at = g.At("Dog");
			Assert.True(at.z > 2.5f, at.ToString());
			// After one second forward, the dog is past z = 2.5 and plays its run clip.
			Assert.Equal("Run", g.Get<Animation>("Dog").playingClip);
			g.Do("axis Vertical 0", "wait 4");
			Assert.Equal("Rest", g.Get<Animation>("Dog").playingClip); // lies down when left still
			g.Do("click Btn_EnableRun", "axis Vertical 1", "wait 1", "axis Vertical 0", "wait 4");
			Assert.InRange(g.At("Dog").z - at.z, 3, 9); // the glide of the run, then a walk
			// Run mode lasts one move: once the dog has stopped, mb_IsRuningEnable is off again.
			Assert.False(CharacterControllerScript.Instance.mb_IsRuningEnable);
			g.Do("axis Horizontal 1", "wait 1", "axis Horizontal 0");
			// One second of right turn gives 45 degrees, compared to whole degrees.
			Assert.Equal(45, g.Obj("Dog").transform.eulerAngles.y, 0);
			g.Do("click Btn_Jump", "wait 0.3");
			// The jump peaks above 3 within 0.3 s, and the dog is back at height 0, to three
			// decimals, 3 s later.
			Assert.True(g.At("Dog").y > 3);
			g.Do("wait 3");
			Assert.Equal(0, g.At("Dog").y, 3);
			float z = g.At("Dog").z;
			g.Do("axis Vertical -1", "wait 1");
			Assert.Equal("WalkBack", g.Get<Animation>("Dog").playingClip);
			Assert.True(g.At("Dog").z < z);

			// No drift once a jump made while walking has landed.
			g = Play(Level()).Do("set Dog CharacterControllerScript mf_SpeedSmoothing 60", "click Btn_EnableRun", "axis Vertical 1", "click Btn_Jump", "wait 2.5", "axis Vertical 0", "wait 0.1");
			z = g.At("Dog").z;
			g.Do("wait 1");
			Assert.Equal(z, g.At("Dog").z, 2);
		}

		[Fact]
		public void Job14_DogActions()
		{
			var g = Play(Level());
			CharacterControllerScript dog = CharacterControllerScript.Instance;
			g.Do("click Btn_Attack", "wait 0.1");
			Assert.Equal("Attack", g.Get<Animation>("Dog").playingClip);
			g.Do("wait 1.5", "click Btn_Barking", "wait 0.1");
			Assert.Equal("Bark", g.Get<Animation>("Dog").playingClip);
			Assert.True(g.Get<AudioSource>("BarkSound").isPlaying);
			g.Do("wait 1.5", "click Btn_Smelling");
			// Smelling is a toggle: the first click turns it on and the second turns it off.
			Assert.True(dog.b_canSmell);
			g.Do("click Btn_Smelling");
			Assert.False(dog.b_canSmell);

			g.Do(ToPissSpot);
			// ToPissSpot passes StandOnPlace on the way, which counts one stand.
			Assert.Equal(1, Manager.mi_curDogStand);
			// Each used spot is expected to have left its starting z (5, 10 and 16), so a used
			// spot cannot count twice in place.
			Assert.NotEqual(5, g.At("StandOnPlace").z);
			g.Do("click Btn_Pissing", "wait 3");
			Assert.Equal(1, Manager.mi_curPiss);
			Assert.NotEqual(10, g.At("PissSpot").z);
			g.Do(ToPoopSpot).Do("click Btn_Shitting", "wait 0.1");
			Assert.Equal(1, Manager.mi_curShit);
			Assert.NotEqual(16, g.At("PoopSpot").z);
			Assert.False(g.Active("Poop(Clone)"));
			g.Do("wait 2");
			// The poop object appears between 0.1 s and 2.1 s after the action starts.
			Assert.True(g.Active("Poop(Clone)"));

			g = FreeRoam().Do("axis Horizontal -1", "wait 2", "axis Horizontal 0", "axis Vertical 1", "wait 0.7", "axis Vertical 0", "wait 1.5");
			dog = CharacterControllerScript.Instance;
			float thirst = dog.mf_ThirstyAvaliable;
			g.Do("click Btn_Drink", "wait 0.1");
			Assert.True(dog.mf_ThirstyAvaliable > thirst);
			Assert.Equal("Drink", g.Get<Animation>("Dog").playingClip);
			// Drinking raises thirst and, written as a sum, saves a level value of 200.
			Assert.Equal(300, PlayerPrefs.GetInt(GameDataSave.pref_sCurrentLevelValue) + 100);
			g.Do("wait 1", "axis Vertical 1", "wait 0.45", "axis Vertical 0", "wait 2");
			// Near the food, the eating button is enabled.
			Assert.True(g.Get<GUITexture>("Btn_Eating").enabled);
			g.Do("click Btn_Eating", "axis Horizontal 1", "wait 0.5", "axis Horizontal 0"); // a tap too short to eat
			Assert.NotEqual(270, g.Obj("Dog").transform.eulerAngles.y, 0);
			g.Do("axis Horizontal -1", "wait 0.5", "axis Horizontal 0", "click Btn_Pissing", "hold Btn_Eating 1.5", "wait 2");
			Assert.False(g.Get<ParticleEmitter>("PissEffect").emit); // eating during a piss leaves its end in place
			g.Do("hold Btn_Eating 4");
			Assert.False(g.Active("Food"));
			// Holding eat for 4 s uses up the food and brings the dog to level 3.
			Assert.Equal(3, CharacterControllerScript.Instance.mi_CharacterLevel);
		}

		[Fact]
		public void Job15_NeedsAndDeath()
		{
			// Moving for 5 s in free roam lowers hunger and thirst below 10 and energy below 8.
			var g = FreeRoam().Do("axis Horizontal 1", "wait 4", "axis Horizontal 0", "axis Vertical 1", "wait 1");
			CharacterControllerScript dog = CharacterControllerScript.Instance;
			Assert.True(dog.mf_HungryAvaliable < 10 && dog.mf_ThirstyAvaliable < 10);
			Assert.True(dog.mf_EnergyAvaliable < 8);
			g.Do("axis Vertical 0", "wait 3");
			// After 3 s of rest, health is 9.9, to three decimals.
			Assert.Equal(9.9f, dog.mf_HealthAvaliable, 3);
			dog.mf_HungryAvaliable = 0; // starving costs health every frame
			g.Do("wait 1.8");
			// With hunger at 0, health runs out within 1.8 s: the dog dies and plays a clip whose
			// name starts with Death.
			Assert.True(StaticVariables.sv_playerDead);
			Assert.StartsWith("Death", g.Get<Animation>("Dog").playingClip);
			g.Do("wait 3");
			Assert.Equal(0.575f, g.At("Btn_RetryFreeMode").x, 3);
			Assert.False(g.Active("Btn_Attack"));

			g = Play(Level());
			// With health at 0.05, one bite from the enemy dog ends the challenge with the fail
			// panel at mid-screen.
			CharacterControllerScript.Instance.mf_HealthAvaliable = 0.05f;
			MeetEnemyDog(g).Do("wait 2");
			Assert.Equal(eGAME_STATE.GameOver, GamePlayManager.Instance.mGameState);
			Assert.Equal(0.5f, g.At("FailPanel").x, 2);
		}

		[Fact]
		public void Job16_WinAChallenge()
		{
			// "Village_Level3" sets the theme to Village and the level to Level3; the win is by
			// standing alone.
			var g = WinByStanding(Play(Level("Village_Level3")));
			Assert.True(StaticVariables.sv_levelComplete);
			Assert.Equal(0.5f, g.At("WinPanel").x, 2);
			Assert.Equal(0.5f, g.At("ThreeStar").x, 2);
			Assert.Equal(1000, PlayerPrefs.GetInt("TotalCoinsAvaliable"));
			Manager.InGameManager("Stand"); // counted after the win
			g.Do("wait 0.1");
			// Counting a stand after the win leaves the coins at 1000, so the reward is paid only
			// once.
			Assert.Equal(1000, PlayerPrefs.GetInt("TotalCoinsAvaliable"));
			// Winning level 3 of Village saves 4 as its unlocked level.
			Assert.Equal(4, PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked));
			// The high score is whole seconds left times 100: with 95.7 s left, the cast truncates
			// to 95 and the score is 9500.
			Assert.Equal(((int)Manager.mi_timer) * 100, PlayerPrefs.GetInt(GameDataSave.pref_highScore));
			Assert.False(g.Active("Btn_Attack"));
		}

		[Fact]
		public void Job17_ChallengeTimer()
		{
			var g = Play(Level()).Do("wait 5");
			// Five seconds after play starts, the clock shows 1:53.
			Assert.Equal("1:53", g.Get<GUIText>("Timer").text);
			g.Do("set GameLevelManager GameLevelManager mi_timer 61.5", "wait 0.1");
			// 61.5 minus the 0.1 s wait is 61.4 s, shown as 1:01 with the fraction dropped.
			Assert.Equal("1:01", g.Get<GUIText>("Timer").text);
			g.Do("set GameLevelManager GameLevelManager mi_timer 2", "wait 1.9");
			Assert.Equal("0:00", g.Get<GUIText>("Timer").text);
			// With 0.1 s left, the clock already shows 0:00 but the game is still in play; the
			// game is over one second later.
			Assert.Equal(eGAME_STATE.Play, GamePlayManager.Instance.mGameState);
			g.Do("wait 1");
			Assert.Equal(eGAME_STATE.GameOver, GamePlayManager.Instance.mGameState);
			g.Do("wait 1");
			Assert.Equal(0.5f, g.At("FailPanel").x, 2);
		}

		[Fact]
		public void Job18_PauseAndQuit()
		{
			var g = Play(Level()).Do("click Btn_Pause", "wait 1");
			Assert.False(g.Active("Btn_Attack"));
			// The pause panel slides to mid-screen, and time stops only after a second wait.
			Assert.Equal(0.5f, g.At("PausePanel").x, 2);
			g.Do("wait 1");
			Assert.Equal(0, Time.timeScale);
			g.Do("click Btn_Close", "wait 1.2");
			Assert.Equal(1, Time.timeScale);
			Assert.True(g.Active("Btn_Attack"));
			// Closing the pause panel restarts time and moves the panel off the right edge of the
			// screen.
			Assert.True(g.At("PausePanel").x > 1);

			g.Do("key Escape");
			Assert.True(g.Active("QuitLevel"));
			Assert.Equal(0, Time.timeScale);
			g.Do("click Btn_QuitNo");
			Assert.False(g.Active("QuitLevel"));
			Assert.True(g.Active("Btn_Attack"));
			g.Do("key Escape", "click Btn_QuitYes", "wait 1");
			// In a challenge, confirming the quit shows the fail panel; in free roam, Job26
			// expects the retry button instead.
			Assert.Equal(0.5f, g.At("FailPanel").x, 2);
			g.Do("click Btn_RetryLevel", "wait 0.1");
			Assert.Equal("City_Level1", g.Scene);
			Assert.True(g.Active("Task")); // played before in this run: no help this time
			// From the pause panel, Btn_BackMAIN leads to MainMenu.
			g.Do("click Btn_CloseTask", "wait 1.2", "click Btn_Pause", "wait 1", "click Btn_BackMAIN", "wait 3");
			Assert.Equal("MainMenu", g.Scene);

			// After a win, Btn_NextLevel leads to SelectionScene and Btn_HomeGame to MainMenu,
			// each checked in a fresh Game.
			g = WinByStanding(Play(Level())).Do("click Btn_NextLevel", "wait 3");
			Assert.Equal("SelectionScene", g.Scene);
			g = WinByStanding(Play(Level())).Do("click Btn_HomeGame", "wait 3");
			Assert.Equal("MainMenu", g.Scene);
		}

		[Fact]
		public void Job19_RateAndShare()
		{
			var g = WinByStanding(Play(Level("City_Level2")));
			// These strings match the ads stub's log format; level 2 comes from "City_Level2".
			Assert.True(g.Logged("Ads: rate dialog asked at level 2"));
			Assert.True(g.Logged("Ads: share dialog asked at level 2"));
			// The level-complete call is logged for level 0 after the stub's default delay of 1 s.
			Assert.True(g.Logged("Ads: reached LevelComplete 0 after 1 s"));
			// The rate panel is switched on by hand before each button is clicked.
			g.Do("set Rate GameObject active true", "click Btn_Rate");
			Assert.False(g.Active("Rate"));
			Assert.Equal("true", PlayerPrefs.GetString(GameDataSave.pref_NoMoreRate));
			// Rating saves "true" under both keys.
			Assert.Equal("true", PlayerPrefs.GetString(GameEnums.rateme));
			g.Do("set Rate GameObject active true", "click Btn_RateNo");
			Assert.False(g.Active("Rate"));
			// Declining sets the static mb_rateNo, which the next new Game clears.
			Assert.True(StaticVariables.mb_rateNo);
			g.Do("set Rate GameObject active true", "click Btn_Later", "set Share GameObject active true", "click ShareClose");
			Assert.False(g.Active("Rate") || g.Active("Share"));
		}
	}
}
