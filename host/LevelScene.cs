using UnityEngine;
using static Host.Build;

namespace Host
{
	/// <summary>
	/// The world of the challenge levels (IntroScene, City_Level1 to 10, Village_Level1 to 10) and of
	/// FreeRoam. The dog starts at the origin facing +z: the StandOnPlace, piss and poop spots and the
	/// dust bin lie ahead, the person's route to the right, water and food to the left, the enemy dog
	/// and the cat, wandering away, behind, the car's road far to the right.
	/// </summary>
	static class LevelScene
	{
		public static void Challenge() => Build(false);
		public static void FreeRoam() => Build(true);

		static void Build(bool freeRoam)
		{
			// Sounds, found by their tags.
			foreach (string tag in new[] { "AttackSound", "BarkSound", "DrinkSound", "EatSound", "ShitSound", "PissSound", "DeathSound",
				"SmellSound", "AttackSoundEnemy", "FemaleScream", "MaleScream", "WinSound", "FailSound" })
				Sound(tag, tag);

			// The play area of action buttons; the dog's scripts find some of them by name.
			GameObject playArea = Go("PlayArea", null, 0, 0, 0, "PlayArea");
			Gui("Btn_Attack", playArea.transform, 0.9f, 0.2f, 120, 120);
			Gui("Btn_Jump", playArea.transform, 0.78f, 0.1f);
			Gui("Btn_Pissing", playArea.transform, 0.9f, 0.42f);
			Gui("Btn_Shitting", playArea.transform, 0.78f, 0.32f);
			Gui("Btn_Barking", playArea.transform, 0.66f, 0.1f);
			Gui("Btn_Smelling", playArea.transform, 0.1f, 0.35f);
			Gui("Btn_EnableRun", playArea.transform, 0.1f, 0.15f);
			Gui("Btn_Eating", playArea.transform, 0.66f, 0.32f);
			Gui("EatBar", playArea.transform, 0.66f, 0.42f, 100, 16).tag = "EatBar";
			Gui("Btn_Drink", playArea.transform, 0.54f, 0.1f);
			Gui(freeRoam ? "Btn_PauseFreeRoam" : "Btn_Pause", playArea.transform, 0.95f, 0.92f, 80, 80);
			GUITexture attackEffect = Gui("AttackEffect", null, 0, 0, 1280, 800, -5);
			attackEffect.tag = "AttackEffect";
			attackEffect.pixelInset = new Rect(0, 0, 1280, 800);
			Text("Needs", null, 0.15f, 0.95f, "Health, hunger, thirst, energy", "EatGUI");

			// Spots and things to use.
			Box(Go("StandOnPlace", null, 0, 0, 5, "StandOnPlace"), new Vector3(0, 0.5f, 0), new Vector3(2, 1, 2), true);
			Box(Go("PissSpot", null, 0, 0, 10, "PissingTrig"), new Vector3(0, 0.5f, 0), new Vector3(4, 1, 4), true);
			Box(Go("PoopSpot", null, 0, 0, 16, "ShittingTrig"), new Vector3(0, 0.5f, 0), new Vector3(4, 1, 4), true);
			Spots("PissLocArea", new Vector3(-15, 0, 15), new Vector3(-15, 0, 25), new Vector3(15, 0, 25), new Vector3(15, 0, 15), new Vector3(0, 0, 35));
			Spots("ShitLocArea", new Vector3(-20, 0, 30), new Vector3(20, 0, 30), new Vector3(-25, 0, 10), new Vector3(25, 0, 10), new Vector3(0, 0, 40));
			Box(Go("Water", null, -5, 0, 0, "Water"), new Vector3(0, 0.5f, 0), new Vector3(2, 1, 4), true);
			Box(Go("Food", null, -10, 0, 0, "Food"), new Vector3(0, 0.5f, 0), new Vector3(4, 1, 4), true);
			GameObject bin = Go("DustBin", null, 0, 0, 22, "DustBin");
			Box(bin, new Vector3(0, 0.5f, 0), new Vector3(1, 1, 1));
			bin.AddComponent<Rigidbody>();
			Go("Windmill", null, -20, 4, 20).AddComponent<JustRotating>();
			GameObject poop = UnityStandIn.Engine.Asset(Go("Poop"));
			poop.AddComponent<Renderer>();
			GameObject levelUp = UnityStandIn.Engine.Asset(Go("LevelUp"));
			levelUp.AddComponent<ParticleEmitter>();

			// The dog, before the managers: its Start finds the eat bar while the play area is still on.
			GameObject dog = Dog(poop);
			Enemy("EnemyDog", new Vector3(0, 0, -24), 0, false);
			Enemy("EnemyCat", new Vector3(30, 0, -40), 90, true);
			Person();
			Car();

			GamePlayManager gpm = Go("GamePlayManager").AddComponent<GamePlayManager>();
			gpm.mg_LevelUP = levelUp;
			gpm.mg_playerControls = playArea;
			gpm.mtext_levelDisp = Text("LevelNumber", null, 0.25f, 0.95f, "1");
			GameObject score = Text("ScoreText", null, 0.7f, 0.95f).gameObject;
			Set(gpm, "mg_LevelUpScoreText", score);
			gpm.mf_setTimerPopUp = 200;
			Go("AchievementHandler").AddComponent<AchievementHandler>();
			if (freeRoam) FreeRoamParts(gpm, playArea);
			else ChallengeParts(gpm, playArea, dog, score);
		}

