/*
 * Drives a fresh Game through the main menu with scripted steps given to Do, such as wait, tap,
 * click and key. It then checks positions through At, components through Get, the scene name,
 * PlayerPrefs and Engine flags. Each test builds its own Game, and some build a second one whose
 * setUp action writes PlayerPrefs before the scene starts. The tests treat an x near 0.5 as a
 * panel in view and an x above 1 as one moved out of view. VisitAgain leaves the menu and comes
 * back, so tests can check what the menu restores on a second entry.
 */
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Xunit;

namespace Tests
{
	/// <summary>Jobs 1 to 6: the main menu.</summary>
	public class MenuTests
	{
		/// <summary>
		/// Camera position the tests expect once the intro is over, compared with Assert.Equal, so
		/// a change to the resting pose in the scene has to be copied here.
		/// </summary>
		static readonly Vector3 MenuPose = new Vector3(-333.0879f, 2.39609f, 135.9376f);

		/// <summary>From the menu to FreeRoam's dog selection and back to the menu, as a player goes.</summary>
		static void VisitAgain(Game g) => g.Do("tap FreeRoamBoard", "wait 6", "click Btn_BackLEVEL", "wait 3");

		/// <summary>
		/// After 1 s the camera has not reached MenuPose and Btn_Play is still out of view. After
		/// 6.5 s in all, the dog walks, the bark plays and Btn_Play sits at 0.5. The PlayerPrefs
		/// values of a fresh Game are read before the intro ends.
		/// </summary>
		[Fact]
		public void Job01_MenuIntro()
		{
			var g = new Game();
			g.Do("wait 1");
			Assert.NotEqual(MenuPose, g.At("Camera"));
			Assert.True(g.At("Btn_Play").x > 1); // the main panel waits for the intro
			Assert.Equal(2500, PlayerPrefs.GetInt("TotalCoinsAvaliable"));
			Assert.Equal(5, PlayerPrefs.GetInt("VideoCountDog2"));
			Assert.Equal(20000, PlayerPrefs.GetInt("CoinsToBuyDog5"));
			g.Do("wait 5.5");
			Assert.Equal(MenuPose, g.At("Camera"));
			Assert.True(g.Get<IntroDog>("MenuDog")._walkNow);
			Assert.True(g.Get<AudioSource>("BarkIntro").isPlaying);
			Assert.Equal(1, g.Get<Animation>("MenuDog")["Walk"].speed);
			Assert.Equal(0.5f, g.At("Btn_Play").x, 2);

			// A coin total written while on the menu must survive the trip through SelectionScene.
			// The return lands straight on MenuPose, with the dog at its spot playing Alert
			// instead of the intro walk.
			PlayerPrefs.SetInt("TotalCoinsAvaliable", 100);
			VisitAgain(g);
			Assert.Equal("MainMenu", g.Scene);
			Assert.Equal(MenuPose, g.At("Camera"));
			Assert.Equal(new Vector3(-342, 0, 136), g.At("MenuDog"));
			Assert.Equal("Alert", g.Get<Animation>("MenuDog").playingClip);
			Assert.Equal(100, PlayerPrefs.GetInt("TotalCoinsAvaliable"));
		}

