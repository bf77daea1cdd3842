/*
 * Checks enemy animals, the walking person, traffic, props and the tutorial arrow by driving a
 * fresh Game through LevelTests' helpers and then reading components, positions and PlayerPrefs
 * directly. A test may build a second Game by reassigning g, and every Game restarts static state,
 * so checks after that point describe only the new run. BeatEnemyDog is the one local helper; both
 * tests that use it call MeetEnemyDog first.
 */
using UnityEngine;
using Xunit;
using static Tests.LevelTests;

namespace Tests
{
	/// <summary>Jobs 20 to 23: creatures and props in the levels and FreeRoam.</summary>
	public class CreatureTests
	{
		/// <summary>At a walk, steps back from the enemy dog and into it again until it is beaten.</summary>
		static Game BeatEnemyDog(Game g)
		{
			// Fetched once before the loop; the loop condition reads mb_defeat afresh on every
			// pass, so a win in the middle of a pass ends the loop at the next check.
			EnemyAnimals enemy = g.Get<EnemyAnimals>("EnemyDog");
			g.Do("click Btn_EnableRun");
			// Each pass waits 1 + 1.5 + 1 + 1.5 = 5 s, so at most six passes cap the fight at 30 s
			// of game time; a dog beaten sooner costs no further passes.
			for (int i = 0; i < 6 && !enemy.mb_defeat; i++)
				g.Do("axis Vertical -1", "wait 1", "axis Vertical 0", "wait 1.5", "axis Vertical 1", "wait 1", "axis Vertical 0", "wait 1.5");
			// Returning the same Game lets the call nest, as in
			// BeatEnemyDog(MeetEnemyDog(FreeRoam())).
			return g;
		}

		[Fact]
		public void Job20_EnemyDogsAndCats()
		{
			var g = Play(Level());
			Assert.Equal("Idle", g.Get<Animation>("EnemyDog").playingClip);
			Assert.False(g.Get<Rigidbody>("EnemyDog").isKinematic);
			Vector3 cat = g.At("EnemyCat");
			g.Do("wait 1");
			Assert.Equal("Walk", g.Get<Animation>("EnemyCat").playingClip);
			Assert.NotEqual(cat, g.At("EnemyCat"));
			// Moving the cat far from the player (z = -150) checks that within 0.1 s a distant
			// creature has its physics made kinematic and its animation switched off.
			g.Obj("EnemyCat").transform.position = new Vector3(0, 0, -150);
			g.Do("wait 0.1");
			Assert.True(g.Get<Rigidbody>("EnemyCat").isKinematic);
			Assert.False(g.Get<Animation>("EnemyCat").enabled);

			MeetEnemyDog(g);
			// The enemy dog has come forward past z = -20 and is attacking from the front.
			Assert.True(g.At("EnemyDog").z > -20);
			Assert.True(g.Get<EnemyAI>("EnemyDog").mb_frontAtk);
			Assert.True(CharacterControllerScript.Instance.mf_HealthAvaliable < 10); // bitten
			Assert.True(g.Active("HealthBar"));
			BeatEnemyDog(g);
			Assert.True(g.Get<EnemyAnimals>("EnemyDog").mb_defeat);
			// Once the dog is beaten, the test expects the health bar's texture offset to be
			// exactly (1, 0).
			Assert.Equal(new Vector2(1, 0), g.Get<Renderer>("HealthBar").material.GetTextureOffset("_MainTex"));
			Assert.Equal(1, GameLevelManager.s_gameLevelManager.mi_curDogAtk);
			// In a challenge level the beaten dog is gone eight seconds later; the free-roam run
			// below expects the opposite.
			g.Do("wait 8");
			Assert.False(g.Active("EnemyDog"));

			// A new Game in free roam: six seconds after the win the enemy dog is active again and
			// no longer marked defeated.
			g = BeatEnemyDog(MeetEnemyDog(FreeRoam())).Do("wait 6");
			Assert.True(g.Active("EnemyDog"));
			Assert.False(g.Get<EnemyAnimals>("EnemyDog").mb_defeat);
			// Written as a sum, this expects a saved level value of 200 after beating the dog in
			// free roam.
			Assert.Equal(300, PlayerPrefs.GetInt(GameDataSave.pref_sCurrentLevelValue) + 100);
		}