		static void Spots(string name, params Vector3[] points)
		{
			GameObject area = Go(name, null, 0, 0, 0, name);
			for (int i = 0; i < points.Length; i++) Go(name + i, area.transform, points[i].x, points[i].y, points[i].z);
		}

		static GameObject Dog(GameObject poop)
		{
			GameObject dog = Go("Dog", null, 0, 0, 0, "Player");
			CharacterControllerScript dogScript = dog.AddComponent<CharacterControllerScript>();
			CharacterController body = dog.GetComponent<CharacterController>();
			body.center = new Vector3(0, 0.5f, 0);
			body.height = 1;
			dogScript.m_Animation = dog.AddComponent<Animation>();
			dogScript.IdleAnimation = Clip("Idle");
			dogScript.Walk_FrontAniamtion = Clip("WalkFront");
			dogScript.Walk_BackAniamtion = Clip("WalkBack");
			dogScript.RunAnimation = Clip("Run");
			dogScript.JumpAniamtion = Clip("Jump");
			dogScript.DrinkAnimation = Clip("Drink");
			dogScript.EatAniamtion = Clip("Eat");
			dogScript.Death1Aniamtion = Clip("Death1");
			dogScript.Death2Aniamtion = Clip("Death2");
			dogScript.AttackAniamtion = Clip("Attack");
			dogScript.JumpAttackAnimation = Clip("JumpAttack");
			dogScript.HowlingAnimation = Clip("Howl");
			dogScript.PissingAnimation = Clip("Piss");
			dogScript.ShittingAniamtion = Clip("Shit");
			dogScript.SmellingAnimation = Clip("Smell");
			dogScript.RestingAnimation = Clip("Rest");
			dogScript.GetUpAnimation = Clip("GetUp");
			dogScript.BarkingAnimation = Clip("Bark");
			dogScript.mg_poopPrefab = poop;
			DogInGame models = dog.AddComponent<DogInGame>();
			models.mg_dog1 = Model(dog, 1);
			models.mg_dog2 = Model(dog, 2);
			models.mg_dog3 = Model(dog, 3);
			models.mg_dog4 = Model(dog, 4);
			models.mg_dog5 = Model(dog, 5);
			dog.AddComponent<ShitPissDetection>();

			GameObject cam = Go("Camera", dog.transform, 0, 3, -7, "MainCamera");
			cam.transform.localRotation = Quaternion.Euler(10, 0, 0);
			cam.AddComponent<Camera>();
			cam.AddComponent<GUILayer>();
			cam.AddComponent<ClickEventManager>();
			Go("PissEffect", dog.transform, 0, 0.3f, -0.8f).AddComponent<ParticleEmitter>();
			Go("Anus", dog.transform, 0, 0.4f, -0.9f, "Anus");
			Box(Go("PlayerBody", dog.transform, 0, 0, 0, "PlayerBody"), new Vector3(0, 0.75f, 0), new Vector3(1.2f, 1.5f, 2.4f));
			GameObject paw = Go("PlayerPaw", dog.transform, 0, 0.5f, 1.4f, "PlayerPaw");
			Box(paw, Vector3.zero, new Vector3(0.8f, 0.8f, 0.8f), true);
			paw.AddComponent<DetectingAttack>();
			return dog;
		}

		static GameObject Model(GameObject dog, int number)
		{
			GameObject model = Go("DogModel" + number, dog.transform);
			model.AddComponent<SkinnedMeshRenderer>();
			return model;
		}

