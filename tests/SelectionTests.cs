/*
 * Walks from the main menu into SelectionScene and through its theme, level and dog pages,
 * checking LevelSelection's uMenuState, positions and texts. Selection is the shared entry point.
 * It waits out the 6 s intro, runs the optional saved action, then taps a board and waits for
 * loading to end. This means saved writes PlayerPrefs after launch but before SelectionScene reads
 * them. Page reads the state from the static ms_selectScript.
 */
using UnityEngine;
using UnityStandIn;
using Xunit;

namespace Tests
{
	/// <summary>Jobs 7 to 11: loading, and choosing a theme, a level and a dog.</summary>
	public class SelectionTests
	{
		/// <summary>From a fresh launch through the menu's board into SelectionScene.</summary>
		public static Game Selection(string board = "ChallengesBoard", System.Action saved = null)
		{
			var g = new Game().Do("wait 6");
			saved?.Invoke();
			return g.Do("tap " + board, "wait 3");
		}

		static EnumClass.MenuState Page => LevelSelection.ms_selectScript.uMenuState;

		[Fact]
		public void Job07_LoadingScreen()
		{
			var g = new Game().Do("wait 6", "tap ChallengesBoard", "wait 1");
			Assert.Equal("LoadScene", g.Scene);
			var shown = new System.Collections.Generic.List<string>();
			// LoadingText is sampled every 0.016 s, for at most 300 steps, until the scene
			// changes. It must show exactly 0 %, 30 % and 60 %, in that order and with no other
			// value.
			for (int i = 0; i < 300 && g.Scene == "LoadScene"; i++)
			{
				string text = g.Get<GUIText>("LoadingText").text;
				if (!shown.Contains(text)) shown.Add(text);
				g.Do("wait 0.016");
			}
			Assert.Equal(new[] { "0 %", "30 %", "60 %" }, shown);
			Assert.Equal("SelectionScene", g.Scene);

			// Each loader scene is registered with a bare object carrying just the fields the
			// script uses. With sv_LoadScene set to SelectionScene, each loader is still showing
			// after 0.4 s and has switched after 1.6 s in all.
			foreach (string loader in new[] { "LoadGame", "LoadingScene" })
			{
				g = new Game(loader, () =>
				{
					StaticVariables.sv_LoadScene = "SelectionScene";
					Engine.RegisterScene(loader, () =>
					{
						var go = new GameObject("Loader");
						GUITexture screen = go.AddComponent<GUITexture>();
						screen.texture = new Texture2D(64, 64);
						if (loader == "LoadGame")
						{
							LoadGame load = go.AddComponent<LoadGame>();
							load.LoadingScreen = screen;
							load.Text_Per = new GameObject("Text").AddComponent<GUIText>();
							load.mf_load = 0.3f;
						}
						else go.AddComponent<LoadingScene>()._loadingScreen = screen;
					});
				});
				g.Do("wait 0.4");
				Assert.Equal(loader, g.Scene);
				g.Do("wait 1.2");
				Assert.Equal("SelectionScene", g.Scene);
			}
		}

		[Fact]
		public void Job08_ThemeAndLevel()
		{
			// A City unlock of 3 leaves Level2 and Level3 open. A locked level, Village's Level2
			// or City's Level4, keeps the page on levelSelection, while Level3 opens dogSelection
			// and is stored in sv_selectedlvl.
			var g = Selection(saved: () => PlayerPrefs.SetInt(GameDataSave.pref_sCityUnlocked, 3));
			Assert.Equal(EnumClass.MenuState.themeSelection, Page);
			Assert.Equal(0.3f, g.At("SelectCity").x, 2);
			g.Do("click SelectVillage", "wait 1.5");
			Assert.True(g.Active("Lock2"));
			g.Do("click Level2", "wait 0.5");
			Assert.Equal(EnumClass.MenuState.levelSelection, Page);
			g.Do("click Btn_BackTHEME", "wait 1", "click SelectCity", "wait 1.5");
			Assert.False(g.Active("Lock2") || g.Active("Lock3"));
			Assert.True(g.Active("Lock4") && g.Active("Lock10"));
			g.Do("click Level4", "wait 0.5");
			Assert.Equal(EnumClass.MenuState.levelSelection, Page);
			g.Do("click Level3", "wait 0.1");
			Assert.Equal(EnumClass.MenuState.dogSelection, Page);
			Assert.Equal("Level3", StaticVariables.sv_selectedlvl);
			// Escape steps back one page at a time: dog to level, level to theme with SelectCity
			// back at 0.3, then theme to MainMenu.
			g.Do("key Escape", "wait 2.5");
			Assert.Equal(EnumClass.MenuState.levelSelection, Page);
			g.Do("key Escape", "wait 1");
			Assert.Equal(EnumClass.MenuState.themeSelection, Page);
			Assert.Equal(0.3f, g.At("SelectCity").x, 2);
			g.Do("key Escape", "wait 3");
			Assert.Equal("MainMenu", g.Scene);
		}

