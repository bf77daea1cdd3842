/*
 * Runs the main-menu camera and the menu state. Start plays the CamToDog intro path once per run,
 * or jumps straight to the final pose. At the end of the path, FirstCameraLook tells IntroDog to
 * get up. Start also writes first-run values into PlayerPrefs. Each frame, Update handles Escape
 * according to uMenuState and uses clicks on the mode objects to load the loading scene. While the
 * store is open it rechecks the unlock state. The page methods slide UIparent panels in and out
 * and set uMenuState, which the Escape handling reads.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class IntroCamera : MonoBehaviour {
	public	Transform 	mt_camPosi1, mt_camPosi2, mt_camPosi3, mt_dog;
	public	float 		mf_lookSpeed;
	private bool 		mb_moveToTitle;
	public	GameObject	_setDog;
	public 	UIparent	s_settingsUI, s_storeUI, s_mainMenuUI;
	public	ParticleEmitter mp_pissEffect;
	/// <summary>
	/// Static handle, set in OnEnable only when empty and cleared in OnDisable.
	/// </summary>
	public	static		IntroCamera	 s_menuControl;
    private Vector3 mv_cameraMenuPosi;
    public  AnimationClip   anim_idle, anim_piss;
    public AudioSource      maudio_dogPiss;
    private IEnumerator     m_coroutine;
	public		GameObject	mg_exitGame;
	public		EnumClass.MenuState		uMenuState;
	public 		GUITexture 	mgui_signIn;
	public 		Texture 	mtex_signOut, mtex_signIn;
	public 		GameObject	mg_buyText;

	public 		HideBuyBtn	btnDog, btnBoth, dogText, allText;
	public		HideBuyBtn[]adsBtn;

	public	GUIText[]		BuyPrices;


	void OnEnable () {
		if (s_menuControl == null) {
			s_menuControl = this;
		}
	}

	void OnDisable () {
		if (s_menuControl != null) {
			s_menuControl = null;
		}
	}

	void Start () {
		mg_buyText.SetActive (false);
		mtex_signIn = mgui_signIn.texture;
        // The stored enumerator is never started here; SettingsStopDogPiss passes it to
        // StopCoroutine.
        m_coroutine = PissDelay(0.0f);
		// Escape on the main page sets timeScale to 0, so it is restored whenever the menu loads.
		Time.timeScale = 1;
		mb_moveToTitle = false;
		mt_dog = GameObject.FindGameObjectWithTag ("Player").transform;
		mg_exitGame.SetActive (false);
		uMenuState = EnumClass.MenuState.Main;
		// Runs before the intro so that purchase buttons already earned are hidden from the first
		// frame.
		CheckLockState();
		if(!StaticVariables.mb_introSeen){
			// Because mb_introSeen is static, this path plays only once per application run. On
			// completion, iTween calls FirstCameraLook on this object.
			iTween.MoveTo(gameObject, iTween.Hash("name", "CamToDog",
			                                      "path", iTweenPath.GetPath("CamToDog"),
			                                      "time",4,
			                                      "easetype", iTween.EaseType.easeOutSine,
			                                      "OnComplete", "FirstCameraLook",
			                                      "OnCompleteTarget", gameObject));

            iTween.RotateTo (gameObject, iTween.Hash ("x", 0, "y", -90.241, "z", 0.00006103516, "time", 2, "delay", 1, "easetype", iTween.EaseType.linear));
			StaticVariables.mb_introSeen = true;
		}else{
			SkipIntro();
		}

		GPlusButtonHandler.Instance.Show();

		AdsManager.Instance.SetStatus(ReachedPage.Menu,0);
		// signInCheck reschedules itself every second, so one call keeps the sign-in texture
		// current.
		signInCheck();
		for(int i=0;i<BuyPrices.Length;i++){
		}
		if(PlayerPrefs.GetInt("StartMenu",0)==0)
		{
			PlayerPrefs.SetInt("StartMenu",1);
			Debug.Log("done tracking for StartMenu=");
		}

	
		if(!PlayerPrefs.HasKey("StartIntroScene")){
			PlayerPrefs.SetInt("StartIntroScene",0);
		}

		if(!PlayerPrefs.HasKey("PlayerPrefFirstTime")){
			PlayerPrefs.SetInt("PlayerPrefFirstTime",0);
		}
		
		// A PlayerPrefFirstTime value of 0 marks a first run. It seeds the coin total, the per-dog
		// video counts, the per-dog coin amounts and the current dog, then sets the marker to -1
		// so this runs only once.
		if(PlayerPrefs.GetInt("PlayerPrefFirstTime") == 0){
			
			Debug.Log("Set Video Counter ");
			PlayerPrefs.SetInt("TotalCoinsAvaliable",2500);
			PlayerPrefs.SetInt("PlayerPrefFirstTime",-1);
			Debug.Log ("Coins At First Time "+PlayerPrefs.GetInt("TotalCoinsAvaliable"));
			
			PlayerPrefs.SetInt("VideoCountDog1",0);
			PlayerPrefs.SetInt("VideoCountDog2",5);
			PlayerPrefs.SetInt("VideoCountDog3",7);
			PlayerPrefs.SetInt("VideoCountDog4",9);
			PlayerPrefs.SetInt("VideoCountDog5",11);


			PlayerPrefs.SetInt("CoinsToBuyDog1",0);
			PlayerPrefs.SetInt("CoinsToBuyDog2",5000);
			PlayerPrefs.SetInt("CoinsToBuyDog3",10000);
			PlayerPrefs.SetInt("CoinsToBuyDog4",15000);
			PlayerPrefs.SetInt("CoinsToBuyDog5",20000);

			PlayerPrefs.SetInt ("CurrentDogNumber", 1);
		}else{

		}
	}
	void runActionss()
	{
		// Writes PlayingForFirstTime as 1 only when the key is absent, so an existing value is
		// left alone.
		if(!PlayerPrefs.HasKey("PlayingForFirstTime"))
		{
			PlayerPrefs.SetInt("PlayingForFirstTime",1);		
		}
	}

	
	void  HandleauthenticationFailedEvent (String obj){
		Debug.Log ("Authentication failed :: " + obj);
	}
	void  HandleauthenticationSucceededEvent (String obj){
		signInCheck();
	}
	
	void Update () {
		// In the store, the lock state is checked every frame, so buttons hide as soon as the
		// prefs it reads change.
		if(uMenuState == EnumClass.MenuState.store){
			CheckLockState();
		}
		// mb_moveToTitle is set by GoToTitle and cleared by TitleLookAt. While it is set, the
		// camera turns toward the dog, easing by deltaTime times mf_lookSpeed.
		if(mb_moveToTitle){
			var targetDir = mt_dog.position - transform.position;
			var targetRotate = Quaternion.LookRotation(targetDir);
			transform.rotation = Quaternion.Slerp(transform.rotation, targetRotate, Time.deltaTime * mf_lookSpeed);
		}

		// What Escape does depends on the state. On the main page it pauses time and opens the
		// exit prompt. In the store or settings it returns to the main page. From the exit prompt
		// it resumes.
		if(Input.GetKeyUp(KeyCode.Escape)){
			if(uMenuState == EnumClass.MenuState.Main){
				Time.timeScale = 0;
				mg_exitGame.SetActive (true);
				uMenuState = EnumClass.MenuState.exitMode;
			}else if(uMenuState == EnumClass.MenuState.store){
				MenuPage();
			}else if(uMenuState == EnumClass.MenuState.Settings){
				MenuPage();
			}else if(uMenuState == EnumClass.MenuState.exitMode){
				ResumeGame();
			}
		}

		RaycastHit hit;
		Ray ray = GetComponent<Camera> ().ScreenPointToRay (Input.mousePosition);
		// A left click is raycast from this camera. The hit object's tag picks the mode, and
		// SelectionScene is stored as the scene for LoadScene to open next.
		if (Input.GetMouseButtonDown (0) && Physics.Raycast (ray, out hit)) {
			if(hit.transform.tag == "FreeRoam"){
				print("FreeRoam Selected");
				StaticVariables.sv_selectedGameMode = "FreeRoam";
				StaticVariables.sv_LoadScene = "SelectionScene";
				Application.LoadLevel("LoadScene");
				
			}else if(hit.transform.tag == "Challenges"){
				print("Challenges Selected");
				StaticVariables.sv_selectedGameMode = "Challenges";
				StaticVariables.sv_LoadScene = "SelectionScene";
				Application.LoadLevel("LoadScene");
			}
		}
	}

	/// <summary>
	/// Called by iTween when CamToDog ends. It needs IntroDog._dogControl, which IntroDog assigns
	/// in its Start.
	/// </summary>
	public void FirstCameraLook (){
		IntroDog._dogControl.GetUp ();
		StartCoroutine(TitleLookAt(1));
	}
	
	IEnumerator TitleLookAt(float _delay){
		yield return new WaitForSeconds(_delay);
		mb_moveToTitle = false;
	}

	/// <summary>
	/// After the delay, GoToTitle turns on tracking of the dog and moves the camera along
	/// CamToTitle over 5.5 s; TitleLookAt turns tracking off after 4 s.
	/// </summary>
	IEnumerator GoToTitle(float _delay){
		yield return new WaitForSeconds(_delay);
		mb_moveToTitle = true;
		iTween.MoveTo(gameObject, iTween.Hash("name", "CamToTitle",
		                                      "path", iTweenPath.GetPath("CamToTitle"),
		                                      "time",5.5,
		                                      "easetype", iTween.EaseType.linear));
		StartCoroutine(TitleLookAt(4));
	}

	/// <summary>
	/// Returns to the main page. It hides the store and settings panels and the buy text, shows the
	/// main menu, and moves the camera back to a fixed point over one second.
	/// </summary>
	public	void MenuPage(){
		mg_buyText.SetActive (false);
		s_storeUI.MoveOutGUI ();
		s_mainMenuUI.MoveInGUI ();
		s_settingsUI.MoveOutGUI ();
        iTween.MoveTo (gameObject, iTween.Hash ("x",-333.0879,"y",2.39609,"z",135.9376,"easetype", iTween.EaseType.linear,
         "delay", 0,"time",1));
		uMenuState = EnumClass.MenuState.Main;
		
	}

	public 	void	Settings(){
		s_mainMenuUI.MoveOutGUI ();
		s_settingsUI.MoveInGUI ();
		uMenuState = EnumClass.MenuState.Settings;
	}

	public	void StorePage(){
		s_mainMenuUI.MoveOutGUI ();
		s_settingsUI.MoveOutGUI ();
		s_storeUI.MoveInGUI ();
		// The buy text shows only 1.5 s after the store opens; MenuPage hides it immediately.
		StartCoroutine (PriceDelay (1.5f));
		uMenuState = EnumClass.MenuState.store;
	}
	public	void ExitGame(){
		Application.Quit ();
		Debug.Log ("Game Exit");
	}
	public	void ResumeGame(){
		Time.timeScale = 1;
		mg_exitGame.SetActive (false);
		uMenuState = EnumClass.MenuState.Main;
	}

	void SettingsDogPiss(){
		StartCoroutine (PissDelay (2));
	}

    public void SkipIntro() {
        transform.position = mt_camPosi3.position;
        transform.rotation = mt_camPosi3.rotation;
    }

    /// <summary>
    /// PissDelay starts the animation, particles and sound after the delay, then schedules
    /// SettingsStopDogPiss to return to idle 3.5 s later.
    /// </summary>
    IEnumerator PissDelay(float _piss) {
        yield return new WaitForSeconds(_piss);
        _setDog.GetComponent<Animation>().CrossFade(anim_piss.name);
        mp_pissEffect.emit = true;
        print("Pissing Settings");
        maudio_dogPiss.Play();
        StartCoroutine(SettingsStopDogPiss(3.5f));
    }

    IEnumerator SettingsStopDogPiss(float _stopPiss) {
        yield return new WaitForSeconds(_stopPiss);
        _setDog.GetComponent<Animation>().CrossFade(anim_idle.name);
        mp_pissEffect.emit = false;
        StopCoroutine(m_coroutine);
    }

	IEnumerator PriceDelay(float _delay){
		yield return new WaitForSeconds(_delay);
		mg_buyText.SetActive (true);
	}

	/// <summary>
	/// Picks the texture from the sign-in status, then schedules itself again one second later.
	/// </summary>
	public 		void signInCheck() {
		if(PlayGameServicesHandler.Instance.IsSignedIn()){
			mgui_signIn.texture = mtex_signOut;
		}else{
			mgui_signIn.texture = mtex_signIn;
		}
		Invoke("signInCheck",1);
	}

	public 	void 	RemoveAdsBtn(){
		for (int i=0;i<adsBtn.Length;i++){
			adsBtn[i].HideIt();
		}
	}
	public 	void 	RemoveUnlockDog(){
		btnDog.HideIt();
		dogText.HideIt();
	}
	public 	void 	RemoveUnlockAll(){
		btnBoth.HideIt();
		allText.HideIt();
	}

	/// <summary>
	/// The dog purchase is hidden once the dog level pref reaches 12. The levels flag is set once
	/// both city and village prefs reach 10, and unlock-all is hidden only when both flags are set.
	/// The static flags are only ever set here, never cleared. A missing key reads as 0 or an empty
	/// string, so nothing is hidden.
	/// </summary>
	public	void	CheckLockState(){
		if(PlayerPrefs.GetInt(GameDataSave.pref_sCurrentDogLevel) >= 12){
			RemoveUnlockDog();
			StaticVariables.sv_unlockedDogs = true;
		}
		if(PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked) >= 10 && PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked) >= 10){
			StaticVariables.sv_unlockedLevels = true;
		}
		if(StaticVariables.sv_unlockedDogs && StaticVariables.sv_unlockedLevels){
			RemoveUnlockAll();
		}
		if(PlayerPrefs.GetString("NoAds") == "true"){
			RemoveAdsBtn();
		}
	}
}