		static void Enemy(string name, Vector3 at, float facing, bool cat)
		{
			GameObject enemy = Go(name, null, at.x, at.y, at.z);
			enemy.transform.rotation = Quaternion.Euler(0, facing, 0);
			Box(enemy, new Vector3(0, 0.5f, 0), new Vector3(1, 1, 2));
			enemy.AddComponent<Rigidbody>();
			EnemyAnimals animals = enemy.AddComponent<EnemyAnimals>();
			animals.m_Animation = enemy.AddComponent<Animation>();
			animals.WalkAnimation = Clip("Walk");
			animals.RunAnimation = Clip("Run");
			animals.AttackAnimation = Clip("Attack");
			animals.IdleAnimation = Clip("Idle");
			animals.HitAnimation = Clip("Hit");
			animals.Death1Animation = Clip("Death1");
			animals.Death2Animation = Clip("Death2");
			animals.mf_animalHealth = 2;
			animals.mg_HealthBar = Go("HealthBar", enemy.transform, 0, 2, 0);
			animals.mg_HealthBar.AddComponent<Renderer>();
			EnemyAI ai = enemy.AddComponent<EnemyAI>();
			ai.mb_cat = cat;
			ai._walkFree = cat;
			ai._followSpeed = 6;
			ai._walkSpeed = 1.5f;
			ai._rayCastePosi = Go("RayPosition", enemy.transform, 0, 1, 0).transform;
			Box(Go("EnemyPaw", enemy.transform, 0, 0.5f, 1.3f, "EnemyPaw"), Vector3.zero, new Vector3(0.8f, 0.8f, 0.8f), true);
			Go("Body", enemy.transform).AddComponent<SkinnedMeshRenderer>();
		}

		static void Person()
		{
			GameObject person = Go("Person", null, 8, 0, -6, "CityZen");
			Box(person, new Vector3(0, 1, 0), new Vector3(1, 2, 1));
			person.AddComponent<Rigidbody>();
			CharacterAnimator animator = person.AddComponent<CharacterAnimator>();
			animator.walk = true;
			animator.m_Animation = person.AddComponent<Animation>();
			animator.anim_idle = Clip("Idle");
			animator.anim_walk = Clip("Walk");
			animator.anim_run = Clip("Run");
			HumanBeingAI human = person.AddComponent<HumanBeingAI>();
			human.mf_lookSpeed = 5;
			human.mf_RunSpeed = 10;
			human.mt_endPoint = Go("PersonEnd", null, 8, 0, 6).transform;
			person.AddComponent<AttackDetectionPerson>();
			Go("Body", person.transform).AddComponent<SkinnedMeshRenderer>();
		}

		static void Car()
		{
			GameObject car = Go("Car", null, 40, 0, -30);
			CarDriving driving = car.AddComponent<CarDriving>();
			driving.mt_endPoint = Go("CarEnd", null, 40, 0, 30).transform;
			driving.mf_carSpeed = 8;
			Go("Wheel1", car.transform, -1, 0.4f, 1.5f).AddComponent<WheelRotation>();
			Go("Wheel2", car.transform, 1, 0.4f, -1.5f).AddComponent<WheelRotation>();
		}

		/// <summary>Pop-up with its buttons laid out in a row below its middle.</summary>
		static GameObject Popup(string name, float z, params string[] buttons)
		{
			GameObject pop = Gui(name, null, 0.5f, 0.5f, 600, 360, z).gameObject;
			for (int i = 0; i < buttons.Length; i++)
				Gui(buttons[i], pop.transform, (i - (buttons.Length - 1) / 2f) * 0.15f, -0.15f, 120, 60);
			return pop;
		}

		/// <summary>An end-of-play panel: a backdrop and its buttons, sliding in together.</summary>
		static UIparent EndPanel(string name, params string[] buttons)
		{
			UIparent panel = Panel(name);
			Slide(panel, name.Replace("UI", "Panel"), 0.5f, 0.5f, 700, 450, 12);
			for (int i = 0; i < buttons.Length; i++)
				Slide(panel, buttons[i], 0.5f + (i - (buttons.Length - 1) / 2f) * 0.15f, 0.3f, 120, 60, 13);
			return panel;
		}

		static UIparent Stars(string name)
		{
			UIparent panel = Panel(name);
			Slide(panel, name.Replace("UI", ""), 0.5f, 0.62f, 300, 80, 13);
			return panel;
		}

