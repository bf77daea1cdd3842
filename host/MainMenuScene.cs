using UnityEngine;
using static Host.Build;

namespace Host
{
	/// <summary>
	/// MainMenu: the intro camera and its paths, the menu dog, the FreeRoam and Challenges boards, and
	/// the main, settings and store pages with the exit prompt.
	/// </summary>
	static class MainMenuScene
	{
		/// <summary>Where Btn_Home moves the camera, which is also the final pose of the intro.</summary>
		public static readonly Vector3 MenuPose = new Vector3(-333.0879f, 2.39609f, 135.9376f);

		public static void Build()
		{
			Vector3 camStart = new Vector3(-300, 12, 120);
			Path("CamToDog", new Vector3(-318, 6, 128), MenuPose);
			Path("CamToTitle", new Vector3(-338, 4, 136), new Vector3(-340, 5, 136));
			Path("DogJumpPath", new Vector3(-343, 1, 136), new Vector3(-344, 0, 136));
			Transform camFinal = Go("CamFinalPose").transform;
			camFinal.position = MenuPose;
			camFinal.rotation = Quaternion.Euler(0, -90.241f, 0);

			GameObject wood = Go("Wood", null, -348, 1, 136);
			GameObject freeRoam = Go("FreeRoamBoard", null, -345, 2.4f, 133, "FreeRoam");
			Box(freeRoam, Vector3.zero, new Vector3(0.5f, 2, 2.5f));
			GameObject challenges = Go("ChallengesBoard", null, -345, 2.4f, 139, "Challenges");
			Box(challenges, Vector3.zero, new Vector3(0.5f, 2, 2.5f));
			GameObject title = Go("Title", null, -352, 6, 136);
			GameObject background = Go("Background", null, -360, 3, 136);
			background.AddComponent<BackGroundLoad>();

			// The pages, clear of where the camera sees the boards (a tap there picks a mode).
			UIparent main = Panel("MainMenuUI");
			Slide(main, "Btn_Play", 0.5f, 0.15f, 200, 80);
			Slide(main, "Btn_Settings", 0.08f, 0.1f);
			Slide(main, "Btn_Store", 0.92f, 0.1f);
			Slide(main, "Btn_Achievements", 0.08f, 0.9f, 90, 90);
			Slide(main, "Btn_LeaderBoard", 0.18f, 0.9f, 90, 90);
			GUITexture signIn = Slide(main, "Btn_SignIn", 0.28f, 0.9f, 90, 90);
			Slide(main, "Btn_Share", 0.82f, 0.9f, 90, 90);
			Slide(main, "Btn_MoreGames", 0.92f, 0.9f, 90, 90);

			UIparent settings = Panel("SettingsUI");
			Slide(settings, "Btn_Home", 0.08f, 0.1f);
			GUITexture sound = Slide(settings, "Btn_Sound", 0.2f, 0.5f, 120, 120);
			SoundControl soundControl = sound.gameObject.AddComponent<SoundControl>();
			soundControl.Btn_Sound = sound;
			soundControl.Sound_On_Texture = Tex("SoundOn", 120, 120);
			soundControl.Sound_Off_Texture = Tex("SoundOff", 120, 120);
			GUITexture soundIcon = Slide(settings, "SoundIcon", 0.08f, 0.5f, 80, 80);
			SoundTextureChanger changer = soundIcon.gameObject.AddComponent<SoundTextureChanger>();
			changer._target = soundIcon;
			changer._soundON = soundControl.Sound_On_Texture;
			changer._soundOFF = soundControl.Sound_Off_Texture;
			Slide(settings, "Btn_FbShare", 0.5f, 0.3f, 160, 60);
			GUITexture promo = Slide(settings, "Btn_PromoCode", 0.5f, 0.15f, 160, 60);
			Text("PromoText", promo.transform, 0, 0, "Promo code").gameObject.AddComponent<HideTextOfBtn>();

			UIparent store = Panel("StoreUI");
			Slide(store, "Btn_Home", 0.08f, 0.1f);
			Slide(store, "Btn_WatchVideo", 0.25f, 0.72f, 160, 100);
			GUITexture buyDogs = Slide(store, "Btn_BuyDogs", 0.5f, 0.72f, 160, 100);
			GUITexture noAds = Slide(store, "Btn_NoAds", 0.75f, 0.72f, 160, 100);
			Slide(store, "Btn_BuyLevels", 0.35f, 0.2f, 160, 100);
			GUITexture buyAll = Slide(store, "Btn_BuyDogsLevels", 0.65f, 0.2f, 160, 100);
			GUIText buyText = Text("BuyText", null, 0.5f, 0.88f, "Prices");

			GameObject exit = Gui("ExitGame", null, 0.5f, 0.25f, 500, 200, 5).gameObject;
			Gui("Btn_Exit", exit.transform, -0.1f, 0, 120, 60);
			Gui("Btn_No", exit.transform, 0.1f, 0, 120, 60);

			GUITexture logo = Gui("Logo", null, 0.4f, 0.72f, 256, 128);
			logo.gameObject.AddComponent<GuiTextureResolution>();

			// The menu dog, before the camera: IntroCamera's Start finds it.
			GameObject dog = Go("MenuDog", null, -342, 0, 136, "Player");
			dog.transform.rotation = Quaternion.Euler(0, 180, 0);
			Animation anim = dog.AddComponent<Animation>();
			IntroDog introDog = dog.AddComponent<IntroDog>();
			introDog.mg_freeRoam = freeRoam;
			introDog.mg_challenges = challenges;
			introDog.mg_wood = wood;
			introDog.mg_title = title;
			introDog.mg_titleD = Go("TitleD", title.transform, 0, 0, -1);
			introDog.mg_titleO = Go("TitleO", title.transform);
			introDog.mg_titleG = Go("TitleG", title.transform, 0, 0, 1);
			introDog.mt_lookAt = Go("DogLookAt", null, -338, 0, 134).transform;
			introDog.mt_menuTitle = title.transform;
			introDog.mt_dogFinalPosi = Go("DogFinalPose", null, -342, 0, 136).transform;
			introDog.mt_dogFinalPosi.rotation = Quaternion.Euler(0, 90, 0);
			introDog.anim_lyDown = anim.clip = Clip("LyDown");
			anim.playingClip = "LyDown";
			introDog.anim_getUp = Clip("GetUp");
			introDog.anim_Walk = Clip("Walk");
			introDog.anim_jump = Clip("Jump");
			introDog.anim_Alert = Clip("Alert");
			introDog.anim_attack = Clip("Attack");
			introDog.mf_lookSpeed = 2;
			introDog.s_mainMenuUI = main;
			introDog.maudio_barkIntro = Sound("BarkIntro");
			introDog.maudio_growl = Sound("Growl");

			GameObject cam = Go("Camera", null, camStart.x, camStart.y, camStart.z, "MainCamera");
			cam.transform.rotation = Quaternion.Euler(10, -60, 0);
			cam.AddComponent<Camera>();
			cam.AddComponent<GUILayer>();
			cam.AddComponent<ClickEventManager>();
			IntroCamera intro = cam.AddComponent<IntroCamera>();
			intro.mt_camPosi3 = camFinal;
			intro.mf_lookSpeed = 2;
			intro.s_mainMenuUI = main;
			intro.s_settingsUI = settings;
			intro.s_storeUI = store;
			intro.mg_exitGame = exit;
			intro.mgui_signIn = signIn;
			intro.mtex_signOut = Tex("SignOut", 90, 90);
			intro.mg_buyText = buyText.gameObject;
			intro.btnDog = buyDogs.gameObject.AddComponent<HideBuyBtn>();
			intro.dogText = Text("DogText", buyDogs.transform, 0, -0.08f, "All dogs").gameObject.AddComponent<HideBuyBtn>();
			intro.btnBoth = buyAll.gameObject.AddComponent<HideBuyBtn>();
			intro.allText = Text("AllText", buyAll.transform, 0, -0.08f, "Dogs and levels").gameObject.AddComponent<HideBuyBtn>();
			intro.adsBtn = new[] { noAds.gameObject.AddComponent<HideBuyBtn>(), Text("NoAdsText", noAds.transform, 0, -0.08f, "No ads").gameObject.AddComponent<HideBuyBtn>() };
			intro.BuyPrices = new[] { buyText };
		}
	}
}