		[Fact]
		public void Job21_People()
		{
			var g = Play(Level());
			float z = g.At("Person").z;
			g.Do("wait 1");
			// The person walks of her own accord: her z grows within a second of play starting.
			Assert.True(g.At("Person").z > z);
			Assert.Equal("Walk", g.Get<Animation>("Person").playingClip);
			// Turning for 2 s, then moving forward for 1 s and waiting 8 s, counts one human
			// attack, starts the scream and switches her to running.
			g.Do("axis Horizontal 1", "wait 2", "axis Horizontal 0", "axis Vertical 1", "wait 1", "axis Vertical 0", "wait 8");
			Assert.Equal(1, GameLevelManager.s_gameLevelManager.mi_curHumanAtk);
			Assert.True(g.Get<AudioSource>("FemaleScream").isPlaying);
			Assert.Equal("Run", g.Get<Animation>("Person").playingClip);
			g.Do("wait 12");
			Assert.False(g.Active("Person"));

			// In free roam she comes back once far enough, and walks her route again once the dog steps out of it.
			g = FreeRoam().Do("axis Horizontal 1", "wait 2", "axis Horizontal 0", "axis Vertical 1", "wait 0.7", "axis Vertical 0",
				"wait 8", "axis Vertical -1", "wait 2", "axis Vertical 0", "wait 12");
			// The free-roam run moves forward only 0.7 s before the attack, then backs away 2 s;
			// twelve seconds later she is active again and the saved level value is 250.
			Assert.True(g.Active("Person"));
			Assert.Equal(350, PlayerPrefs.GetInt(GameDataSave.pref_sCurrentLevelValue) + 100);
			Vector3 back = g.At("Person");
			// xUnit rounds both values to one decimal place, so she is expected back on her route
			// at x = 8.
			Assert.Equal(8, back.x, 1);
			Assert.Equal("Walk", g.Get<Animation>("Person").playingClip);
			g.Do("wait 0.5");
			// Half a second later her z has changed while x stays at 8: she walks along a line of
			// fixed x.
			Assert.NotEqual(back.z, g.At("Person").z);
			Assert.Equal(8, g.At("Person").x, 1);
		}

		[Fact]
		public void Job22_TrafficAndProps()
		{
			var g = Play(Level());
			// The wheel's local x angle and the windmill's world y angle are saved so that later
			// readings can be compared with them.
			float wheel = g.Obj("Wheel1").transform.localEulerAngles.x, mill = g.Obj("Windmill").transform.eulerAngles.y;
			float car = g.At("Car").z;
			g.Do("wait 0.2");
			Assert.True(g.At("Car").z > car);
			Assert.NotEqual(wheel, g.Obj("Wheel1").transform.localEulerAngles.x);
			// Precision 0 compares whole degrees: 20 degrees in 0.2 s is 100 degrees per second.
			Assert.Equal(mill + 20, g.Obj("Windmill").transform.eulerAngles.y, 0);
			g.Do("wait 8");
			Assert.True(g.At("Car").z < 25); // turned back before the end of its road

			g.Do("axis Vertical 1", "wait 3", "axis Vertical 0", "wait 0.5");
			// Walking 3 s into the bin pushes it: its z velocity rounds to 1 at two decimal places
			// and it has moved past z = 22.
			Assert.Equal(1, g.Get<Rigidbody>("DustBin").velocity.z, 2);
			Assert.True(g.At("DustBin").z > 22);

			// A separate run that brings the dog near the car; once the car is within 20 units of
			// the dog, its z must not change over the next second.
			g = Play(Level()).Do("axis Horizontal 1", "wait 2", "axis Horizontal 0", "axis Vertical 1", "wait 3", "axis Vertical 0", "wait 2");
			car = g.At("Car").z;
			Assert.True(Vector3.Distance(g.At("Car"), g.At("Dog")) < 20);
			g.Do("wait 1");
			Assert.Equal(car, g.At("Car").z);
		}

		[Fact]
		public void Job23_TutorialArrow()
		{
			var g = Play(Level()).Do("wait 0.1");
			Transform arrow = g.Obj("TutorialArrow").transform;
			Vector3 aim = (g.At("StandOnPlace") - arrow.position).normalized;
			// A dot product above 0.99 between two unit vectors means the arrow points within
			// about 8 degrees of the spot.
			Assert.True(Vector3.Dot(arrow.forward, aim) > 0.99f);
			g.Do(ToPissSpot).Do("click Btn_Pissing", "wait 3");
			// The arrow's position is read again through its Transform, so after the piss the
			// arrow is expected to turn toward the poop spot.
			aim = (g.At("PoopSpot") - arrow.position).normalized;
			Assert.True(Vector3.Dot(arrow.forward, aim) > 0.99f);
			g.Do(ToPoopSpot).Do("click Btn_Shitting", "wait 0.5");
			// Using the last spot hides the arrow.
			Assert.False(g.Active("TutorialArrow"));
		}
	}
}