		static void ChallengeParts(GamePlayManager gpm, GameObject playArea, GameObject dog, GameObject score)
		{
			GUIText timer = Text("Timer", null, 0.5f, 0.95f, "", "Timer");
			GameObject helpPop = Gui("HelpPop", null, 0.5f, 0.5f, 800, 500, 10).gameObject;
			Gui("Btn_CloseHelpPop", helpPop.transform, 0, -0.2f, 160, 60);
			GameObject closeHelp = Gui("Btn_CloseHelp", null, 0.85f, 0.85f, 80, 80, 11).gameObject;

			Helpop help = Go("Helpop").AddComponent<Helpop>();
			help.mg_HelpPop = helpPop;
			help.mg_closeBtn = closeHelp;

			GameObject task = Gui("Task", null, 0.5f, 0.5f, 800, 500, 10).gameObject;
			task.tag = "Task";
			task.AddComponent<Objective>();
			LevelTextandtarget goal = task.AddComponent<LevelTextandtarget>();
			goal._levelDescription = Text("TaskText", task.transform, 0, 0.1f);
			goal._levelDescriptionText = "Piss at the marked spot - then poop at the next one";
			Gui("Btn_CloseTask", task.transform, 0, -0.2f, 160, 60);
			help.mg_objective = task;

			GameObject quit = Popup("QuitLevel", 14, "Btn_QuitYes", "Btn_QuitNo");
			quit.tag = "QuitLevel";
			// GameLevelManager hides the rate and share panels in the levels and the end texts in IntroScene.
			bool intro = Application.loadedLevelName == "IntroScene";
			if (!intro)
			{
				Popup("Rate", 15, "Btn_Rate", "Btn_RateNo", "Btn_Later");
				Popup("Share", 15, "ShareClose");
			}
			Popup("Exit", 16, "Btn_Exit", "Btn_No").tag = "Exit";
			Go("TutorialArrow", dog.transform, 0, 2.5f, 1).AddComponent<TutorialDirection>();

			GameLevelManager glm = Go("GameLevelManager").AddComponent<GameLevelManager>();
			glm.mi_pissLoc = 1;
			glm.mi_shitLoc = 1;
			glm.mi_dogAtk = 1;
			glm.mi_humanAtk = 1;
			glm.mi_catAtk = 1;
			glm.mi_DogStand = 1;
			glm.mi_timer = 120;
			glm.mgo_playArea = playArea;
			glm.mgo_freeRoamUI = new[] { gpm.mtext_levelDisp.gameObject, score };
			glm.s_levelWinUI = EndPanel("WinUI", "Btn_HomeGame", "Btn_RetryLevel", "Btn_NextLevel");
			glm.s_noStarUI = Stars("NoStarUI");
			glm.s_oneStarUI = Stars("OneStarUI");
			glm.s_twoStarUI = Stars("TwoStarUI");
			glm.s_threeStarUI = Stars("ThreeStarUI");
			glm.s_levelFailUI = EndPanel("FailUI", "Btn_HomeGame", "Btn_RetryLevel");
			glm.s_pauseUI = EndPanel("PauseUI", "Btn_BackMAIN", "Btn_Close");
			TextSizer sizer = Go("TextSizer").AddComponent<TextSizer>();
			sizer.Texts = new[] { timer, goal._levelDescription };
			sizer.Value = 40;
			if (intro)
			{
				glm.mg_levelWinText = Text("WinText", null, 0.5f, 0.8f, "Well done!").gameObject;
				glm.mg_levelFailText = Text("FailText", null, 0.5f, 0.8f, "Try again").gameObject;
			}
		}

		static void FreeRoamParts(GamePlayManager gpm, GameObject playArea)
		{
			GameObject manager = Go("FreeRoamManager");
			FreeRoamManager roam = manager.AddComponent<FreeRoamManager>();
			roam.mgo_playArea = playArea;
			roam.mg_QuitLevel = Popup("QuitLevel", 14, "Btn_QuitYes", "Btn_QuitNo");
			roam.s_pauseUI = EndPanel("PauseUI", "Btn_HomeGame", "Btn_CloseFreeRoam");
			FreeRoamUI ui = manager.AddComponent<FreeRoamUI>();
			ui.mg_timer = Text("FreeTimer", null, 0.5f, 0.9f).gameObject;
			ui.mg_timerUI = Gui("FreeTimerUI", null, 0.5f, 0.9f, 200, 40).gameObject;
			FreeModeHelp help = manager.AddComponent<FreeModeHelp>();
			help.mg_help1 = Popup("Help1", 10, "Btn_close1");
			help.mg_help2 = Popup("Help2", 10, "Btn_close2");
			help.mg_help2.SetActive(false);

			LevelManager bar = Go("LevelManager").AddComponent<LevelManager>();
			bar._levelBarFrame = Gui("LevelBarFrame", null, 0.3f, 0.93f, 400, 24, 0.5f);
			bar._levelBar = Gui("LevelBar", null, 0.3f, 0.93f, 400, 20);
			gpm.ms_levelManager = bar;
			gpm.mg_challengeMode = Popup("ChallengePop", 10, "Btn_ChallengeYes", "Btn_ChallengesNo");
			gpm.uiScript_tryAgain = EndPanel("TryAgainUI", "Btn_HomeGame", "Btn_RetryFreeMode");
			gpm.mg_timerDisplay = new[] { Text("TimerDisplay", null, 0.5f, 0.85f).gameObject, Gui("TimerDisplayBack", null, 0.5f, 0.85f, 200, 40).gameObject };
		}
	}
}
