/*
 * Runs a menu scene that steps from theme choice to level choice to dog choice, with a slowly
 * turning camera, and then loads a gameplay scene. State lives in uMenuState, in PlayerPrefs keys
 * (coins, per-dog video counts, unlocked level counts, chosen dog) and in StaticVariables fields
 * shared with other scenes. Camera flights and dog walks are iTween tweens. Their OnComplete
 * callbacks call LevelSelectionMenu, DogToDisplay, DogStop and IniPosiDog by name, so those names
 * must stay. Update rechecks unlocks, treats Escape as a step back and raycasts mouse releases
 * onto dogs tagged Dog1 to Dog5 to pick the next scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class LevelSelection : MonoBehaviour
{
    /// <summary>
    /// Shared reference to the active instance. OnEnable sets it only when it is empty, and
    /// OnDisable clears it, so other scripts can reach this menu while it is enabled.
    /// </summary>
    public static LevelSelection ms_selectScript = null;

    /// <summary>
    /// Panels for the three menu stages. Each stage change moves the outgoing panel out with
    /// MoveOutGUI in the same call that moves the next one in with MoveInGUI.
    /// </summary>
    public UIparent ms_ThemeUI, ms_LevelSelectionUI, ms_DogSelectionUI;
    /// <summary>
    /// Per-dog info panels for dogs 1 to 5. DogToDisplay moves exactly one of them in and the other
    /// four out, and GoBackToLevelSelection moves all five out.
    /// </summary>
    public UIparent ms_dog1UI, ms_dog2UI, ms_dog3UI, ms_dog4UI, ms_dog5UI;

    /// <summary>
    /// mb_isCamRotate makes Update spin the camera. mb_firstDogEntry decides whether DogToDisplay
    /// slides the whole dog-selection panel in.
    /// </summary>
    bool mb_isCamRotate, mb_levelSelection, mb_directionChosen, mb_firstDogEntry;
    float mf_rotateCam, mf_direction;
    Vector2 mv_startPosi;

    /// <summary>
    /// mg_levelScroll and mg_cameraScroll are switched between menus. mg_unlockLevel is hidden
    /// while the level unlock pop-up is open and shown again by RemoveLvlPop.
    /// </summary>
    public GameObject mg_cameraScroll, mg_levelScroll,mg_unlockLevel;
    /// <summary>
    /// Number of the dog currently shown, from 1 to 5. DogSelectionCam loads it from
    /// "CurrentDogNumber". DogModelNext, DogModelPrev, DogStop, IniPosiDog and DogToDisplay all
    /// branch on it, and a value outside 1 to 5 matches no branch, so nothing moves or shows.
    /// </summary>
    public int mi_dogNumber;
    


    /// <summary>
    /// The scroll hint is faded by alpha through iTween. The next and previous arrows are enabled
    /// or disabled at the ends of the dog range in DogToDisplay.
    /// </summary>
    public GUITexture mgui_scrollHint, mgui_dogNext, mgui_dogPrev;
    /// <summary>
    /// Clips are played by name through CrossFade: Walk when a dog starts moving and Idle from
    /// DogStop when the incoming dog arrives.
    /// </summary>
    public AnimationClip anim_Idle, anim_Walk;
    public GameObject mgo_dog1, mgo_dog2, mgo_dog3, mgo_dog4, mgo_dog5;
    /// <summary>
    /// Whether dogs 2 to 5 can be picked by a click in Update. OnEnable resets them to false and
    /// only DogUnlockedCheck sets them true. Dog 1 has no flag and is always selectable.
    /// </summary>
    bool mb_dog2, mb_dog3, mb_dog4, mb_dog5;
    /// <summary>
    /// True from the start of a dog walk in DogModelNext or DogModelPrev until DogStop or
    /// IniPosiDog runs as a tween completion callback.
    /// </summary>
    public bool mb_btnPressed;
    /// <summary>
    /// Boards shown over locked dogs 2 to 5. DogUnlockedCheck hides each one as its dog unlocks,
    /// and RemoveUnlockDog hides all four at once.
    /// </summary>
    public GameObject mg_dog2Board, mg_dog3Board, mg_dog4Board, mg_dog5Board;
    /// <summary>
    /// Lock icons for levels 2 to 10; level 1 has no lock. levelLockDisplay shows all of them and
    /// then hides those up to the theme's stored unlocked count.
    /// </summary>
    public GUITexture mgui_lock2, mgui_lock3, mgui_lock4, mgui_lock5, mgui_lock6, mgui_lock7, mgui_lock8, mgui_lock9, mgui_lock10;

    /// <summary>
    /// Plays while dog selection is on screen. DogToDisplay starts it and GoBackToLevelSelection
    /// stops it.
    /// </summary>
    public AudioSource maudio_dogSelection;

    /// <summary>
    /// Current menu stage. It decides what Escape does and whether Update calls CheckLockState, and
    /// levelsDisplay checks it again after its delay.
    /// </summary>
    public EnumClass.MenuState uMenuState;
    /// <summary>
    /// Computed once in CheckForUnlocks. Together with the every-third-entry counters in
    /// StaticVariables it decides whether the unlock pop-ups may open.
    /// </summary>
    bool mb_showDogPop;
    bool mb_showLvlPop;

    /// <summary>
    /// Pop-up roots. levelsDisplay opens the level pop-up and RemoveLvlPop closes it. ShowDogBuy
    /// opens the dog pop-up and RemoveDogPop closes it.
    /// </summary>
    public GameObject mg_lvlUnlockPop, mg_dogUnlockPop;

    /// <summary>
    /// CheckLockState calls HideIt on these (through RemoveUnlockDog and RemoveUnlockLevel) once
    /// every dog, or every level in both themes, is unlocked.
    /// </summary>
    public HideBuyBtn btnDog;
    public HideBuyBtn btnLevel;

    /// <summary>
    /// WacthVideoBtn and BuyDogsByCoins are shown only while the current dog's video count is
    /// nonzero. ShowUnlockAllDogBtn is hidden once dog 5's count is zero.
    /// </summary>
    public GameObject WacthVideoBtn;
    public GameObject BuyDogsByCoins;
    public GameObject ShowUnlockAllDogBtn;

     /// <summary>
     /// Labels filled from PlayerPrefs. NoOfWatchVideo and CoinsToBuyDogs are set in
     /// UnlockDogToWatchVideo, and CurrnetCoins is set in Start and UpdateCoins.
     /// </summary>
     [Space(10f)]
    [SerializeField]
    Text NoOfWatchVideo;
    [SerializeField]
    Text CoinsToBuyDogs;
    [SerializeField]
    Text CurrnetCoins;
 
    /// <summary>
    /// OnEnable runs before Start, so on first enable this reset is followed by Start's
    /// DogUnlockedCheck. After a disable and re-enable, Start does not run again, and the flags
    /// stay false until something calls DogUnlockedCheck, such as UnlockDogToWatchVideo.
    /// </summary>
    void OnEnable()
    {
        // The first enabled instance wins. Another instance enabling while one is registered
        // leaves the reference unchanged.
        if (ms_selectScript == null)
            ms_selectScript = this;

        mb_dog2 = false;
        mb_dog3 = false;
        mb_dog4 = false;
        mb_dog5 = false;
    }

    void OnDisable()
    {
        // Clears the shared reference whenever this component is disabled, so any reader must
        // check it for null.
        if (ms_selectScript != null)
            ms_selectScript = null;
    }


    /// <summary>
    /// Order matters here. The dog-level key is seeded before the unlock checks read it, the pop-up
    /// flags are taken before CheckLockState can change the static flags, and the level scroll is
    /// hidden after RemoveLvlPop has turned it on.
    /// </summary>
    void Start()
    {

        // Seeds the dog-level key with 1 on first run. DogUnlockedCheck and CheckLockState then
        // read a stored value instead of the missing-key default of 0.
        if (!PlayerPrefs.HasKey(GameDataSave.pref_sCurrentDogLevel))
        {
            PlayerPrefs.SetInt(GameDataSave.pref_sCurrentDogLevel, 1);
        }
      
        // PlayerPrefs.GetInt returns 0 for a missing key, so a player with no saved coins sees 0.
        CurrnetCoins.text = PlayerPrefs.GetInt("TotalCoinsAvaliable").ToString();
        // mi_dogNumber still holds its serialized value here. It is read from "CurrentDogNumber"
        // only later, in DogSelectionCam, so these labels describe that serialized dog until
        // UnlockDogToWatchVideo runs again.
        UnlockDogToWatchVideo();
        // Runs before CheckLockState at the end of Start, so the pop-up flags reflect the static
        // unlock flags as they stood when the scene opened.
        CheckForUnlocks();
        DogUnlockedCheck();
        // Both pop-ups start closed. RemoveLvlPop also turns the level scroll on and allows
        // swiping again, which is why the level scroll is switched off again just below.
        RemoveDogPop();
        RemoveLvlPop();

        mb_btnPressed = false;

        // The level list and the camera scroll stay hidden until LevelSelectionMenu and
        // levelsDisplay turn them on.
        mg_levelScroll.SetActive(false);
        mg_cameraScroll.gameObject.SetActive(false);
        mb_levelSelection = false;
        // Seeds mf_rotateCam from the quaternion's y component. Update then adds 10 to it on each
        // frame that the camera turns.
        mf_rotateCam = transform.rotation.y;
        // The camera keeps turning in Update until DogSelectionCam stops it. LevelSelectionMenu
        // turns it on again.
        mb_isCamRotate = true;

        // Challenges mode opens at theme choice. Any other mode skips theme and level choice and,
        // after one second, flies the camera straight to dog selection.
        if (StaticVariables.sv_selectedGameMode == "Challenges")
        {
            ThemeSelectionMenu();
        }
        else
        {
            // Lets DogToDisplay slide the dog-selection panel in when the camera arrives.
            mb_firstDogEntry = true;
            // Invoke calls the method by name after one second, so DogSelectionCam must keep its
            // name.
            Invoke("DogSelectionCam", 1);
        }

        // Runs once here because Update calls it only in level or dog selection, and Challenges
        // mode starts in theme selection.
        CheckLockState();

    }


    /// <summary>
    /// Refreshes the coin label for callers that change "TotalCoinsAvaliable". Otherwise the label
    /// is set only in Start.
    /// </summary>
    public void UpdateCoins()
    {
        CurrnetCoins.text = PlayerPrefs.GetInt("TotalCoinsAvaliable").ToString();
    }

    /// <summary>
    /// Fills the price labels and buy buttons for dog mi_dogNumber from per-dog keys. Example: with
    /// mi_dogNumber 3, "VideoCountDog3" 2 and "CoinsToBuyDog3" 500, the labels read "Watch 2
    /// Video\n to Unlock" and "500" and both buttons show.
    /// </summary>
    public void UnlockDogToWatchVideo()
    {
        int videoCount=PlayerPrefs.GetInt("VideoCountDog"+mi_dogNumber);
        // Key names are built by appending the dog number; dog 4 reads "VideoCountDog4". A missing
        // key reads as 0.
        NoOfWatchVideo.text = "Watch " + videoCount + " Video\n to Unlock";

        int coinsToBuy = PlayerPrefs.GetInt("CoinsToBuyDog" + mi_dogNumber);

        Debug.Log("Coins "+ coinsToBuy);

        CoinsToBuyDogs.text=""+coinsToBuy;

        // A zero count (including a missing key) means nothing is left to pay for. Both buttons
        // are hidden and the coin label is blanked, which overwrites the "0" set just above.
        if(videoCount==0)
        {
            WacthVideoBtn.SetActive(false);
            BuyDogsByCoins.SetActive(false);

            CoinsToBuyDogs.text = "";
        }
        else
        {
            WacthVideoBtn.SetActive(true);
            BuyDogsByCoins.SetActive(true);
        }
        
        // Rescans every dog so that a count that just reached zero unlocks that dog for clicks and
        // hides its board in the same call.
        DogUnlockedCheck();
    }


    // Update is called once per frame
    void Update()
    {
        Debug.Log("Current Dog "+mi_dogNumber);
        // Rechecked every frame in level and dog selection, so unlock progress stored in
        // PlayerPrefs while these menus are open takes effect without reloading the scene. Theme
        // selection is excluded.
        if (uMenuState == EnumClass.MenuState.levelSelection || uMenuState == EnumClass.MenuState.dogSelection)
        { 
            CheckLockState();
        }
      
        // Turns the camera about its local up axis at 10 degrees per second. The angle scales with
        // Time.deltaTime, so the speed does not depend on frame rate; at 60 fps each frame adds
        // about 0.17 degrees.
        if (mb_isCamRotate)
        {
            mf_rotateCam += 10;
            transform.Rotate(Vector3.up, Time.deltaTime * 10);
        }

        // Escape steps back one stage. Theme selection goes to the main menu through the loading
        // scene, dog selection flies the camera back to the level menu, and level selection
        // returns to theme choice.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (uMenuState == EnumClass.MenuState.themeSelection)
            {
                // sv_LoadScene names the scene the loading scene goes to next. Every scene change
                // here sets it first and then loads "LoadScene".
                StaticVariables.sv_LoadScene = "MainMenu";
                Application.LoadLevel("LoadScene");
            }
            else if (uMenuState == EnumClass.MenuState.dogSelection)
            {
                GoBackToLevelSelection();
            }
            else if (uMenuState == EnumClass.MenuState.levelSelection)
            {
                ThemeSelectionMenu();
            }
        }


        // Only a release of the primary button counts, and only if the ray from the main camera
        // through the cursor hits a collider within 200 units. The ray is built every frame but
        // cast only on release, because && short-circuits.
        RaycastHit hit; 
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition); if (Input.GetMouseButtonUp(0) && Physics.Raycast(ray, out hit, 200f))
        { 
            // Dog1 needs no unlock flag. Each tag block first stores the dog number in PlayerPrefs
            // and the name in sv_selectedDog, so these are written even when no scene matches
            // below.
            if (hit.transform.tag == "Dog1")
            {
                PlayerPrefs.SetInt("CurrentDogNumber", 1);
                Debug.Log("DOG1");
                StaticVariables.sv_selectedDog = "Dog1";
                // In Challenges the scene name is theme plus level. For example, theme "City" with
                // sv_selectedlvl "Level4" loads "City_Level4". A level string outside Level1 to
                // Level10 matches no case and nothing loads.
                if (StaticVariables.sv_selectedGameMode == "Challenges")
                {
                    if (StaticVariables.sv_selectedTheme == "City")
                    {
                        switch (StaticVariables.sv_selectedlvl)
                        {
                            case "Level1":
                                StaticVariables.sv_LoadScene = "City_Level1";
                                Application.LoadLevel("LoadScene");
                                break; 
                            case "Level2":
                                StaticVariables.sv_LoadScene = "City_Level2";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level3":
                                StaticVariables.sv_LoadScene = "City_Level3";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level4":
                                StaticVariables.sv_LoadScene = "City_Level4";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level5":
                                StaticVariables.sv_LoadScene = "City_Level5";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level6":
                                StaticVariables.sv_LoadScene = "City_Level6";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level7":
                                StaticVariables.sv_LoadScene = "City_Level7";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level8":
                                StaticVariables.sv_LoadScene = "City_Level8";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level9":
                                StaticVariables.sv_LoadScene = "City_Level9";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level10":
                                StaticVariables.sv_LoadScene = "City_Level10";
                                Application.LoadLevel("LoadScene");
                                break;
                        }
                    }
                    else
                    {
                        // Any theme value other than "City" lands here, not only "Village", and
                        // maps to the Village_LevelN scenes.
                        switch (StaticVariables.sv_selectedlvl)
                        {
                            case "Level1":
                                StaticVariables.sv_LoadScene = "Village_Level1";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level2":
                                StaticVariables.sv_LoadScene = "Village_Level2";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level3":
                                StaticVariables.sv_LoadScene = "Village_Level3";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level4":
                                StaticVariables.sv_LoadScene = "Village_Level4";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level5":
                                StaticVariables.sv_LoadScene = "Village_Level5";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level6":
                                StaticVariables.sv_LoadScene = "Village_Level6";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level7":
                                StaticVariables.sv_LoadScene = "Village_Level7";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level8":
                                StaticVariables.sv_LoadScene = "Village_Level8";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level9":
                                StaticVariables.sv_LoadScene = "Village_Level9";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level10":
                                StaticVariables.sv_LoadScene = "Village_Level10";
                                Application.LoadLevel("LoadScene");
                                break;
                        }
                    }
                }
                else if (StaticVariables.sv_selectedGameMode == "FreeRoam")
                {
                    StaticVariables.sv_LoadScene = "FreeRoam";
                    Application.LoadLevel("LoadScene");
                }
            }
            // Dogs 2 to 5 respond only after DogUnlockedCheck has set their flag, so a click on a
            // locked dog does nothing. These are separate ifs, but a hit object has one tag, so at
            // most one block runs.
            if (hit.transform.tag == "Dog2" && mb_dog2 == true)
            {
                PlayerPrefs.SetInt("CurrentDogNumber", 2);
                Debug.Log("DOG2");
                StaticVariables.sv_selectedDog = "Dog2";
                // The scene mapping is identical in all five dog blocks. Only the stored dog
                // number, the name and the unlock flag differ, so a change to scene naming must be
                // made in every block.
                if (StaticVariables.sv_selectedGameMode == "Challenges")
                {
                    if (StaticVariables.sv_selectedTheme == "City")
                    {
                        switch (StaticVariables.sv_selectedlvl)
                        {
                            case "Level1":
                                StaticVariables.sv_LoadScene = "City_Level1";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level2":
                                StaticVariables.sv_LoadScene = "City_Level2";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level3":
                                StaticVariables.sv_LoadScene = "City_Level3";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level4":
                                StaticVariables.sv_LoadScene = "City_Level4";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level5":
                                StaticVariables.sv_LoadScene = "City_Level5";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level6":
                                StaticVariables.sv_LoadScene = "City_Level6";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level7":
                                StaticVariables.sv_LoadScene = "City_Level7";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level8":
                                StaticVariables.sv_LoadScene = "City_Level8";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level9":
                                StaticVariables.sv_LoadScene = "City_Level9";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level10":
                                StaticVariables.sv_LoadScene = "City_Level10";
                                Application.LoadLevel("LoadScene");
                                break;
                        }
                    }
                    else
                    {
                        switch (StaticVariables.sv_selectedlvl)
                        {
                            case "Level1":
                                StaticVariables.sv_LoadScene = "Village_Level1";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level2":
                                StaticVariables.sv_LoadScene = "Village_Level2";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level3":
                                StaticVariables.sv_LoadScene = "Village_Level3";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level4":
                                StaticVariables.sv_LoadScene = "Village_Level4";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level5":
                                StaticVariables.sv_LoadScene = "Village_Level5";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level6":
                                StaticVariables.sv_LoadScene = "Village_Level6";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level7":
                                StaticVariables.sv_LoadScene = "Village_Level7";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level8":
                                StaticVariables.sv_LoadScene = "Village_Level8";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level9":
                                StaticVariables.sv_LoadScene = "Village_Level9";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level10":
                                StaticVariables.sv_LoadScene = "Village_Level10";
                                Application.LoadLevel("LoadScene");
                                break;
                        }
                    }
                }
                else if (StaticVariables.sv_selectedGameMode == "FreeRoam")
                {
                    StaticVariables.sv_LoadScene = "FreeRoam";
                    Application.LoadLevel("LoadScene");
                }
            }
            // Same as the Dog2 block, for dog 3 gated by mb_dog3.
            if (hit.transform.tag == "Dog3" && mb_dog3 == true)
            {
                PlayerPrefs.SetInt("CurrentDogNumber", 3);
                Debug.Log("DOG3");
                StaticVariables.sv_selectedDog = "Dog3";
                if (StaticVariables.sv_selectedGameMode == "Challenges")
                {
                    if (StaticVariables.sv_selectedTheme == "City")
                    {
                        switch (StaticVariables.sv_selectedlvl)
                        {
                            case "Level1":
                                StaticVariables.sv_LoadScene = "City_Level1";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level2":
                                StaticVariables.sv_LoadScene = "City_Level2";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level3":
                                StaticVariables.sv_LoadScene = "City_Level3";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level4":
                                StaticVariables.sv_LoadScene = "City_Level4";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level5":
                                StaticVariables.sv_LoadScene = "City_Level5";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level6":
                                StaticVariables.sv_LoadScene = "City_Level6";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level7":
                                StaticVariables.sv_LoadScene = "City_Level7";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level8":
                                StaticVariables.sv_LoadScene = "City_Level8";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level9":
                                StaticVariables.sv_LoadScene = "City_Level9";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level10":
                                StaticVariables.sv_LoadScene = "City_Level10";
                                Application.LoadLevel("LoadScene");
                                break;
                        }
                    }
                    else
                    {
                        switch (StaticVariables.sv_selectedlvl)
                        {
                            case "Level1":
                                StaticVariables.sv_LoadScene = "Village_Level1";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level2":
                                StaticVariables.sv_LoadScene = "Village_Level2";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level3":
                                StaticVariables.sv_LoadScene = "Village_Level3";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level4":
                                StaticVariables.sv_LoadScene = "Village_Level4";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level5":
                                StaticVariables.sv_LoadScene = "Village_Level5";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level6":
                                StaticVariables.sv_LoadScene = "Village_Level6";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level7":
                                StaticVariables.sv_LoadScene = "Village_Level7";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level8":
                                StaticVariables.sv_LoadScene = "Village_Level8";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level9":
                                StaticVariables.sv_LoadScene = "Village_Level9";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level10":
                                StaticVariables.sv_LoadScene = "Village_Level10";
                                Application.LoadLevel("LoadScene");
                                break;
                        }
                    }
                }
                else if (StaticVariables.sv_selectedGameMode == "FreeRoam")
                {
                    StaticVariables.sv_LoadScene = "FreeRoam";
                    Application.LoadLevel("LoadScene");
                }
            }
            // Same as the Dog2 block, for dog 4 gated by mb_dog4.
            if (hit.transform.tag == "Dog4" && mb_dog4 == true)
            {
                PlayerPrefs.SetInt("CurrentDogNumber", 4);
                Debug.Log("DOG4");
                StaticVariables.sv_selectedDog = "Dog4";
                if (StaticVariables.sv_selectedGameMode == "Challenges")
                {
                    if (StaticVariables.sv_selectedTheme == "City")
                    {
                        switch (StaticVariables.sv_selectedlvl)
                        {
                            case "Level1":
                                StaticVariables.sv_LoadScene = "City_Level1";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level2":
                                StaticVariables.sv_LoadScene = "City_Level2";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level3":
                                StaticVariables.sv_LoadScene = "City_Level3";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level4":
                                StaticVariables.sv_LoadScene = "City_Level4";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level5":
                                StaticVariables.sv_LoadScene = "City_Level5";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level6":
                                StaticVariables.sv_LoadScene = "City_Level6";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level7":
                                StaticVariables.sv_LoadScene = "City_Level7";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level8":
                                StaticVariables.sv_LoadScene = "City_Level8";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level9":
                                StaticVariables.sv_LoadScene = "City_Level9";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level10":
                                StaticVariables.sv_LoadScene = "City_Level10";
                                Application.LoadLevel("LoadScene");
                                break;
                        }
                    }
                    else
                    {
                        switch (StaticVariables.sv_selectedlvl)
                        {
                            case "Level1":
                                StaticVariables.sv_LoadScene = "Village_Level1";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level2":
                                StaticVariables.sv_LoadScene = "Village_Level2";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level3":
                                StaticVariables.sv_LoadScene = "Village_Level3";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level4":
                                StaticVariables.sv_LoadScene = "Village_Level4";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level5":
                                StaticVariables.sv_LoadScene = "Village_Level5";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level6":
                                StaticVariables.sv_LoadScene = "Village_Level6";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level7":
                                StaticVariables.sv_LoadScene = "Village_Level7";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level8":
                                StaticVariables.sv_LoadScene = "Village_Level8";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level9":
                                StaticVariables.sv_LoadScene = "Village_Level9";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level10":
                                StaticVariables.sv_LoadScene = "Village_Level10";
                                Application.LoadLevel("LoadScene");
                                break;
                        }
                    }
                }
                else if (StaticVariables.sv_selectedGameMode == "FreeRoam")
                {
                    StaticVariables.sv_LoadScene = "FreeRoam";
                    Application.LoadLevel("LoadScene");
                }
            }
            // Same as the Dog2 block, for dog 5 gated by mb_dog5.
            if (hit.transform.tag == "Dog5" && mb_dog5 == true)
            {
                PlayerPrefs.SetInt("CurrentDogNumber", 5);
                Debug.Log("DOG5");
                StaticVariables.sv_selectedDog = "Dog5";
                if (StaticVariables.sv_selectedGameMode == "Challenges")
                {
                    if (StaticVariables.sv_selectedTheme == "City")
                    {
                        switch (StaticVariables.sv_selectedlvl)
                        {
                            case "Level1":
                                StaticVariables.sv_LoadScene = "City_Level1";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level2":
                                StaticVariables.sv_LoadScene = "City_Level2";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level3":
                                StaticVariables.sv_LoadScene = "City_Level3";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level4":
                                StaticVariables.sv_LoadScene = "City_Level4";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level5":
                                StaticVariables.sv_LoadScene = "City_Level5";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level6":
                                StaticVariables.sv_LoadScene = "City_Level6";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level7":
                                StaticVariables.sv_LoadScene = "City_Level7";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level8":
                                StaticVariables.sv_LoadScene = "City_Level8";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level9":
                                StaticVariables.sv_LoadScene = "City_Level9";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level10":
                                StaticVariables.sv_LoadScene = "City_Level10";
                                Application.LoadLevel("LoadScene");
                                break;
                        }
                    }
                    else
                    {
                        switch (StaticVariables.sv_selectedlvl)
                        {
                            case "Level1":
                                StaticVariables.sv_LoadScene = "Village_Level1";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level2":
                                StaticVariables.sv_LoadScene = "Village_Level2";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level3":
                                StaticVariables.sv_LoadScene = "Village_Level3";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level4":
                                StaticVariables.sv_LoadScene = "Village_Level4";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level5":
                                StaticVariables.sv_LoadScene = "Village_Level5";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level6":
                                StaticVariables.sv_LoadScene = "Village_Level6";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level7":
                                StaticVariables.sv_LoadScene = "Village_Level7";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level8":
                                StaticVariables.sv_LoadScene = "Village_Level8";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level9":
                                StaticVariables.sv_LoadScene = "Village_Level9";
                                Application.LoadLevel("LoadScene");
                                break;
                            case "Level10":
                                StaticVariables.sv_LoadScene = "Village_Level10";
                                Application.LoadLevel("LoadScene");
                                break;
                        }
                    }
                }
                else if (StaticVariables.sv_selectedGameMode == "FreeRoam")
                {
                    StaticVariables.sv_LoadScene = "FreeRoam";
                    Application.LoadLevel("LoadScene");
                }
            }
        }
    }

    /// <summary>
    /// Returns to theme choice. The hint is cleared instantly (a time of 0), the camera scroll is
    /// disabled and the level panel swapped out for the theme panel. mb_isCamRotate is left as it
    /// is.
    /// </summary>
    public void ThemeSelectionMenu()
    {
        iTween.FadeTo(mgui_scrollHint.gameObject, iTween.Hash("alpha", 0f, "time", 0, "delay", 0));
        mg_cameraScroll.gameObject.SetActive(false);
        ms_ThemeUI.MoveInGUI();
        ms_LevelSelectionUI.MoveOutGUI();
        uMenuState = EnumClass.MenuState.themeSelection;

    }

    /// <summary>
    /// Enters level choice and is also the OnComplete target of the return flight in
    /// GoBackToLevelSelection. Every dog is snapped to the same start point IniPosiDog uses and set
    /// walking, ready for DogModelNext to walk the chosen one in later.
    /// </summary>
    public void LevelSelectionMenu()
    {
        mgo_dog1.transform.position = new Vector3(176.3635f, 0.2160027f, 79.81f);
        mgo_dog2.transform.position = new Vector3(176.3635f, 0.2160027f, 79.81f);
        mgo_dog3.transform.position = new Vector3(176.3635f, 0.2160027f, 79.81f);
        mgo_dog4.transform.position = new Vector3(176.3635f, 0.2160027f, 79.81f);
        mgo_dog5.transform.position = new Vector3(176.3635f, 0.2160027f, 79.81f);
        mgo_dog1.GetComponent<Animation>().CrossFade(anim_Walk.name);
        mgo_dog2.GetComponent<Animation>().CrossFade(anim_Walk.name);
        mgo_dog3.GetComponent<Animation>().CrossFade(anim_Walk.name);
        mgo_dog4.GetComponent<Animation>().CrossFade(anim_Walk.name);
        mgo_dog5.GetComponent<Animation>().CrossFade(anim_Walk.name);
        // The level list appears at once, while the camera scroll waits for levelsDisplay after
        // the delay.
        mg_levelScroll.SetActive(true);
        // Lets the next DogToDisplay slide the dog-selection panel in again after the back-flight
        // slid it out.
        mb_firstDogEntry = true;

        mb_isCamRotate = true;
        ms_ThemeUI.MoveOutGUI();
        ms_LevelSelectionUI.MoveInGUI();
        // The coroutine reads the pop-up counter only after its one-second wait, so it sees the
        // increment below. Example: sv_popCountLvl goes from 5 to 6, and 6 % 3 == 0, so the pop-up
        // opens if mb_showLvlPop is set and levels are not all unlocked.
        StartCoroutine(levelsDisplay(1.0f));
        uMenuState = EnumClass.MenuState.levelSelection;
        StaticVariables.sv_popCountLvl++;

    }

    /// <summary>
    /// Reverses DogSelectionCam. It stops the music, slides every dog panel and the selection panel
    /// out and flies the camera back along the CamToPark path in reverse over 2 seconds.
    /// </summary>
    public void GoBackToLevelSelection()
    {
        maudio_dogSelection.Stop();

        ms_dog1UI.MoveOutGUI();
        ms_dog2UI.MoveOutGUI();
        ms_dog3UI.MoveOutGUI();
        ms_dog4UI.MoveOutGUI();
        ms_dog5UI.MoveOutGUI();

        ms_DogSelectionUI.MoveOutGUI();
        // When this move completes, iTween calls LevelSelectionMenu on this object, which restores
        // the level menu. The tween name matches the forward flight.
        iTween.MoveTo(gameObject, iTween.Hash("name", "CamToPark", "path", iTweenPath.GetPathReversed("CamToPark"), "time", 2, "delay", 0, "easetype", iTween.EaseType.linear, "OnComplete", "LevelSelectionMenu", "OnCompleteTarget", gameObject));
        // Turns the camera to y 90 in parallel, over 2.1 seconds, slightly longer than the
        // 2-second path.
        iTween.RotateTo(gameObject, iTween.Hash("x", 0, "y", 90, "z", 0, "time", 2.1, "delay", 0, "easetype", iTween.EaseType.easeOutSine));
    }

    /// <summary>
    /// Starts dog choice. Start invokes it in non-Challenges modes and LevelLockCheck calls it for
    /// an unlocked level. mi_dogNumber is loaded first because DogModelNext and DogToDisplay branch
    /// on it.
    /// </summary>
    public void DogSelectionCam()
    {
        iTween.FadeTo(mgui_scrollHint.gameObject, iTween.Hash("alpha", 0f, "time", 0, "delay", 0));
        // When "CurrentDogNumber" was never saved this reads the first dog.
        mi_dogNumber = PlayerPrefs.GetInt("CurrentDogNumber", 1); 

        Debug.Log("mi_dogNumber "+ mi_dogNumber);
        Debug.Log("Current Dog "+PlayerPrefs.GetInt("CurrentDogNumber"));

        // Walks the saved dog to the display point while the camera is still travelling.
        DogModelNext();

        // Stops the Update spin so the path and rotation tweens alone drive the transform.
        mb_isCamRotate = false;
        ms_ThemeUI.MoveOutGUI();
        ms_LevelSelectionUI.MoveOutGUI();

        mg_cameraScroll.gameObject.SetActive(false);
        iTween.MoveTo(gameObject, iTween.Hash("name", "CamToPark", "path", iTweenPath.GetPath("CamToPark"), "time", 2, "delay", 0, "easetype", iTween.EaseType.easeOutSine));
        // DogToDisplay is the OnComplete of the rotation, not of the move. It therefore runs once
        // the 2.1-second turn ends, just after the 2-second path.
        iTween.RotateTo(gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 2.1, "delay", 0, "easetype", iTween.EaseType.easeOutSine, "OnComplete", "DogToDisplay", "OnCompleteTarget", gameObject));
        uMenuState = EnumClass.MenuState.dogSelection;
        // The pop-up opens on every third entry. Example: sv_popCountDog goes from 8 to 9, and 9 %
        // 3 == 0, so ShowDogBuy runs after 2.5 seconds, after the camera turn ends. This happens
        // only when mb_showDogPop is set and dogs are not all unlocked.
        StaticVariables.sv_popCountDog++;

        if(mb_showDogPop && StaticVariables.sv_popCountDog % 3 == 0 &&!StaticVariables.sv_unlockedDogs)
        {
            Invoke("ShowDogBuy", 2.5f);
        }
    }

    /// <summary>
    /// Runs when the camera arrives. It starts the music, hides the level list and slides in the
    /// info panel for mi_dogNumber while sliding the other four out.
    /// </summary>
    public void DogToDisplay()
    {
        maudio_dogSelection.Play();
        mg_levelScroll.SetActive(false);
        

        // Only when mb_firstDogEntry is set, which Start (outside Challenges) and
        // LevelSelectionMenu do.
        if (mb_firstDogEntry)
        {
            mb_firstDogEntry = true;
            ms_DogSelectionUI.MoveInGUI();
        }

        // Dog 1 disables the previous arrow and issues one more walk on dog 1 to the same display
        // x, ending in DogStop. Dog 2 re-enables previous, dog 4 re-enables next and dog 5
        // disables next. Dog 3 leaves both arrows as they were.
        if (mi_dogNumber == 1)
        {
            mgui_dogPrev.enabled = false;

            DogModelNext();
            ms_dog1UI.MoveInGUI();
            ms_dog2UI.MoveOutGUI();
            ms_dog3UI.MoveOutGUI();
            ms_dog4UI.MoveOutGUI();
            ms_dog5UI.MoveOutGUI();
        }
        else if (mi_dogNumber == 2)
        {
            mgui_dogPrev.enabled = true;

            ms_dog1UI.MoveOutGUI();
            ms_dog2UI.MoveInGUI();
            ms_dog3UI.MoveOutGUI();
            ms_dog4UI.MoveOutGUI();
            ms_dog5UI.MoveOutGUI();
        }
        else if (mi_dogNumber == 3)
        {
            ms_dog1UI.MoveOutGUI();
            ms_dog2UI.MoveOutGUI();
            ms_dog3UI.MoveInGUI();
            ms_dog4UI.MoveOutGUI();
            ms_dog5UI.MoveOutGUI();
        }
        else if (mi_dogNumber == 4)
        {
            mgui_dogNext.enabled = true;
            ms_dog1UI.MoveOutGUI();
            ms_dog2UI.MoveOutGUI();
            ms_dog3UI.MoveOutGUI();
            ms_dog4UI.MoveInGUI();
            ms_dog5UI.MoveOutGUI();
        }
        else if (mi_dogNumber == 5)
        {
            mgui_dogNext.enabled = false;
            ms_dog1UI.MoveOutGUI();
            ms_dog2UI.MoveOutGUI();
            ms_dog3UI.MoveOutGUI();
            ms_dog4UI.MoveOutGUI();
            ms_dog5UI.MoveInGUI();
        }
    }

    /// <summary>
    /// Walks dog mi_dogNumber in, for a number that has already been advanced. The previous dog
    /// (n-1) walks out to x 116.3975 after 0.2 s and calls IniPosiDog, while dog n walks in to x
    /// 148.7285 after 0.25 s and calls DogStop. Example: going from 2 to 3, dog 2 leaves and dog 3
    /// arrives.
    /// </summary>
    public void DogModelNext()
    {
        mb_btnPressed = true;
        if (mi_dogNumber == 1)
        {
            // Dog 1 has no predecessor, so only it moves. Only x and y are given, so iTween leaves
            // z unchanged.
            iTween.MoveTo(mgo_dog1.gameObject, iTween.Hash("x", 148.7285f, "y", -0.1074042, "time", 1.2, "delay", 0, "easetype", iTween.EaseType.linear, "OnComplete", "DogStop", "OnCompleteTarget", gameObject));
        }
        else if (mi_dogNumber == 2)
        {
            mgo_dog1.GetComponent<Animation>().CrossFade(anim_Walk.name);
            iTween.MoveTo(mgo_dog1.gameObject, iTween.Hash("x", 116.3975f, "y", -0.1074042, "time", 1.2, "delay", 0.2, "easetype", iTween.EaseType.linear, "OnComplete", "IniPosiDog", "OnCompleteTarget", gameObject));
            iTween.MoveTo(mgo_dog2.gameObject, iTween.Hash("x", 148.7285f, "y", -0.1074042, "time", 1.2, "delay", 0.25, "easetype", iTween.EaseType.linear, "OnComplete", "DogStop", "OnCompleteTarget", gameObject));
        }
        else if (mi_dogNumber == 3)
        {
            mgo_dog2.GetComponent<Animation>().CrossFade(anim_Walk.name);
            iTween.MoveTo(mgo_dog2.gameObject, iTween.Hash("x", 116.3975f, "y", -0.1074042, "time", 1.2, "delay", 0.2, "easetype", iTween.EaseType.linear, "OnComplete", "IniPosiDog", "OnCompleteTarget", gameObject));
            iTween.MoveTo(mgo_dog3.gameObject, iTween.Hash("x", 148.7285f, "y", -0.1074042, "time", 1.2, "delay", 0.25, "easetype", iTween.EaseType.linear, "OnComplete", "DogStop", "OnCompleteTarget", gameObject));
        }
        else if (mi_dogNumber == 4)
        {
            mgo_dog3.GetComponent<Animation>().CrossFade(anim_Walk.name);
            iTween.MoveTo(mgo_dog3.gameObject, iTween.Hash("x", 116.3975f, "y", -0.1074042, "time", 1.2, "delay", 0.2, "easetype", iTween.EaseType.linear, "OnComplete", "IniPosiDog", "OnCompleteTarget", gameObject));
            iTween.MoveTo(mgo_dog4.gameObject, iTween.Hash("x", 148.7285f, "y", -0.1074042, "time", 1.2, "delay", 0.25, "easetype", iTween.EaseType.linear, "OnComplete", "DogStop", "OnCompleteTarget", gameObject));
        }
        else if (mi_dogNumber == 5)
        {
            mgo_dog4.GetComponent<Animation>().CrossFade(anim_Walk.name);
            iTween.MoveTo(mgo_dog4.gameObject, iTween.Hash("x", 116.3975f, "y", -0.1074042, "time", 1.2, "delay", 0.2, "easetype", iTween.EaseType.linear, "OnComplete", "IniPosiDog", "OnCompleteTarget", gameObject));
            iTween.MoveTo(mgo_dog5.gameObject, iTween.Hash("x", 148.7285f, "y", -0.1074042, "time", 1.2, "delay", 0.25, "easetype", iTween.EaseType.linear, "OnComplete", "DogStop", "OnCompleteTarget", gameObject));
        }
    }

    /// <summary>
    /// Mirror of DogModelNext, for a number that has already been lowered. Dog n+1 walks out to x
    /// 116.3975 after 0.2 s and calls IniPosiDog, while dog n walks in to x 148.7285 at once and
    /// calls DogStop. Example: going from 3 to 2 moves dog 3 out and dog 2 in. A value of 5 matches
    /// no branch.
    /// </summary>
    public void DogModelPrev()
    {
        mb_btnPressed = true;
        if (mi_dogNumber == 1)
        {
            mgo_dog2.GetComponent<Animation>().CrossFade(anim_Walk.name);
            iTween.MoveTo(mgo_dog2.gameObject, iTween.Hash("x", 116.3975f, "y", -0.1074042, "time", 1.2, "delay", 0.2, "easetype", iTween.EaseType.linear, "OnComplete", "IniPosiDog", "OnCompleteTarget", gameObject));
            iTween.MoveTo(mgo_dog1.gameObject, iTween.Hash("x", 148.7285f, "y", -0.1074042, "time", 1.2, "delay", 0, "easetype", iTween.EaseType.linear, "OnComplete", "DogStop", "OnCompleteTarget", gameObject));
        }
        else if (mi_dogNumber == 2)
        { 
            mgo_dog3.GetComponent<Animation>().CrossFade(anim_Walk.name);
            iTween.MoveTo(mgo_dog3.gameObject, iTween.Hash("x", 116.3975f, "y", -0.1074042, "time", 1.2, "delay", 0.2, "easetype", iTween.EaseType.linear, "OnComplete", "IniPosiDog", "OnCompleteTarget", gameObject));
            iTween.MoveTo(mgo_dog2.gameObject, iTween.Hash("x", 148.7285f, "y", -0.1074042, "time", 1.2, "delay", 0, "easetype", iTween.EaseType.linear, "OnComplete", "DogStop", "OnCompleteTarget", gameObject));
        }
        else if (mi_dogNumber == 3)
        {
            mgo_dog4.GetComponent<Animation>().CrossFade(anim_Walk.name);
            iTween.MoveTo(mgo_dog4.gameObject, iTween.Hash("x", 116.3975f, "y", -0.1074042, "time", 1.2, "delay", 0.2, "easetype", iTween.EaseType.linear, "OnComplete", "IniPosiDog", "OnCompleteTarget", gameObject));
            iTween.MoveTo(mgo_dog3.gameObject, iTween.Hash("x", 148.7285f, "y", -0.1074042, "time", 1.2, "delay", 0, "easetype", iTween.EaseType.linear, "OnComplete", "DogStop", "OnCompleteTarget", gameObject));
        }
        else if (mi_dogNumber == 4)
        {
            mgo_dog5.GetComponent<Animation>().CrossFade(anim_Walk.name);
            iTween.MoveTo(mgo_dog5.gameObject, iTween.Hash("x", 116.3975f, "y", -0.1074042, "time", 1.2, "delay", 0.2, "easetype", iTween.EaseType.linear, "OnComplete", "IniPosiDog", "OnCompleteTarget", gameObject));
            iTween.MoveTo(mgo_dog4.gameObject, iTween.Hash("x", 148.7285f, "y", -0.1074042, "time", 1.2, "delay", 0, "easetype", iTween.EaseType.linear, "OnComplete", "DogStop", "OnCompleteTarget", gameObject));
        }
    }

    /// <summary>
    /// Completion callback of the incoming walk. It reads mi_dogNumber when it fires, so the dog
    /// set to idle is whichever number is current at that moment, and it clears mb_btnPressed.
    /// </summary>
    public void DogStop()
    {
        mb_btnPressed = false;
        if (mi_dogNumber == 1)
        {
            mgo_dog1.GetComponent<Animation>().CrossFade(anim_Idle.name);
        }
        else if (mi_dogNumber == 2)
        {
            mgo_dog2.GetComponent<Animation>().CrossFade(anim_Idle.name);
        }
        else if (mi_dogNumber == 3)
        {
            mgo_dog3.GetComponent<Animation>().CrossFade(anim_Idle.name);
        }
        else if (mi_dogNumber == 4)
        {
            mgo_dog4.GetComponent<Animation>().CrossFade(anim_Idle.name);
        }
        else if (mi_dogNumber == 5)
        {
            mgo_dog5.GetComponent<Animation>().CrossFade(anim_Idle.name);
        }
    }

    /// <summary>
    /// Completion callback of the outgoing walk. It snaps both neighbours of the current dog back
    /// to the shared start point, which covers the dog that left in either direction. Example: with
    /// mi_dogNumber 3, dogs 2 and 4 reset; dogs 1 and 5 have only one neighbour.
    /// </summary>
    public void IniPosiDog()
    {
        if (mi_dogNumber == 1)
        {
            mgo_dog2.transform.position = new Vector3(176.3635f, 0.2160027f, 79.81f);
        }
        else if (mi_dogNumber == 2)
        {
            mgo_dog1.transform.position = new Vector3(176.3635f, 0.2160027f, 79.81f);
            mgo_dog3.transform.position = new Vector3(176.3635f, 0.2160027f, 79.81f);
        }
        else if (mi_dogNumber == 3)
        {
            mgo_dog2.transform.position = new Vector3(176.3635f, 0.2160027f, 79.81f);
            mgo_dog4.transform.position = new Vector3(176.3635f, 0.2160027f, 79.81f);
        }
        else if (mi_dogNumber == 4)
        {
            mgo_dog3.transform.position = new Vector3(176.3635f, 0.2160027f, 79.81f);
            mgo_dog5.transform.position = new Vector3(176.3635f, 0.2160027f, 79.81f);
        }
        else if (mi_dogNumber == 5)
        {
            mgo_dog4.transform.position = new Vector3(176.3635f, 0.2160027f, 79.81f);
        }

        // In DogModelNext and DogModelPrev this callback ends about 1.4 s after the call, shortly
        // before DogStop, so the flag is usually cleared here first.
        mb_btnPressed = false;
    }

    /// <summary>
    /// Coroutine started by LevelSelectionMenu. After _delay seconds it fades the hint in over 0.1
    /// s.
    /// </summary>
    IEnumerator levelsDisplay(float _delay)
    {

        yield return new WaitForSeconds(_delay);
        iTween.FadeTo(mgui_scrollHint.gameObject, iTween.Hash("alpha", 1f, "time", 0.1, "delay", 0));
        // The rest runs only if the menu is still on level selection, since Escape or a level pick
        // may have changed the state during the wait.
        if (uMenuState == EnumClass.MenuState.levelSelection)
        {
            mg_cameraScroll.gameObject.SetActive(true);
            // Every third entry, while levels are not all unlocked. Opening hides the level list
            // and the unlock entry and sets the static SwipeScript.mb_cantSwipe to block swiping.
            // RemoveLvlPop undoes exactly these four changes.
            if (mb_showLvlPop && StaticVariables.sv_popCountLvl % 3 == 0 && !StaticVariables.sv_unlockedLevels)
            {
                mg_unlockLevel.SetActive(false);
                mg_levelScroll.SetActive(false);
                SwipeScript.mb_cantSwipe = true;
                mg_lvlUnlockPop.SetActive(true);
            }
            // Runs whether or not the pop-up opened, so the hint is visible for roughly two
            // seconds.
            RemoveScrollHint();
        }
       
    }

    public void RemoveScrollHint()
    {
        // Fades the hint out over one second after a one-second delay.
        iTween.FadeTo(mgui_scrollHint.gameObject, iTween.Hash("alpha", 0f, "time", 1, "delay", 1));
    }

    /// <summary>
    /// Cascading scan: a zero video count for dog k unlocks every dog from 2 to k and hides their
    /// boards, and a missing key reads as 0. Example: counts 1, 0, 2, 3 for dogs 2 to 5 unlock dogs
    /// 2 and 3 while 4 and 5 stay locked. Flags are only ever set true here.
    /// </summary>
    public void DogUnlockedCheck()
    {
        if (PlayerPrefs.GetInt("VideoCountDog2")==0)
        {
            mb_dog2 = true;
            mg_dog2Board.SetActive(false);
        }
        if (PlayerPrefs.GetInt("VideoCountDog3")==0)
        {
            mb_dog2 = true;
            mg_dog2Board.SetActive(false);
            mb_dog3 = true;
            mg_dog3Board.SetActive(false);
        }
        if (PlayerPrefs.GetInt("VideoCountDog4")==0)
        {
            mb_dog2 = true;
            mg_dog2Board.SetActive(false);
            mb_dog3 = true;
            mg_dog3Board.SetActive(false);
            mb_dog4 = true;
            mg_dog4Board.SetActive(false);
        }
        // Only the dog 5 case hides the unlock-all button, since that count being zero unlocks
        // every dog.
        if (PlayerPrefs.GetInt("VideoCountDog5") == 0)
        {
            mb_dog2 = true;
            mg_dog2Board.SetActive(false);
            mb_dog3 = true;
            mg_dog3Board.SetActive(false);
            mb_dog4 = true;
            mg_dog4Board.SetActive(false);
            mb_dog5 = true;
            mg_dog5Board.SetActive(false);
            ShowUnlockAllDogBtn.SetActive(false);
        }

        // A stored dog-level of 12 or more unlocks all four dogs whatever the video counts are.
        // Unlike the dog 5 case, it leaves the unlock-all button as it is.
        if (PlayerPrefs.GetInt(GameDataSave.pref_sCurrentDogLevel) >= 12)
        {
            mb_dog2 = true;
            mg_dog2Board.SetActive(false);
            mb_dog3 = true;
            mg_dog3Board.SetActive(false);
            mb_dog4 = true;
            mg_dog4Board.SetActive(false);
            mb_dog5 = true;
            mg_dog5Board.SetActive(false);
        }
    }



    /// <summary>
    /// Gate for picking a level. It goes on to dog selection only when _levelNumber is within the
    /// stored unlocked count for the current theme. Example: with City unlocked at 4, level 3
    /// proceeds and level 5 does nothing.
    /// </summary>
    public void LevelLockCheck(int _levelNumber)
    {
        if (StaticVariables.sv_selectedTheme == "City")
        {
            // A missing key reads as 0, so no level passes the check. A theme other than City or
            // Village falls through both branches and nothing happens.
            if (_levelNumber <= PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked))
            {
                print(_levelNumber);
                DogSelectionCam();
            }
        }
        else if (StaticVariables.sv_selectedTheme == "Village")
        {
            if (_levelNumber <= PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked))
            {
                DogSelectionCam();
            }
        }
    }

    /// <summary>
    /// Shows all nine locks, then hides locks 2 up to the stored unlocked count for the current
    /// theme. Example: Village at 6 hides locks 2 to 6 and keeps 7 to 10. A count of 10 or more
    /// hides all of them, and 1, 0 or a missing key keeps all of them.
    /// </summary>
    public void levelLockDisplay()
    {
        // Every lock is turned on first, so a count that went down, or a switch of theme, leaves
        // no stale icon hidden.
        mgui_lock2.gameObject.SetActive(true);
        mgui_lock3.gameObject.SetActive(true);
        mgui_lock4.gameObject.SetActive(true);
        mgui_lock5.gameObject.SetActive(true);
        mgui_lock6.gameObject.SetActive(true);
        mgui_lock7.gameObject.SetActive(true);
        mgui_lock8.gameObject.SetActive(true);
        mgui_lock9.gameObject.SetActive(true);
        mgui_lock10.gameObject.SetActive(true);

        if (StaticVariables.sv_selectedTheme == "City")
        {
            if (PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked) == 2)
            {
                mgui_lock2.gameObject.SetActive(false);
            }
            else if (PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked) == 3)
            {
                mgui_lock2.gameObject.SetActive(false);
                mgui_lock3.gameObject.SetActive(false);
            }
            else if (PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked) == 4)
            {
                mgui_lock2.gameObject.SetActive(false);
                mgui_lock3.gameObject.SetActive(false);
                mgui_lock4.gameObject.SetActive(false);
            }
            else if (PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked) == 5)
            {
                mgui_lock2.gameObject.SetActive(false);
                mgui_lock3.gameObject.SetActive(false);
                mgui_lock4.gameObject.SetActive(false);
                mgui_lock5.gameObject.SetActive(false);
            }
            else if (PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked) == 6)
            {
                mgui_lock2.gameObject.SetActive(false);
                mgui_lock3.gameObject.SetActive(false);
                mgui_lock4.gameObject.SetActive(false);
                mgui_lock5.gameObject.SetActive(false);
                mgui_lock6.gameObject.SetActive(false);
            }
            else if (PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked) == 7)
            {
                mgui_lock2.gameObject.SetActive(false);
                mgui_lock3.gameObject.SetActive(false);
                mgui_lock4.gameObject.SetActive(false);
                mgui_lock5.gameObject.SetActive(false);
                mgui_lock6.gameObject.SetActive(false);
                mgui_lock7.gameObject.SetActive(false);
            }
            else if (PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked) == 8)
            {
                mgui_lock2.gameObject.SetActive(false);
                mgui_lock3.gameObject.SetActive(false);
                mgui_lock4.gameObject.SetActive(false);
                mgui_lock5.gameObject.SetActive(false);
                mgui_lock6.gameObject.SetActive(false);
                mgui_lock7.gameObject.SetActive(false);
                mgui_lock8.gameObject.SetActive(false);
            }
            else if (PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked) == 9)
            {
                mgui_lock2.gameObject.SetActive(false);
                mgui_lock3.gameObject.SetActive(false);
                mgui_lock4.gameObject.SetActive(false);
                mgui_lock5.gameObject.SetActive(false);
                mgui_lock6.gameObject.SetActive(false);
                mgui_lock7.gameObject.SetActive(false);
                mgui_lock8.gameObject.SetActive(false);
                mgui_lock9.gameObject.SetActive(false);
            }
            else if (PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked) >= 10)
            {
                mgui_lock2.gameObject.SetActive(false);
                mgui_lock3.gameObject.SetActive(false);
                mgui_lock4.gameObject.SetActive(false);
                mgui_lock5.gameObject.SetActive(false);
                mgui_lock6.gameObject.SetActive(false);
                mgui_lock7.gameObject.SetActive(false);
                mgui_lock8.gameObject.SetActive(false);
                mgui_lock9.gameObject.SetActive(false);
                mgui_lock10.gameObject.SetActive(false);
            }
        }
        else if (StaticVariables.sv_selectedTheme == "Village")
        {
            if (PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked) == 2)
            {
                mgui_lock2.gameObject.SetActive(false);
            }
            else if (PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked) == 3)
            {
                mgui_lock2.gameObject.SetActive(false);
                mgui_lock3.gameObject.SetActive(false);
            }
            else if (PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked) == 4)
            {
                mgui_lock2.gameObject.SetActive(false);
                mgui_lock3.gameObject.SetActive(false);
                mgui_lock4.gameObject.SetActive(false);
            }
            else if (PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked) == 5)
            {
                mgui_lock2.gameObject.SetActive(false);
                mgui_lock3.gameObject.SetActive(false);
                mgui_lock4.gameObject.SetActive(false);
                mgui_lock5.gameObject.SetActive(false);
            }
            else if (PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked) == 6)
            {
                mgui_lock2.gameObject.SetActive(false);
                mgui_lock3.gameObject.SetActive(false);
                mgui_lock4.gameObject.SetActive(false);
                mgui_lock5.gameObject.SetActive(false);
                mgui_lock6.gameObject.SetActive(false);
            }
            else if (PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked) == 7)
            {
                mgui_lock2.gameObject.SetActive(false);
                mgui_lock3.gameObject.SetActive(false);
                mgui_lock4.gameObject.SetActive(false);
                mgui_lock5.gameObject.SetActive(false);
                mgui_lock6.gameObject.SetActive(false);
                mgui_lock7.gameObject.SetActive(false);
            }
            else if (PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked) == 8)
            {
                mgui_lock2.gameObject.SetActive(false);
                mgui_lock3.gameObject.SetActive(false);
                mgui_lock4.gameObject.SetActive(false);
                mgui_lock5.gameObject.SetActive(false);
                mgui_lock6.gameObject.SetActive(false);
                mgui_lock7.gameObject.SetActive(false);
                mgui_lock8.gameObject.SetActive(false);
            }
            else if (PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked) == 9)
            {
                mgui_lock2.gameObject.SetActive(false);
                mgui_lock3.gameObject.SetActive(false);
                mgui_lock4.gameObject.SetActive(false);
                mgui_lock5.gameObject.SetActive(false);
                mgui_lock6.gameObject.SetActive(false);
                mgui_lock7.gameObject.SetActive(false);
                mgui_lock8.gameObject.SetActive(false);
                mgui_lock9.gameObject.SetActive(false);
            }
            else if (PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked) >= 10)
            {
                mgui_lock2.gameObject.SetActive(false);
                mgui_lock3.gameObject.SetActive(false);
                mgui_lock4.gameObject.SetActive(false);
                mgui_lock5.gameObject.SetActive(false);
                mgui_lock6.gameObject.SetActive(false);
                mgui_lock7.gameObject.SetActive(false);
                mgui_lock8.gameObject.SetActive(false);
                mgui_lock9.gameObject.SetActive(false);
                mgui_lock10.gameObject.SetActive(false);
            }
        }


    }

    /// <summary>
    /// Called once from Start. CheckLockState may later set the static unlock flags, but these two
    /// pop-up flags keep their start-of-scene values.
    /// </summary>
    public void CheckForUnlocks()
    {
        // The unlock pop-ups are offered only while something is still locked.
        mb_showDogPop = !StaticVariables.sv_unlockedDogs;
        mb_showLvlPop = !StaticVariables.sv_unlockedLevels;
    }

    /// <summary>
    /// Closes the dog unlock pop-up that ShowDogBuy opened.
    /// </summary>
    public void RemoveDogPop()
    {
        mg_dogUnlockPop.SetActive(false);
    }

    /// <summary>
    /// Inverse of the level pop-up opening in levelsDisplay. Start also calls it, so the scene
    /// begins with the pop-up closed and swiping allowed.
    /// </summary>
    public void RemoveLvlPop()
    {
        mg_levelScroll.SetActive(true);
        mg_unlockLevel.SetActive(true);
        SwipeScript.mb_cantSwipe = false;
        mg_lvlUnlockPop.SetActive(false);
    }

    /// <summary>
    /// Invoked by name from DogSelectionCam 2.5 seconds after entering dog selection. RemoveDogPop
    /// hides it again.
    /// </summary>
    public void ShowDogBuy()
    {
        mg_dogUnlockPop.SetActive(true);
    }

    /// <summary>
    /// Hides the dog unlock button and all four boards. It does not touch the mb_dog flags, so
    /// whether a dog can be clicked still depends on DogUnlockedCheck.
    /// </summary>
    public void RemoveUnlockDog()
    {
        btnDog.HideIt();
        mg_dog2Board.SetActive(false);
        mg_dog3Board.SetActive(false);
        mg_dog4Board.SetActive(false);
        mg_dog5Board.SetActive(false);
    }

    /// <summary>
    /// Hides the level unlock button once CheckLockState finds both themes fully unlocked.
    /// </summary>
    public void RemoveUnlockLevel()
    {
        btnLevel.HideIt();
    }

    /// <summary>
    /// Turns stored progress into session-wide static flags that gate both pop-ups. It runs from
    /// Start and every frame in level and dog selection, so once a condition holds, its HideIt call
    /// repeats each frame.
    /// </summary>
    public void CheckLockState()
    {
        // A dog-level of 12 or more counts as every dog unlocked, the same threshold
        // DogUnlockedCheck uses.
        if ((PlayerPrefs.GetInt(GameDataSave.pref_sCurrentDogLevel) >= 12))
        {
            RemoveUnlockDog();
            StaticVariables.sv_unlockedDogs = true;
        }

        // Both themes must reach 10. Example: City at 10 and Village at 7 leaves the flag false
        // and the level pop-up still possible.
        if ((PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked) >= 10) && (PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked) >= 10))
        {
            StaticVariables.sv_unlockedLevels = true;
            RemoveUnlockLevel();
        }
    }


}