		[Fact]
		public void Job09_LevelListSwipe()
		{
			// A left swipe of 400 moves LevelScroll to −1, and a right swipe of 1000 brings it
			// back only as far as 0.
			var g = Selection().Do("click SelectCity", "wait 1.5", "swipe -400", "wait 2");
			Assert.Equal(-1, g.At("LevelScroll").x, 2);
			g.Do("swipe 1000", "wait 2");
			Assert.Equal(0, g.At("LevelScroll").x, 2);

			// City is entered a third time here, which brings up LevelUnlockPop. It blocks swiping
			// until Btn_NoLevels closes it.
			g.Do("click Btn_BackTHEME", "wait 1", "click SelectCity", "wait 1", "click Btn_BackTHEME", "wait 1", "click SelectCity", "wait 1.5");
			Assert.True(g.Active("LevelUnlockPop"));
			g.Do("swipe -400", "wait 2");
			Assert.Equal(0, g.At("LevelScroll").x, 2);
			g.Do("click Btn_NoLevels", "swipe -400", "wait 2");
			Assert.False(g.Active("LevelUnlockPop"));
			Assert.Equal(-1, g.At("LevelScroll").x, 2);
		}

		[Fact]
		public void Job10_DogChoice()
		{
			// With CurrentDogNumber saved as 2, FreeRoam's dog page opens on dog 2. Next and
			// previous bring each dog to the same x and move its info panel in and the old one
			// out. Btn_WatchVideo is hidden for dog 1.
			var g = Selection("FreeRoamBoard", () => PlayerPrefs.SetInt("CurrentDogNumber", 2));
			g.Do("wait 3.5");
			Assert.Equal(2, LevelSelection.ms_selectScript.mi_dogNumber);
			Assert.Equal(148.7285f, g.At("Dog2").x, 3);
			g.Do("click Btn_NextDog", "wait 2");
			Assert.Equal(148.7285f, g.At("Dog3").x, 3);
			Assert.Equal(0.5f, g.At("Dog3Info").x, 2);
			Assert.True(g.At("Dog2Info").x > 1);
			Assert.Equal("Watch 7 Video\n to Unlock", g.Get<UnityEngine.UI.Text>("WatchVideoText").text);
			Assert.Equal("10000", g.Get<UnityEngine.UI.Text>("CoinsToBuyText").text);
			Assert.True(g.Active("Dog3Board") && g.Active("Btn_WatchVideo"));
			g.Do("click Btn_PrevDog", "wait 2", "click Btn_PrevDog", "wait 2");
			Assert.Equal(148.7285f, g.At("Dog1").x, 3);
			Assert.False(g.Active("Btn_WatchVideo"));
			g.Do("click Btn_BackLEVEL", "wait 3");
			Assert.Equal("MainMenu", g.Scene);

			// In Challenges the same back button returns to level selection within SelectionScene
			// instead of to the menu.
			g = Selection().Do("click SelectCity", "wait 1.5", "click Level1", "wait 3.5", "click Btn_BackLEVEL", "wait 3");
			Assert.Equal(EnumClass.MenuState.levelSelection, Page);
			Assert.Equal("SelectionScene", g.Scene);
		}

		[Fact]
		public void Job11_StartALevel()
		{
			// With VideoCountDog3 at 0, tapping Dog4 keeps SelectionScene. Tapping Dog3 saves 3 as
			// CurrentDogNumber before the wait and loads Village_Level1 showing DogModel3.
			var g = Selection(saved: () => PlayerPrefs.SetInt("VideoCountDog3", 0)).Do("click SelectVillage", "wait 1.5", "click Level1", "wait 3.5",
				"click Btn_NextDog", "wait 2", "click Btn_NextDog", "wait 2", "click Btn_NextDog", "wait 2", "tap Dog4", "wait 1");
			Assert.Equal("SelectionScene", g.Scene); // dog 4 is locked
			g.Do("click Btn_PrevDog", "wait 2", "tap Dog3");
			Assert.Equal(3, PlayerPrefs.GetInt("CurrentDogNumber"));
			g.Do("wait 3");
			Assert.Equal("Village_Level1", g.Scene);
			Assert.True(g.Active("DogModel3"));
			Assert.False(g.Active("DogModel1"));

			g = Selection("FreeRoamBoard").Do("wait 3.5", "tap Dog1", "wait 3");
			Assert.Equal("FreeRoam", g.Scene);
			Assert.True(g.Active("DogModel1"));
		}
	}
}
