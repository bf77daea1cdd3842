/*
 * Builds SelectionScene in code: a camera path toward the park, five dogs, the theme, level and
 * dog pages, the ten-level list with locks, and two unlock pop-ups, then hands the pieces to the
 * LevelSelection script on the camera, which runs the scene. Every object is made before it is
 * wired into LevelSelection. Engine.LoadLevel runs this method while loading and sends Awake and
 * OnEnable only after it returns, so LevelSelection's first messages already see all of its fields
 * set.
 */
using UnityEngine;
using static Host.Build;

namespace Host
{
	/// <summary>
	/// SelectionScene: themes, the level list with its locks, and dog selection in the park, where the
	/// five dogs walk in and out.
	/// </summary>
	static class SelectionScene
	{
		/// <summary>Where the camera ends its CamToPark path, looking at the dog on show.</summary>
		public static readonly Vector3 ParkView = new Vector3(148.7285f, 1.5f, 72.8f);

		public static void Build()
		{
			// The same point starts the CamToPark path and places the camera further down, so the
			// camera begins exactly where its path does.
			Vector3 camStart = new Vector3(120, 5, 60);
			Path("CamToPark", camStart, new Vector3(135, 3, 66), ParkView);

			var dogs = new GameObject[5];
			var boards = new GameObject[5];
			for (int i = 0; i < 5; i++)
			{
				// All five dogs are made at one spot; the rest of their showing is left to
				// LevelSelection through mgo_dog1 to mgo_dog5.
				dogs[i] = Go("Dog" + (i + 1), null, 176.3635f, 0.2160027f, 79.81f, "Dog" + (i + 1));
				Box(dogs[i], new Vector3(0, 0.5f, 0), new Vector3(1, 1, 2));
				dogs[i].AddComponent<Animation>();
				// Dog1 gets no board, so boards[0] stays null and only boards[1] to boards[4] are
				// handed on.
				if (i > 0) boards[i] = Go("Dog" + (i + 1) + "Board", dogs[i].transform, 0, 1.5f, 0);
			}

			UIparent theme = Panel("ThemeUI");
			Slide(theme, "SelectCity", 0.3f, 0.5f, 200, 200);
			Slide(theme, "SelectVillage", 0.7f, 0.5f, 200, 200);

			UIparent levels = Panel("LevelSelectionUI");
			Slide(levels, "Btn_BackTHEME", 0.08f, 0.1f);
			GUITexture buyLevels = Slide(levels, "Btn_BuyLevels", 0.92f, 0.1f);

			GameObject list = Go("LevelScroll");
			SwipeScript swipe = list.AddComponent<SwipeScript>();
			swipe._min = 0;
			swipe._max = -1;
			// Eleven slots so that the index equals the level number; slots 0 and 1 stay null,
			// since level 1 is never locked.
			var locks = new GUITexture[11];
			for (int i = 1; i <= 10; i++)
			{
				// Levels 1 to 5 sit at 0.1, 0.3, 0.5, 0.7 and 0.9; levels 6 to 10 repeat that
				// spacing from 1.1, one whole unit to the right. For example, level 7 gets 1.1 +
				// 0.2 × 1 = 1.3.
				float x = (i <= 5 ? 0.1f : 1.1f) + 0.2f * ((i - 1) % 5);
				GUITexture level = Gui("Level" + i, list.transform, x, 0.6f, 150, 150, 2);
				// Each lock is a child of its level's texture, so it moves with the list when the
				// level does.
				if (i > 1) locks[i] = Gui("Lock" + i, level.transform, 0.04f, 0.05f, 40, 40);
			}

			UIparent dogPage = Panel("DogSelectionUI");
			GUITexture next = Slide(dogPage, "Btn_NextDog", 0.92f, 0.5f);
			GUITexture prev = Slide(dogPage, "Btn_PrevDog", 0.08f, 0.5f);
			Slide(dogPage, "Btn_BackLEVEL", 0.08f, 0.1f);
			GUITexture watch = Slide(dogPage, "Btn_WatchVideo", 0.35f, 0.1f, 160, 80);
			GUITexture byCoins = Slide(dogPage, "BuyDogByCoins", 0.65f, 0.1f, 160, 80);
			GUITexture buyDogs = Slide(dogPage, "Btn_BuyDogs", 0.92f, 0.1f);
			var dogPanels = new UIparent[5];
			for (int i = 0; i < 5; i++)
			{
				dogPanels[i] = Panel("Dog" + (i + 1) + "UI");
				Slide(dogPanels[i], "Dog" + (i + 1) + "Info", 0.5f, 0.85f, 400, 100);
			}

			GameObject levelPop = Gui("LevelUnlockPop", null, 0.5f, 0.5f, 600, 400, 8).gameObject;
			Gui("Btn_NoLevels", levelPop.transform, 0, -0.15f, 120, 60);
			GameObject dogPop = Gui("DogUnlockPop", null, 0.5f, 0.5f, 600, 400, 8).gameObject;
			Gui("Btn_NoDogs", dogPop.transform, 0, -0.15f, 120, 60);

			GameObject cam = Go("Camera", null, camStart.x, camStart.y, camStart.z, "MainCamera");
			// Euler(0, 90, 0) turns the forward axis (0, 0, 1) into (1, 0, 0), so the camera looks
			// along +x, toward the path points and the dogs, which all lie at larger x.
			cam.transform.rotation = Quaternion.Euler(0, 90, 0);
			cam.AddComponent<Camera>();
			cam.AddComponent<GUILayer>();
			cam.AddComponent<ClickEventManager>();
			LevelSelection select = cam.AddComponent<LevelSelection>();
			select.ms_ThemeUI = theme;
			select.ms_LevelSelectionUI = levels;
			select.ms_DogSelectionUI = dogPage;
			select.ms_dog1UI = dogPanels[0];
			select.ms_dog2UI = dogPanels[1];
			select.ms_dog3UI = dogPanels[2];
			select.ms_dog4UI = dogPanels[3];
			select.ms_dog5UI = dogPanels[4];
			select.mg_cameraScroll = Gui("CameraScroll", null, 0.5f, 0.92f, 300, 40).gameObject;
			select.mg_levelScroll = list;
			select.mg_unlockLevel = Gui("UnlockLevels", null, 0.75f, 0.2f, 160, 80).gameObject;
			select.mgui_scrollHint = Gui("ScrollHint", null, 0.5f, 0.75f, 300, 40);
			select.mgui_dogNext = next;
			select.mgui_dogPrev = prev;
			select.anim_Idle = Clip("Idle");
			select.anim_Walk = Clip("Walk");
			select.mgo_dog1 = dogs[0];
			select.mgo_dog2 = dogs[1];
			select.mgo_dog3 = dogs[2];
			select.mgo_dog4 = dogs[3];
			select.mgo_dog5 = dogs[4];
			select.mg_dog2Board = boards[1];
			select.mg_dog3Board = boards[2];
			select.mg_dog4Board = boards[3];
			select.mg_dog5Board = boards[4];
			select.mgui_lock2 = locks[2];
			select.mgui_lock3 = locks[3];
			select.mgui_lock4 = locks[4];
			select.mgui_lock5 = locks[5];
			select.mgui_lock6 = locks[6];
			select.mgui_lock7 = locks[7];
			select.mgui_lock8 = locks[8];
			select.mgui_lock9 = locks[9];
			select.mgui_lock10 = locks[10];
			select.maudio_dogSelection = cam.AddComponent<AudioSource>();
			select.mg_lvlUnlockPop = levelPop;
			select.mg_dogUnlockPop = dogPop;
			select.btnDog = buyDogs.gameObject.AddComponent<HideBuyBtn>();
			select.btnLevel = buyLevels.gameObject.AddComponent<HideBuyBtn>();
			select.WacthVideoBtn = watch.gameObject;
			select.BuyDogsByCoins = byCoins.gameObject;
			// The same Btn_BuyDogs object is reached both through btnDog, as its HideBuyBtn, and
			// here as a plain GameObject.
			select.ShowUnlockAllDogBtn = buyDogs.gameObject;
			// These three fields are named by strings the compiler does not check, so each must
			// keep LevelSelection's exact spelling, CurrnetCoins included.
			Set(select, "NoOfWatchVideo", Go("WatchVideoText").AddComponent<UnityEngine.UI.Text>());
			Set(select, "CoinsToBuyDogs", Go("CoinsToBuyText").AddComponent<UnityEngine.UI.Text>());
			Set(select, "CurrnetCoins", Go("CoinsText").AddComponent<UnityEngine.UI.Text>());
		}
	}
}
