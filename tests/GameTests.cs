/*
 * Checks achievements, read back from the sign-in stub's set of unlocked indices, and the
 * screen-fitting and GUI helpers in the menu, loading and level scenes.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Tests.LevelTests;

namespace Tests
{
	/// <summary>Jobs 27 and 28: achievements, and the screen-fitting and GUI helpers.</summary>
	public class GameTests
	{
		/// <summary>
		/// Read through the stub's shared instance; because it is a SortedSet, Assert.Equal
		/// compares its indices in ascending order.
		/// </summary>
		static SortedSet<int> Unlocked => PlayGameServicesHandler.Instance.unlocked;

		[Fact]
		public void Job27_Achievements()
		{
			// Saved counts of 4 pisses, 4 poops and 9 unlocked city levels, with the level's
			// targets zeroed, set up the unlocks that the next actions trigger.
			var g = Play(Level("City_Level9", saved: () =>
			{
				PlayerPrefs.SetInt(GameDataSave.pref_pissed, 4);
				PlayerPrefs.SetInt(GameDataSave.pref_pooped, 4);
				PlayerPrefs.SetInt(GameDataSave.pref_sCityUnlocked, 9);
			}));
			foreach (string target in new[] { "mi_dogAtk", "mi_humanAtk", "mi_catAtk", "mi_DogStand" })
				g.Do("set GameLevelManager GameLevelManager " + target + " 0");
			g.Do(ToPissSpot).Do("click Btn_Pissing", "wait 3");
			Assert.Equal(new[] { 1 }, Unlocked);
			g.Do(ToPoopSpot).Do("click Btn_Shitting", "wait 0.5");
			Assert.Equal(new[] { 1, 2, 9 }, Unlocked);

			FreeRoam(() => PlayerPrefs.SetInt(GameDataSave.pref_sCurrentDogLevel, 4)).Do(ToPissSpot).Do("click Btn_Pissing", "wait 1");
			// Only 5 is expected after the free-roam run, so the set starts empty in each new
			// Game.
			Assert.Equal(new[] { 5 }, Unlocked);
		}

		[Fact]
		public void Job28_ScreenFittingAndGuiHelpers()
		{
			var g = new Game().Do("wait 0.1");
			Assert.Equal(new Rect(0, 0, 256, 128), g.Get<GUITexture>("Logo").pixelInset);
			Assert.Equal(new Vector3(16, 10, 1), g.Obj("Background").transform.localScale);
			g.Do("wait 5.6");
			Assert.InRange(g.At("Btn_Play").x, 0.6f, 2.4f); // sliding in
			g.Do("wait 0.5");
			// The play button slides in from the right and comes to rest at mid-screen.
			Assert.Equal(0.5f, g.At("Btn_Play").x, 3);
			g.Obj("Btn_NoAds").GetComponent<HideBuyBtn>().HideIt();
			Assert.False(g.Active("Btn_NoAds"));

			g = new Game("LoadScene").Do("wait 0.05");
			var frames = new List<string>();
			for (int i = 0; i < 5; i++, g.Do("wait 0.1")) frames.Add(g.Get<GUITexture>("LoadingAnimation").texture.name);
			// The loading animation changes texture every 0.1 s through four frames and wraps on
			// the fifth.
			Assert.Equal(new[] { "Loading1", "Loading2", "Loading3", "Loading4", "Loading1" }, frames);

			g = Level().Do("wait 0.1");
			Assert.Equal(32, g.Get<GUIText>("Timer").fontSize);
			Assert.Equal(32, g.Get<GUIText>("TaskText").fontSize);
		}
	}
}