		/// <summary>
		/// Settings and Store slide their panels in and push the main one out. Escape from Settings
		/// brings Btn_Play back to 0.5, while Store is left through Btn_Home.
		/// </summary>
		[Fact]
		public void Job02_MenuPages()
		{
			var g = new Game();
			g.Do("wait 6", "click Btn_Settings", "wait 1");
			Assert.Equal(0.2f, g.At("Btn_Sound").x, 2);
			Assert.True(g.At("Btn_Play").x > 1);
			g.Do("key Escape", "wait 1");
			Assert.Equal(0.5f, g.At("Btn_Play").x, 2);
			g.Do("click Btn_Store", "wait 1");
			Assert.Equal(0.5f, g.At("Btn_BuyDogs").x, 2);
			g.Do("click Btn_Home", "wait 1");
			Assert.True(g.At("Btn_BuyDogs").x > 1);

			// On the main panel Escape opens ExitGame and sets timeScale to 0. A second Escape, or
			// Btn_No, closes it and restores 1, and only Btn_Exit sets Engine.QuitRequested.
			g.Do("key Escape");
			Assert.True(g.Active("ExitGame"));
			Assert.Equal(0, Time.timeScale);
			g.Do("key Escape");
			Assert.False(g.Active("ExitGame"));
			Assert.Equal(1, Time.timeScale);
			g.Do("key Escape", "click Btn_No");
			Assert.False(g.Active("ExitGame"));
			Assert.Equal(1, Time.timeScale);
			Assert.False(Engine.QuitRequested);
			g.Do("key Escape", "click Btn_Exit");
			Assert.True(Engine.QuitRequested);
		}

		/// <summary>
		/// Btn_Sound mutes through AudioListener.volume and swaps its own texture at once.
		/// SoundIcon keeps showing the other texture until the menu is loaded again.
		/// </summary>
		[Fact]
		public void Job03_SoundToggle()
		{
			var g = new Game();
			g.Do("wait 6", "click Btn_Settings", "wait 1", "click Btn_Sound");
			Assert.Equal(0, AudioListener.volume);
			Assert.Equal("SoundOff", g.Get<GUITexture>("Btn_Sound").texture.name);
			Assert.Equal("SoundOn", g.Get<GUITexture>("SoundIcon").texture.name);
			VisitAgain(g);
			Assert.Equal("SoundOff", g.Get<GUITexture>("SoundIcon").texture.name);
			g.Do("click Btn_Settings", "wait 1", "click Btn_Sound", "wait 0.1");
			Assert.Equal(1, AudioListener.volume);
			Assert.Equal("SoundOn", g.Get<GUITexture>("Btn_Sound").texture.name);
		}

		[Fact]
		public void Job04_ChooseAMode()
		{
			// The first Play, after a theme was chosen and left with Escape, opens the tutorial.
			var g = new Game();
			// Choosing City and pressing Escape twice walks from level selection back to themes
			// and out to MainMenu, with Challenges still the selected mode.
			g.Do("wait 6", "tap ChallengesBoard", "wait 3", "click SelectCity", "wait 1.5", "key Escape", "wait 1", "key Escape", "wait 4");
			Assert.Equal("MainMenu", g.Scene);
			g.Do("click Btn_Play");
			Assert.Equal("IntroScene", g.Scene);
			Assert.Equal("Challenges", StaticVariables.sv_selectedGameMode);
			LevelTests.Play(g);
			Assert.False(g.Active("Task"));
			Assert.Equal(1, Time.timeScale);

			// With StartIntroScene at 1 before launch, Play skips IntroScene and goes through
			// LoadScene to SelectionScene, still in Challenges mode.
			g = new Game(setUp: () => PlayerPrefs.SetInt("StartIntroScene", 1));
			g.Do("wait 6", "click Btn_Play");
			Assert.Equal("LoadScene", g.Scene);
			g.Do("wait 3");
			Assert.Equal("SelectionScene", g.Scene);
			Assert.Equal("Challenges", StaticVariables.sv_selectedGameMode);

			// A new Game is built for each board, so the mode each board sets is checked apart
			// from the other.
			g = new Game();
			g.Do("wait 6", "tap FreeRoamBoard", "wait 3");
			Assert.Equal("SelectionScene", g.Scene);
			Assert.Equal("FreeRoam", StaticVariables.sv_selectedGameMode);
			g = new Game();
			g.Do("wait 6", "tap ChallengesBoard", "wait 3");
			Assert.Equal("SelectionScene", g.Scene);
			Assert.Equal("Challenges", StaticVariables.sv_selectedGameMode);
		}

		/// <summary>
		/// Btn_SignIn flips between signed in and signed out and changes its texture to match. Once
		/// signed out, Btn_Achievements and Btn_LeaderBoard are checked only through the log lines
		/// they write.
		/// </summary>
		[Fact]
		public void Job05_PlayServices()
		{
			var g = new Game();
			g.Do("wait 6", "click Btn_SignIn", "wait 1.1");
			Assert.True(PlayGameServicesHandler.Instance.IsSignedIn());
			Assert.Equal("SignOut", g.Get<GUITexture>("Btn_SignIn").texture.name);
			g.Do("click Btn_SignIn", "wait 1.1");
			Assert.False(PlayGameServicesHandler.Instance.IsSignedIn());
			Assert.Equal("Btn_SignIn", g.Get<GUITexture>("Btn_SignIn").texture.name);
			g.Do("click Btn_Achievements", "click Btn_LeaderBoard");
			Assert.True(g.Logged("Sign-in: achievements screen asked"));
			Assert.True(g.Logged("Sign-in: leaderboard screen asked"));
		}

		[Fact]
		public void Job06_StoreAndAds()
		{
			var g = new Game();
			g.Do("wait 6", "click Btn_Share", "click Btn_MoreGames", "click Btn_Settings", "wait 1", "click Btn_FbShare", "click Btn_PromoCode",
				"click Btn_Home", "wait 1", "click Btn_Store", "wait 1");
			// Snapshot of every PlayerPrefs entry. The failed purchases and the unrewarded video
			// must leave it exactly equal.
			var before = PlayerPrefs.All.ToDictionary(p => p.Key, p => p.Value);
			g.Do("click Btn_BuyDogs", "click Btn_NoAds", "click Btn_BuyLevels", "click Btn_BuyDogsLevels", "click Btn_WatchVideo");
			// Products 0 to 3 each log a failed, unpaid purchase, and the offer buttons stay
			// active afterwards.
			for (int i = 0; i < 4; i++) Assert.True(g.Logged("Billing: purchase of product " + i + " failed, not paid"));
			Assert.Equal(before, PlayerPrefs.All.ToDictionary(p => p.Key, p => p.Value));
			Assert.True(g.Active("Btn_BuyDogs") && g.Active("Btn_NoAds") && g.Active("Btn_BuyDogsLevels"));
			Assert.True(g.Logged("Ads: rewarded video asked for Coins, none shown, nothing granted"));
			Assert.True(g.Logged("Ads: more games asked"));
			// Btn_Share and Btn_FbShare were both clicked and write the same share line, hence a
			// count of two.
			Assert.Equal(2, Engine.Logged.Count(l => l == "Share: share asked"));
			Assert.True(g.Logged("Promo"));

			// With dog level 12, both theme unlocks at 10 and NoAds set to true, the menu hides
			// the dog, bundle and no-ads offers with their texts and keeps only Btn_BuyLevels. In
			// SelectionScene Btn_BuyLevels is hidden as well.
			g = new Game(setUp: () =>
			{
				PlayerPrefs.SetInt(GameDataSave.pref_sCurrentDogLevel, 12);
				PlayerPrefs.SetInt(GameDataSave.pref_sCityUnlocked, 10);
				PlayerPrefs.SetInt(GameDataSave.pref_sVillageUnlocked, 10);
				PlayerPrefs.SetString("NoAds", "true");
			});
			g.Do("wait 0.1");
			foreach (string hidden in new[] { "Btn_BuyDogs", "DogText", "Btn_BuyDogsLevels", "AllText", "Btn_NoAds", "NoAdsText" })
				Assert.False(g.Obj(hidden).activeSelf, hidden);
			Assert.True(g.Active("Btn_BuyLevels"));
			g.Do("tap ChallengesBoard", "wait 3");
			Assert.False(g.Active("Btn_BuyDogs"));
			Assert.False(g.Active("Btn_BuyLevels"));
		}
	}
}
