/*
 * Runs the main menu scene. Start reads saved progress and settings from PlayerPrefs and the
 * helicopter table from a CSVReading component, then locks or unlocks the level, chapter and
 * special-mission buttons and sets up the first panel layout. Almost all UI input arrives as a
 * numeric string through OnBtnClick. It switches on that code, then treats the ranges 500–532 as
 * chapter pages, 600–799 as missions and 800–900 as helicopter picks, and many cases call it again
 * to reuse other cases. BackBtnClick checks the visible panels in a fixed priority order to pick
 * the screen to return to. Static fields such as SelectedLevel, LevelReward, LevelDifficulty and
 * FromGamePlayToHome carry choices across scene loads, while currencies live only in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Analytics;
using System.Resources;
using UnityEngine.Purchasing;

public partial class MainMenuManagerNew : MonoBehaviour
{

    /// <summary>
    /// Index 0 is the sprite for the selected difficulty or currency tab and index 1 is the sprite
    /// for an unselected one, so at least two entries are needed.
    /// </summary>
    public Sprite[] ButtonClick;
    /// <summary>
    /// Only indices 2, 3 and 4 are read: 2 resets stars and unselected level buttons, 3 marks the
    /// selected level, and 4 lights rating stars, so the array needs at least five entries.
    /// </summary>
    public Color[] ButtonHighlightColor;
    /// <summary>
    /// Index of the visible act page. Cases 13 and 14 change it and it is never reset, so case 9
    /// reopens the page last shown.
    /// </summary>
    int EpisodeActPageIndex = 0;

    public Camera MainCamera;

    /// <summary>
    /// HeliNextBtn and HeliPrevBtn step through unlocked helicopters only (cases 11 and 12). The
    /// "New" pair steps through every helicopter (cases 32–34 and the 8xx range).
    /// </summary>
    public Button EpisodeActNextPageBtn, EpisodeActPrevPageBtn, HeliNextBtn, HeliPrevBtn, HeliNextBtnNew, HeliPrevBtnNew, BuyHeliBtn, difficultyEasyBtn, difficultyNormalBtn, difficultyhardBtn, WatchVideoForDollorsBtn;
    public Text TotalDiamondsMainMenuTxt, TotalDollorsMainMenuTxt, TotalGoldMainMenuTxt, HeliLVTxt, HeliNameTxt, HeliHPTxt, HleiTopSpeedTxt, HeliTurnRateTxt, TotalDollorsUpperbarTxt;
    public Text TotalGoldInUpperBarTxt, EpisodeActTitleTxt, EpisodesTitleTxt, MissionDescriptionTxt, MissionObjectivesTxt, missionRewardsTxt, HeliPriceTxt, InfoTextForDeveloper;
    public GameObject MainMenuPanel, LoadingPanel, SettingPanel, QuitPanel, RateUsPanel, StorePanel, CurrencyShopPanel, NotEnoughCashPanel, BuyNewPlanePnl, MissionDetailPnl, INAPP_PANEl;
    public GameObject EpisodesPanel, EpisodesActPanel, SpecialMissionsPanel, CompetitionModePanel, CentreBarMainMenuPnl, UpperbarPnl, Main_UPer_Bar, Main_Bottom_Bar, Shop_Bar, TutorialMessageBox;
    public GameObject HeliCopterParent, LockedHeliBtnsParent, BuyBtnHeliSelNewObject, TrialBtnHeliSelNewObject, TrialBtnObj, TrialArrowDir, StartMissionBtnObj, SoundOnBtnObj, SoundOffBtnObj, JoystickControlBtn, TiltControlBtn, UnlockAllAircraftsBtn, UnlockAllLevelsBtn;
    /// <summary>
    /// Each EpisodesPages child is one level button whose child 1 is a lock overlay. In each
    /// EpisodesActAllBtns entry, child 1 is a lock overlay and child 2 is a marker shown on
    /// chapters before the newest unlocked one.
    /// </summary>
    public GameObject[] AllHelis, EpisodesPages, EpisodesActPages, EpisodesActAllBtns;
    [HideInInspector()]
    public static int SelectedLevel = 0;
    [HideInInspector()]
    public static int LevelReward = 600;
    [HideInInspector()]
    public static float LevelDifficulty = 1;
    [HideInInspector()]
    public static int currentSelectedheli = 0;
    [HideInInspector()]
    public static int RewardedIndex = 0;
    [HideInInspector()]
    public static int FromGamePlayToHome = 0;
    [HideInInspector()]
    public static int ControlIndex = 0;
    public HeliProperties[] heliProperties;
    /// <summary>
    /// Indexed by level minus one, so mission code 601 reads element 0.
    /// </summary>
    public MissionDetails[] missionDetails;
    /// <summary>
    /// temp_current_level keeps the last mission code opened (6xx) so the difficulty cases can
    /// reopen it. unlocklevels is the saved count of unlocked levels, never below 1.
    /// UnlockedEpisodeNumber is the page index of the last unlocked level.
    /// </summary>
    int TotalUnlockedHeli = 0, TotalLockedHeli = 0, temp_current_level = 0,
        TempLevelsCounting = 0, UnlockedEpisodeNumber = 0, tempActiveChildnumberForheli = 0, unlocklevels, RateUsValue = 0;

    /// <summary>
    /// Holds the isLocked column of the helicopter table. Only the exact strings "yes" and "no" are
    /// counted in Start.
    /// </summary>
    string LockString = "";
    /// <summary>
    /// difficultyValue 1, 2 or 3 chooses Rewards1, Rewards2 or Rewards3. SelectedHeli indexes both
    /// AllHelis and heliDataBase.HeliProps, so the two must list helicopters in the same order.
    /// </summary>
    public int difficultyValue = 0, SelectedHeli=0;
    public int tempLevelReward = 0;

    bool ShouldReloadTheScene = false, amountBool = false, TempHeliSerialBool = true, BoolForTempUnlockedHelinumber = false;
    CSVReading heliDataBase;
    /// <summary>
    /// Start fills this with each helicopter's starting position, using the same index as AllHelis.
    /// HeliSelectionActivitation snaps the shown model back to it, so Start must run before that
    /// method.
    /// </summary>
    List<Vector3> HeliPositions = new List<Vector3>();
    /// <summary>
    /// TempUnlockedNumber is the current helicopter's zero-based position among unlocked
    /// helicopters only. Cases 11 and 12 step it to decide when the arrows grey out.
    /// </summary>
    int TempUnlockedNumber = 0, TempLockedNumber = 0;
    /// <summary>
    /// Helicopter index taken from the last 8xx code (code minus 800). The buy case 25 and the
    /// trial case 28 act on this index.
    /// </summary>
    int LoadHeliSerialNumber = 0;
    int TotalLevels = 0;
    private Texture aim;
    private SoundManager soundManager;
    /// <summary>
    /// Assigned in Start rather than Awake, so code that reads it before this Start runs sees its
    /// earlier value.
    /// </summary>
    public static MainMenuManagerNew Instance;
    /// <summary>
    /// Coloured by the rating cases 37 and 40–44. Cases 40–44 light the first one to five entries.
    /// </summary>
    public Button[] StarsBtns;
    [Header("Store Setting")]
    public ObjectsToUpgrade objectsToUpgrade;
    
    /// <summary>
    /// Start sets up saved defaults, unlock states and panel visibility, then handles a return from
    /// gameplay. Later steps depend on the values that earlier steps compute.
    /// </summary>
    private void Start()
    {
         
        // Both calls run before anything else. ShowMainMenu calls a static method on an Android
        // Java class, so this needs the Android player with that class present.
        CreateObj();
        ShowMainMenu();



        // "isradio" is written only on first launch and keeps any value saved later.
        if (!PlayerPrefs.HasKey("isradio")) PlayerPrefs.SetInt("isradio", 1);

        // Hides the unlock-all purchase buttons whose flags are already set to 1.
        HideIAPBtns();// Showing and hiding IAPs which are already purchased at the start
        if (PlayerPrefs.HasKey("control"))
        {
            ControlIndex = PlayerPrefs.GetInt("control");
        }
        else
        {
            // On first launch joystick (2) is chosen and saved, so later launches take the stored
            // branch.
            ControlIndex = 2;
            PlayerPrefs.SetInt("control", 2);
        }
        // A stored value other than 1 or 2 leaves both control buttons as they are in the scene.
        if (ControlIndex == 1)
        {
            TiltControlBtn.SetActive(true);
            JoystickControlBtn.SetActive(false);
        }
        else if (ControlIndex == 2)
        {
            TiltControlBtn.SetActive(false);
            JoystickControlBtn.SetActive(true);
        }
        // Sets time scale back to 1 so that menu animations, and the scaled WaitForSeconds in
        // startNextScene, run even if another scene left the game paused.
        Time.timeScale = 1;
        // Screen.sleepTimeout is in seconds, so the screen may dim after 30 seconds without input.
        Screen.sleepTimeout = 30;
        Instance = this;
        TempHeliSerialBool = true;// Temp Bool used in getting the upgraded price
        // First launch starts with 5000 dollors; an existing balance is left alone.
        if (!PlayerPrefs.HasKey("dollor"))
            PlayerPrefs.SetInt("dollor", 5000);

        
        // PlayerPrefs.GetInt returns 0 when the key is missing, so the first helicopter is the
        // default.
        currentSelectedheli = PlayerPrefs.GetInt("currentheli");

        // Needs an object tagged "soundmanager" that carries a SoundManager. Without one,
        // GetComponent is called on null and Start stops here.
        soundManager = GameObject.FindGameObjectWithTag("soundmanager").GetComponent<SoundManager>();

        ShouldReloadTheScene = false;
        difficultyValue = 1;

        amountBool = false;
        // The CSVReading component must already have filled HeliProps, because every later
        // helicopter lookup indexes that list.
        heliDataBase = FindObjectOfType<CSVReading>();
        TotalLockedHeli = 0;
        TotalUnlockedHeli = 0;
        // Starts at -1 so the first unlocked helicopter counts as position 0.
        TempUnlockedNumber = -1;
        // Counts locked and unlocked helicopters, and finds the current helicopter's position
        // among the unlocked ones. Example: isLocked = no, yes, no, no with currentheli 2 gives
        // TempUnlockedNumber 1, TotalUnlockedHeli 3 and TotalLockedHeli 1. If the current
        // helicopter is locked, the flag is never set and the value ends at the unlocked count
        // minus one.
        for (int a = 0; a < heliDataBase.HeliProps.Count; a++)
        {
            LockString = heliDataBase.HeliProps[a].isLocked;

            if (LockString == "yes")
            {
                TotalLockedHeli++;
            }
            if (LockString == "no")
            {
                TotalUnlockedHeli++;
                if (!BoolForTempUnlockedHelinumber)
                {

                    TempUnlockedNumber++;

                }
                if (a == currentSelectedheli)// As current selected heli is not always the last unlocked heli ,i am using this temp bool
                {
                    BoolForTempUnlockedHelinumber = true;
                }
            }
        }


        // Getting PlayerPrefs of Levels unlocked
        unlocklevels = PlayerPrefs.GetInt("unlockLevels");

        // A missing key reads as 0, so the value is raised to 1 and saved, keeping the first level
        // always open.
        if (unlocklevels < 1)
        {
            unlocklevels = 1;
            PlayerPrefs.SetInt("unlockLevels", 1);
        }
        else
            unlocklevels = PlayerPrefs.GetInt("unlockLevels");
        /*Rateus Panel handling*/
        if (PlayerPrefs.GetInt("rate") == 0 && unlocklevels >= 3)
            Invoke("showRateUsPanel", 0.6f);

        // Numbers every level button from 1 in page-then-child order and compares the number with
        // unlocklevels. Example: pages of 8 buttons and unlocklevels 10 leave page 0 fully open
        // and the first two buttons of page 1 open, with UnlockedEpisodeNumber 1. Unlocked buttons
        // only lose their overlay; their interactable flag keeps its scene value.
        TempLevelsCounting = 0;
        for (int a = 0; a < EpisodesPages.Length; a++)
        {
            TotalLevels += EpisodesPages[a].transform.childCount;
             for (int b = 0; b < EpisodesPages[a].transform.childCount; b++)
            {
                TempLevelsCounting++;

                if (TempLevelsCounting <= unlocklevels)
                {
                    EpisodesPages[a].transform.GetChild(b).transform.GetChild(1).transform.gameObject.SetActive(false);
                    UnlockedEpisodeNumber = a;
                }
                else
                {
                    EpisodesPages[a].transform.GetChild(b).transform.GetChild(1).transform.gameObject.SetActive(true);
                    EpisodesPages[a].transform.GetChild(b).gameObject.GetComponent<Button>().interactable = false;
                }
            }
        }

        // Opens every chapter up to UnlockedEpisodeNumber and shows child 2 only on the earlier
        // ones. With UnlockedEpisodeNumber 1, chapter 0 gets the marker, chapter 1 is open without
        // it, and all later chapters are locked.
        for (int a = 0; a < EpisodesActAllBtns.Length; a++)
        {
            if (a <= UnlockedEpisodeNumber)
            {
                EpisodesActAllBtns[a].GetComponent<Button>().interactable = true;
                EpisodesActAllBtns[a].transform.GetChild(1).transform.gameObject.SetActive(false);
                if (a < UnlockedEpisodeNumber)
                    EpisodesActAllBtns[a].transform.GetChild(2).transform.gameObject.SetActive(true);
            }
            else
            {
                EpisodesActAllBtns[a].GetComponent<Button>().interactable = false;
                EpisodesActAllBtns[a].transform.GetChild(1).transform.gameObject.SetActive(true);
                EpisodesActAllBtns[a].transform.GetChild(2).transform.gameObject.SetActive(false);
            }
            
        }

        // Reads the same key as currentSelectedheli, so both start on the same helicopter.
        SelectedHeli = PlayerPrefs.GetInt("currentheli");
        // SelectedLevel is 0 only on first entry or after the tutorial path sets it to 0. Raising
        // it to 1 keeps missionDetails[SelectedLevel - 1] in range for the difficulty cases.
        if (SelectedLevel == 0) { SelectedLevel = 1; }

//Setting In Active Everything At start
        MainMenuPanel.SetActive(true);
        EpisodesActPanel.SetActive(false);
        EpisodesPanel.SetActive(false);
        UpperbarPnl.SetActive(false);
        LoadingPanel.SetActive(false);
        SpecialMissionsPanel.SetActive(false);
        CompetitionModePanel.SetActive(false);
        CurrencyShopPanel.SetActive(false);
        BuyHeliBtn.interactable = false;
        Shop_Bar.SetActive(false);
        HeliPriceTxt.transform.parent.transform.gameObject.SetActive(false);
        NotEnoughCashPanel.SetActive(false);
        TrialBtnObj.SetActive(false);
        CentreBarMainMenuPnl.SetActive(false);
        StartMissionBtnObj.SetActive(false);
        BuyBtnHeliSelNewObject.SetActive(false);
        TrialBtnHeliSelNewObject.SetActive(false);
        Main_UPer_Bar.SetActive(true);
        Main_Bottom_Bar.SetActive(true);
        HeliCopterParent.SetActive(false);
        SettingPanel.SetActive(false);
        BuyNewPlanePnl.SetActive(false);
        StorePanel.SetActive(false);
        // true switches the canvas to ScreenSpaceCamera. The helicopter screens switch it to
        // ScreenSpaceOverlay with false.
        ChangeCameraOverlay(true);
        TrialArrowDir.SetActive(false);
        RateUsPanel.SetActive(false);
//For Loop to Disabling stuff
        for (int a = 0; a < EpisodesActPages.Length; a++)
        {
            EpisodesActPages[a].SetActive(false);
        }

        for (int a = 0; a < EpisodesPages.Length; a++)
        {
            EpisodesPages[a].SetActive(false);
        }

        // Records every helicopter's position before any of them is moved. Only SelectedHeli stays
        // visible, with its stats written to the labels, and its arrows are greyed out at index 0
        // or at the last index.
        for (int a = 0; a < AllHelis.Length; a++)
        {
            HeliPositions.Add(AllHelis[a].transform.position);

            if (a == SelectedHeli)
            {
                AllHelis[a].SetActive(true);
                HeliLVTxt.text = "Lv.  " + heliDataBase.HeliProps[SelectedHeli].HeliLv;
                HeliNameTxt.text = heliDataBase.HeliProps[SelectedHeli].HeliName;
                HeliHPTxt.text = heliDataBase.HeliProps[SelectedHeli].HeliHP.ToString("#,##0");
                HleiTopSpeedTxt.text = heliDataBase.HeliProps[SelectedHeli].HeliTopSpeed.ToString("#,##0");
                HeliTurnRateTxt.text = heliDataBase.HeliProps[SelectedHeli].HeliTurnRate.ToString("#,##0");
            }
            else
                AllHelis[a].SetActive(false);

            HeliPrevBtn.transform.gameObject.SetActive(false);
            HeliNextBtn.transform.gameObject.SetActive(false);
            if (SelectedHeli <= 0) { HeliPrevBtnNew.interactable = false; }// For Limitation Indicator For Arrows
            else if (SelectedHeli >= AllHelis.Length - 1)
            { HeliNextBtnNew.interactable = false; }
        }

        // "sound" 0, which is also the value of a missing key, means sound on and 1 means off,
        // matching cases 51 and 52.
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            print("sound on ");
            SoundOnBtnObj.SetActive(true);
            SoundOffBtnObj.SetActive(false);
        }
        else
        {
            SoundOnBtnObj.SetActive(false);
            SoundOffBtnObj.SetActive(true);
            print("sound off ");
        }

        // Unlocks the four special missions in steps. Each child of SpecialMissionsPanel's first
        // child is a button whose child 2 is a lock overlay. More than 3 levels opens one mission,
        // more than 6 opens two, more than 9 opens three and more than 12 opens all four. Example:
        // unlocklevels 8 opens the first two.
        if (unlocklevels > 12)
        {
            SpecialMissionsPanel.transform.GetChild(0).GetChild(0).transform.gameObject.GetComponent<Button>().interactable = true;
            SpecialMissionsPanel.transform.GetChild(0).GetChild(1).transform.gameObject.GetComponent<Button>().interactable = true;
            SpecialMissionsPanel.transform.GetChild(0).GetChild(2).transform.gameObject.GetComponent<Button>().interactable = true;
            SpecialMissionsPanel.transform.GetChild(0).GetChild(3).transform.gameObject.GetComponent<Button>().interactable = true;
            SpecialMissionsPanel.transform.GetChild(0).GetChild(0).GetChild(2).gameObject.SetActive(false);
            SpecialMissionsPanel.transform.GetChild(0).GetChild(1).GetChild(2).gameObject.SetActive(false);
            SpecialMissionsPanel.transform.GetChild(0).GetChild(2).GetChild(2).gameObject.SetActive(false);
            SpecialMissionsPanel.transform.GetChild(0).GetChild(3).GetChild(2).gameObject.SetActive(false);
        }
        else if (unlocklevels > 9)
        {
            SpecialMissionsPanel.transform.GetChild(0).GetChild(0).transform.gameObject.GetComponent<Button>().interactable = true;
            SpecialMissionsPanel.transform.GetChild(0).GetChild(1).transform.gameObject.GetComponent<Button>().interactable = true;
            SpecialMissionsPanel.transform.GetChild(0).GetChild(2).transform.gameObject.GetComponent<Button>().interactable = true;
            SpecialMissionsPanel.transform.GetChild(0).GetChild(3).transform.gameObject.GetComponent<Button>().interactable = false;
            SpecialMissionsPanel.transform.GetChild(0).GetChild(0).GetChild(2).gameObject.SetActive(false);
            SpecialMissionsPanel.transform.GetChild(0).GetChild(1).GetChild(2).gameObject.SetActive(false);
            SpecialMissionsPanel.transform.GetChild(0).GetChild(2).GetChild(2).gameObject.SetActive(false);
            SpecialMissionsPanel.transform.GetChild(0).GetChild(3).GetChild(2).gameObject.SetActive(true);

        }
        else if (unlocklevels > 6)
        {
            SpecialMissionsPanel.transform.GetChild(0).GetChild(0).transform.gameObject.GetComponent<Button>().interactable = true;
            SpecialMissionsPanel.transform.GetChild(0).GetChild(1).transform.gameObject.GetComponent<Button>().interactable = true;
            SpecialMissionsPanel.transform.GetChild(0).GetChild(2).transform.gameObject.GetComponent<Button>().interactable = false;
            SpecialMissionsPanel.transform.GetChild(0).GetChild(3).transform.gameObject.GetComponent<Button>().interactable = false;
            SpecialMissionsPanel.transform.GetChild(0).GetChild(0).GetChild(2).gameObject.SetActive(false);
            SpecialMissionsPanel.transform.GetChild(0).GetChild(1).GetChild(2).gameObject.SetActive(false);
            SpecialMissionsPanel.transform.GetChild(0).GetChild(2).GetChild(2).gameObject.SetActive(true);
            SpecialMissionsPanel.transform.GetChild(0).GetChild(3).GetChild(2).gameObject.SetActive(true);
        }
        else if (unlocklevels > 3)
        {
            SpecialMissionsPanel.transform.GetChild(0).GetChild(0).transform.gameObject.GetComponent<Button>().interactable = true;
            SpecialMissionsPanel.transform.GetChild(0).GetChild(1).transform.gameObject.GetComponent<Button>().interactable = false;
            SpecialMissionsPanel.transform.GetChild(0).GetChild(2).transform.gameObject.GetComponent<Button>().interactable = false;
            SpecialMissionsPanel.transform.GetChild(0).GetChild(3).transform.gameObject.GetComponent<Button>().interactable = false;
            SpecialMissionsPanel.transform.GetChild(0).GetChild(0).GetChild(2).gameObject.SetActive(false);
            SpecialMissionsPanel.transform.GetChild(0).GetChild(1).GetChild(2).gameObject.SetActive(true);
            SpecialMissionsPanel.transform.GetChild(0).GetChild(2).GetChild(2).gameObject.SetActive(true);
            SpecialMissionsPanel.transform.GetChild(0).GetChild(3).GetChild(2).gameObject.SetActive(true);
        }
        else
        {
            SpecialMissionsPanel.transform.GetChild(0).GetChild(0).transform.gameObject.GetComponent<Button>().interactable = false;
            SpecialMissionsPanel.transform.GetChild(0).GetChild(1).transform.gameObject.GetComponent<Button>().interactable = false;
            SpecialMissionsPanel.transform.GetChild(0).GetChild(2).transform.gameObject.GetComponent<Button>().interactable = false;
            SpecialMissionsPanel.transform.GetChild(0).GetChild(3).transform.gameObject.GetComponent<Button>().interactable = false;
            SpecialMissionsPanel.transform.GetChild(0).GetChild(0).GetChild(2).gameObject.SetActive(true);
            SpecialMissionsPanel.transform.GetChild(0).GetChild(1).GetChild(2).gameObject.SetActive(true);
            SpecialMissionsPanel.transform.GetChild(0).GetChild(2).GetChild(2).gameObject.SetActive(true);
            SpecialMissionsPanel.transform.GetChild(0).GetChild(3).GetChild(2).gameObject.SetActive(true);
        }
        // The banner is requested 0.5 seconds in through Invoke by name, so renaming ShowBanner
        // breaks the call without any compiler error.
        Invoke("ShowBanner", 0.5f);
        //actiavtion on back from game play 
        if (FromGamePlayToHome == 1)
        {
            // Finds the page holding SelectedLevel using the same numbering as above, then opens
            // it through code 500 plus the page index. Example: pages of 8 and SelectedLevel 10
            // give page 1, so "501" is sent.
            FromGamePlayToHome = 0;
            TempLevelsCounting = 0;
            UnlockedEpisodeNumber = 0;
            for (int a = 0; a < EpisodesPages.Length; a++)
            {
                TotalLevels += EpisodesPages[a].transform.childCount;
                for (int b = 0; b < EpisodesPages[a].transform.childCount; b++)
                {
                    TempLevelsCounting++;
                    if (TempLevelsCounting == SelectedLevel)
                    {
                        UnlockedEpisodeNumber = a;
                    }
                }
            }
            OnBtnClick((UnlockedEpisodeNumber + 500).ToString());

        }
        else if (FromGamePlayToHome == 2 || FromGamePlayToHome == 3) // For store
        {
            // Case 6 opens the gunship shop and, seeing flag 2 or 3, clicks shop-bar child 7 or
            // 13. The return skips the second ShowBanner Invoke; the one above is already queued.
            OnBtnClick("6");
            TrialArrowDir.SetActive(true);
            return;
        }
        Invoke("ShowBanner", 0.5f);
    }
    /// <summary>
    /// Called by name through Invoke from Start.
    /// </summary>
    void ShowBanner()
    {
        AdsController.Instance.ShowAdMobBanner();
    }
    /// <summary>
    /// Called by name through Invoke. It opens the rating panel through case 37 and saves "rate" so
    /// Start does not show the panel again.
    /// </summary>
    void showRateUsPanel()
    {
        OnBtnClick("37");
        PlayerPrefs.SetInt("rate", 1);
    }
    /// <summary>
    /// Passing 0 clears the level, reward and helicopter statics, shows the loading panel and loads
    /// the scene two build indexes after this one. Any other value only closes the message box.
    /// </summary>
    public void GoToTutorialScene(int aa)
    {
        if (aa == 0)
        {
            TutorialMessageBox.SetActive(false);
            LoadingPanel.SetActive(true);
            currentSelectedheli = 0;
            SelectedLevel = 0;
            LevelReward = 0;
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 2);
        }
        else
        {
            TutorialMessageBox.SetActive(false);
        }
    }
    /// <summary>
    /// Escape acts like the back button. While the main menu or the upper bar is visible, the
    /// currency labels are redrawn from PlayerPrefs every frame, so changes made anywhere show up
    /// without a refresh call.
    /// </summary>
    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            BackBtnClick();
        }
        if (MainMenuPanel.activeInHierarchy)
        {
            TotalDiamondsMainMenuTxt.text = PlayerPrefs.GetInt("diamond").ToString("#,##0");
            TotalDollorsMainMenuTxt.text = PlayerPrefs.GetInt("dollor").ToString("#,##0");
            TotalGoldMainMenuTxt.text = PlayerPrefs.GetInt("gold").ToString("#,##0");
        }
        else if (UpperbarPnl.activeInHierarchy)
        {
            TotalDollorsUpperbarTxt.text = PlayerPrefs.GetInt("dollor").ToString("#,##0");
            TotalGoldInUpperBarTxt.text = PlayerPrefs.GetInt("gold").ToString("#,##0");
        }
    }
    /// <summary>
    /// Returns the index of the first active button in the shop bar's button list, starting from
    /// the tempActiveChildnumberForheli cursor. The cursor stays in the field, so a later call
    /// resumes from the last index found. Example: with children 0 and 1 inactive and child 2
    /// active, the recursion moves the cursor to 2 and returns 2. With no locked helicopters it
    /// disables BuyHeliBtn and returns 0.
    /// </summary>
    int GettingActiveChild(int childnumber)
    {
        if (TotalLockedHeli <= 0)
        {
            BuyHeliBtn.interactable = false;


            return 0;
        }
        else if (Shop_Bar.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).transform.GetChild(tempActiveChildnumberForheli).transform.gameObject.activeInHierarchy)
        {
            return tempActiveChildnumberForheli;
        }
        else
        {
            tempActiveChildnumberForheli++;
            GettingActiveChild(tempActiveChildnumberForheli);
            return tempActiveChildnumberForheli;
        }

    }
    /// <summary>
    /// Plays the button sound first, so a case that calls OnBtnClick again plays it again. After
    /// the switch, btnNumber is parsed with int.Parse for the range checks, so every code passed
    /// here must be a whole number in string form.
    /// </summary>
    public void OnBtnClick(string btnNumber)
    {
        soundManager.PlayButtonSound();

        switch (btnNumber)
        {
            // Opens the developer's store page outside the app.
            case "1":
        
                Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
                break;
            //->
            case "2":
                break;
            case "3":
                break;
            case "4":
                break;
            case "5":
                break;
            // Shows the gunship shop layout, switches the canvas to overlay mode and then fires a
            // shop-bar button's onClick listeners as if it were pressed. That is child 7 or 13 on
            // return from gameplay with flag 2 or 3; otherwise it is the first active child found
            // by GettingActiveChild.
            case "6":
                Shop_Bar.SetActive(true); //UI
                CentreBarMainMenuPnl.SetActive(true);
                Main_Bottom_Bar.SetActive(false);
                Main_UPer_Bar.SetActive(false);
                HeliNextBtn.transform.gameObject.SetActive(false);
                HeliPrevBtn.transform.gameObject.SetActive(false);
                UpperbarPnl.SetActive(true);
                HeliPriceTxt.transform.parent.transform.gameObject.SetActive(true);
                EpisodesTitleTxt.text = "Gunship Shop";
                TotalDollorsUpperbarTxt.text = PlayerPrefs.GetInt("dollor").ToString("#,##0");
                TotalGoldInUpperBarTxt.text = PlayerPrefs.GetInt("gold").ToString("#,##0");
                HeliCopterParent.SetActive(true);
                ChangeCameraOverlay(false);
                if (FromGamePlayToHome == 2) // actiavtion on back from game play 
                {
                    FromGamePlayToHome = 0;
                    Shop_Bar.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).transform.GetChild(7).transform.gameObject.GetComponent<Button>().onClick.Invoke();
                    
                }
                else if (FromGamePlayToHome == 3)
                {
                    FromGamePlayToHome = 0;
                    Shop_Bar.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).transform.GetChild(13).transform.gameObject.GetComponent<Button>().onClick.Invoke();

                }
                else
                    Shop_Bar.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).transform.GetChild(GettingActiveChild(0)).transform.gameObject.GetComponent<Button>().onClick.Invoke();
                break;
            case "7":

                // Opens the currency shop with the watch-video button disabled.
                MainMenuPanel.SetActive(false);
                CurrencyShopPanel.SetActive(true);
                WatchVideoForDollorsBtn.interactable = false;
                UpperbarPnl.SetActive(true);
                EpisodesTitleTxt.text = "STORE";
                break;
            case "8":
                MainMenuPanel.SetActive(false);
                SpecialMissionsPanel.SetActive(true);
                UpperbarPnl.SetActive(true);
                EpisodesTitleTxt.text = "EXCLUSIVE MISSION";
                break;
            case "9":
                // Disabling all
                for (int a = 0; a < EpisodesActPages.Length; a++)
                {
                    EpisodesActPages[a].SetActive(false);
                }
                MainMenuPanel.SetActive(false);
                UpperbarPnl.SetActive(true);
                EpisodesActPanel.SetActive(true);
                EpisodesActPages[EpisodeActPageIndex].SetActive(true);
                if (EpisodeActPageIndex >= EpisodesActPages.Length - 1)
                    EpisodeActNextPageBtn.interactable = false;
                if (EpisodeActPageIndex <= 0)
                    EpisodeActPrevPageBtn.interactable = false;
                EpisodeActTitleTxt.text = "CHAPTER - ACT " + (EpisodeActPageIndex + 1);
                EpisodesTitleTxt.text = "CHAPTERS";
                TotalDollorsUpperbarTxt.text = PlayerPrefs.GetInt("dollor").ToString("#,##0");
                TotalGoldInUpperBarTxt.text = PlayerPrefs.GetInt("gold").ToString("#,##0");
                MissionDetailPnl.SetActive(false);
                OnBtnClick("500");
                break;
            case "10":
                MainMenuPanel.SetActive(false);
                CompetitionModePanel.SetActive(true);
                UpperbarPnl.SetActive(true);
                EpisodesTitleTxt.text = "COMPETITION";
                break;
            // Steps to the next unlocked helicopter. A locked one makes the case call itself,
            // skipping ahead until "no" is found. Example: with helicopters 0, 2 and 3 unlocked
            // and 0 current, one press reaches 2 and TempUnlockedNumber goes from 0 to 1. Next
            // greys out once TempUnlockedNumber reaches the last unlocked position.
            case "11":
                SelectedHeli++;
                HeliPrevBtn.interactable = true;
                if (heliDataBase.HeliProps[SelectedHeli].isLocked != "no")
                {
                    OnBtnClick("11");// If clicked on locked one then the click will be forwarded to 11
                }
                else
                {
                    HeliSelectionActivitation(SelectedHeli);
                    TempUnlockedNumber++;
                    PlayerPrefs.SetInt("currentheli", SelectedHeli);

                    PlayerPrefs.SetInt("tempcurrentheli", TempUnlockedNumber);
                }
                if (TempUnlockedNumber >= TotalUnlockedHeli - 1)
                { HeliNextBtn.interactable = false; }
                break;
            // Mirror of case 11 that steps back over locked helicopters. The prev-arrow check runs
            // before the decrement, so stepping back from position 1 to 0 greys out prev.
            case "12":
                SelectedHeli--;
                if (TempUnlockedNumber <= 1) { HeliPrevBtn.interactable = false; }

                HeliNextBtn.interactable = true;
                if (heliDataBase.HeliProps[SelectedHeli].isLocked != "no")
                {
                    OnBtnClick("12");
                }
                else
                {
                    TempUnlockedNumber--;
                    HeliSelectionActivitation(SelectedHeli);

                    PlayerPrefs.SetInt("currentheli", SelectedHeli);
                    PlayerPrefs.SetInt("tempcurrentheli", TempUnlockedNumber);
                }
                break;
            // Act page arrows. The index is kept in range only by greying out the arrow at the
            // first and last page.
            case "13":
                EpisodeActPageIndex++;
                if (EpisodeActPageIndex >= EpisodesActPages.Length - 1)
                    EpisodeActNextPageBtn.interactable = false;
                EpisodeActPrevPageBtn.interactable = true;
                EpisodeActPageActivation(EpisodeActPageIndex);
                break;
            case "14":
                EpisodeActPageIndex--;
                if (EpisodeActPageIndex <= 0)
                    EpisodeActPrevPageBtn.interactable = false;
                EpisodeActNextPageBtn.interactable = true;
                EpisodeActPageActivation(EpisodeActPageIndex);
                break;
            case "15":
                BackBtnClick();
                break;
            case "16":
                // Starts the chosen mission. The models are hidden, a custom analytics event
                // records the level number, an interstitial ad is requested, and the coroutine
                // loads the next build index after 0.75 seconds.
                HeliCopterParent.SetActive(false);
                StartCoroutine(startNextScene());
                 Analytics.CustomEvent("Level is Selected from level selection: " + SelectedLevel);
                AdsController.Instance.ShowAdmobInterstitial();
                break;
            case "17":
                print("Equip amo");
                break;
            case "18":
                // Cases 18–21 each show one of the four INAPP_PANEl children and give the matching
                // tab the selected sprite. By the titles they set, the children are the gold,
                // dollar, diamond and consumable shops, in that order.
                CurrencyShopPanel.SetActive(true);
                if (MainMenuPanel.activeInHierarchy)
                    MainMenuPanel.SetActive(false);
                INAPP_PANEl.transform.GetChild(0).gameObject.SetActive(true);
                INAPP_PANEl.transform.GetChild(1).gameObject.SetActive(false);
                INAPP_PANEl.transform.GetChild(2).gameObject.SetActive(false);
                INAPP_PANEl.transform.GetChild(3).gameObject.SetActive(false);

                CurrencyShopPanel.transform.GetChild(0).transform.GetChild(0).transform.gameObject.GetComponent<Image>().sprite = ButtonClick[0];
                CurrencyShopPanel.transform.GetChild(0).transform.GetChild(1).transform.gameObject.GetComponent<Image>().sprite = ButtonClick[1];
                CurrencyShopPanel.transform.GetChild(0).transform.GetChild(2).transform.gameObject.GetComponent<Image>().sprite = ButtonClick[1];
                CurrencyShopPanel.transform.GetChild(0).transform.GetChild(3).transform.gameObject.GetComponent<Image>().sprite = ButtonClick[1];

                UpperbarPnl.SetActive(true);
                EpisodesTitleTxt.text = "Gold Shop ";
                break;
            case "19":
                CurrencyShopPanel.SetActive(true);
                if (MainMenuPanel.activeInHierarchy)
                    MainMenuPanel.SetActive(false);
                INAPP_PANEl.transform.GetChild(0).gameObject.SetActive(false);
                INAPP_PANEl.transform.GetChild(1).gameObject.SetActive(true);
                INAPP_PANEl.transform.GetChild(2).gameObject.SetActive(false);
                INAPP_PANEl.transform.GetChild(3).gameObject.SetActive(false);

                CurrencyShopPanel.transform.GetChild(0).transform.GetChild(0).transform.gameObject.GetComponent<Image>().sprite = ButtonClick[1];
                CurrencyShopPanel.transform.GetChild(0).transform.GetChild(1).transform.gameObject.GetComponent<Image>().sprite = ButtonClick[0];
                CurrencyShopPanel.transform.GetChild(0).transform.GetChild(2).transform.gameObject.GetComponent<Image>().sprite = ButtonClick[1];
                CurrencyShopPanel.transform.GetChild(0).transform.GetChild(3).transform.gameObject.GetComponent<Image>().sprite = ButtonClick[1];

                UpperbarPnl.SetActive(true);
                EpisodesTitleTxt.text = "Dollar Shop ";
                break;
            case "20":
                CurrencyShopPanel.SetActive(true);
                if (MainMenuPanel.activeInHierarchy)
                    MainMenuPanel.SetActive(false);
                INAPP_PANEl.transform.GetChild(0).gameObject.SetActive(false);
                INAPP_PANEl.transform.GetChild(1).gameObject.SetActive(false);
                INAPP_PANEl.transform.GetChild(2).gameObject.SetActive(true);
                INAPP_PANEl.transform.GetChild(3).gameObject.SetActive(false);


                CurrencyShopPanel.transform.GetChild(0).transform.GetChild(0).transform.gameObject.GetComponent<Image>().sprite = ButtonClick[1];
                CurrencyShopPanel.transform.GetChild(0).transform.GetChild(1).transform.gameObject.GetComponent<Image>().sprite = ButtonClick[1];
                CurrencyShopPanel.transform.GetChild(0).transform.GetChild(2).transform.gameObject.GetComponent<Image>().sprite = ButtonClick[0];
                CurrencyShopPanel.transform.GetChild(0).transform.GetChild(3).transform.gameObject.GetComponent<Image>().sprite = ButtonClick[1];
                UpperbarPnl.SetActive(true);
                EpisodesTitleTxt.text = "Diamond Shop ";
                break;
            case "21":
                CurrencyShopPanel.SetActive(true);
                if (MainMenuPanel.activeInHierarchy)
                    MainMenuPanel.SetActive(false);
                INAPP_PANEl.transform.GetChild(0).gameObject.SetActive(false);
                INAPP_PANEl.transform.GetChild(1).gameObject.SetActive(false);
                INAPP_PANEl.transform.GetChild(2).gameObject.SetActive(false);
                INAPP_PANEl.transform.GetChild(3).gameObject.SetActive(true);

                CurrencyShopPanel.transform.GetChild(0).transform.GetChild(0).transform.gameObject.GetComponent<Image>().sprite = ButtonClick[1];
                CurrencyShopPanel.transform.GetChild(0).transform.GetChild(1).transform.gameObject.GetComponent<Image>().sprite = ButtonClick[1];
                CurrencyShopPanel.transform.GetChild(0).transform.GetChild(2).transform.gameObject.GetComponent<Image>().sprite = ButtonClick[1];
                CurrencyShopPanel.transform.GetChild(0).transform.GetChild(3).transform.gameObject.GetComponent<Image>().sprite = ButtonClick[0];
                UpperbarPnl.SetActive(true);
                EpisodesTitleTxt.text = "Consumeable Shop ";
                break;
            case "22":
                // Easy difficulty. Reopening temp_current_level redraws the mission panel with the
                // new sprites and rewards. Reopening the same mission keeps difficultyValue, while
                // a different code would reset it. Example: Rewards1 600 on the newest unlocked
                // level gives LevelReward 6000. If no mission has been opened, temp_current_level
                // is 0 and the reopen does nothing.
                difficultyEasyBtn.GetComponent<Image>().sprite = ButtonClick[0];
                difficultyNormalBtn.GetComponent<Image>().sprite = ButtonClick[1];
                difficultyhardBtn.GetComponent<Image>().sprite = ButtonClick[1];
                difficultyValue = 1;
                LevelDifficulty = 1;
                OnBtnClick(temp_current_level.ToString());
                tempLevelReward = missionDetails[SelectedLevel - 1].Rewards1;
                if (unlocklevels == SelectedLevel)
                    LevelReward = tempLevelReward * 10;
                else
                    LevelReward = tempLevelReward;

                break;
            case "23":
                // Normal difficulty. The reward is set before difficultyValue changes, but the
                // reopen of temp_current_level below recomputes it from Rewards2 anyway.
                tempLevelReward = missionDetails[SelectedLevel - 1].Rewards2;
                if (unlocklevels == SelectedLevel)
                    LevelReward = tempLevelReward * 10;
                else
                    LevelReward = tempLevelReward;
                difficultyEasyBtn.GetComponent<Image>().sprite = ButtonClick[1];
                difficultyNormalBtn.GetComponent<Image>().sprite = ButtonClick[0];
                difficultyhardBtn.GetComponent<Image>().sprite = ButtonClick[1];
                difficultyValue = 2;
                LevelDifficulty = 1.5f;
                OnBtnClick(temp_current_level.ToString());
                break;
            case "24":
                // Hard difficulty, following the same order as case 23, with Rewards3 and
                // LevelDifficulty 2.
                tempLevelReward = missionDetails[SelectedLevel - 1].Rewards3;
                if (unlocklevels == SelectedLevel)
                    LevelReward = tempLevelReward * 10;
                else
                    LevelReward = tempLevelReward;
                difficultyEasyBtn.GetComponent<Image>().sprite = ButtonClick[1];
                difficultyNormalBtn.GetComponent<Image>().sprite = ButtonClick[1];
                difficultyhardBtn.GetComponent<Image>().sprite = ButtonClick[0];
                difficultyValue = 3;
                LevelDifficulty = 2;
                OnBtnClick(temp_current_level.ToString());
                break;
            case "25":

                // Buys the helicopter last picked from the shop bar if its price is at most the
                // dollor balance. Example: price 25000 and balance 30000 leave 5000 and save
                // "3isLocked" as "no" for helicopter 3. The LockedHeliBtnsParent child at index
                // minus one is disabled, so that list starts at helicopter 1.
                TempHeliSerialBool = false;
                print("buyHeliStart ---- ");
                if (heliDataBase.HeliProps[LoadHeliSerialNumber].HleiPrice <= PlayerPrefs.GetInt("dollor"))
                {
                    PlayerPrefs.SetInt("dollor", PlayerPrefs.GetInt("dollor") - heliDataBase.HeliProps[LoadHeliSerialNumber].HleiPrice);
                    TotalDollorsMainMenuTxt.text = PlayerPrefs.GetInt("dollor").ToString("#,##0");
                    TotalDollorsUpperbarTxt.text = PlayerPrefs.GetInt("dollor").ToString("#,##0");

                    //changing btns and vales in player prefs
                    LockedHeliBtnsParent.transform.GetChild(LoadHeliSerialNumber - 1).transform.GetComponent<Button>().interactable = false;
                    BuyHeliBtn.interactable = false;

                    heliDataBase.HeliProps[LoadHeliSerialNumber].isLocked = "no";
                    PlayerPrefs.SetString(LoadHeliSerialNumber + "isLocked", "no");
                    PlayerPrefs.SetInt("currentheli", LoadHeliSerialNumber);
                    PlayerPrefs.Save();
                }
                else
                {
                    print("You don't have Enough Panel");
                    NotEnoughCashPanel.SetActive(true);
                }
                break;
            case "26":
                //deleting all player prefs
                PlayerPrefs.DeleteAll();
                PlayerPrefs.SetInt("diamond", 0);
                PlayerPrefs.SetInt("dollor", 9900000);
                PlayerPrefs.SetInt("gold", 500);
                unlocklevels = 25;
                PlayerPrefs.SetInt("unlockLevels", 25);
                PlayerPrefs.Save();
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
                break;
            case "27":
                NotEnoughCashPanel.SetActive(false);
                break;
            case "28":
                // Trial for the shop-bar helicopter. It is unlocked without charge, marked in
                // "trial" plus its index and made current, then the scene reloads so every unlock
                // state is rebuilt.
                BuyHeliBtn.interactable = false;
                heliDataBase.HeliProps[LoadHeliSerialNumber].isLocked = "no";
                PlayerPrefs.SetString(LoadHeliSerialNumber + "isLocked", "no");
                PlayerPrefs.SetInt("trial" + LoadHeliSerialNumber, 1);
                PlayerPrefs.SetInt("currentheli", LoadHeliSerialNumber);
                PlayerPrefs.Save();
                ShouldReloadTheScene = true;
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
                break;
            case "29":
                // Cases 29 and 30 quit the application or close the quit panel.
                Application.Quit();
                break;
            case "30":
                MainMenuPanel.SetActive(true);
                QuitPanel.SetActive(false);
                break;
            case "31":
                BackBtnClick();
                break;
            case "32":
                // Switches to the helicopter selection screen. Children 0 and 3 of the episode
                // panel's first child are shown again, since opening a mission hides them. A
                // one-time purchase suggestion appears when dollor is at least 25000 and "buySug"
                // has never been saved. SelectedHeli is then clamped into the AllHelis range with
                // the arrows set to match.
                Main_Bottom_Bar.SetActive(false);
                EpisodesPanel.SetActive(false);
                MainMenuPanel.SetActive(true);
                SpecialMissionsPanel.SetActive(false);
                CentreBarMainMenuPnl.SetActive(true);
                UpperbarPnl.SetActive(true);
                EpisodesTitleTxt.text = "GUNSHIP SELECTION";
                Main_UPer_Bar.SetActive(false);
                StartMissionBtnObj.SetActive(true);
                HeliCopterParent.SetActive(true);
                ChangeCameraOverlay(false);
                EpisodesPanel.transform.GetChild(0).transform.gameObject.transform.GetChild(3).transform.gameObject.SetActive(true);
                EpisodesPanel.transform.GetChild(0).transform.gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
                if (!PlayerPrefs.HasKey("buySug") && PlayerPrefs.GetInt("dollor") >= 25000)
                {
                    BuyNewPlanePnl.SetActive(true);
                    PlayerPrefs.SetInt("buySug", 1);
                }
                Shop_Bar.SetActive(true);
                if (SelectedHeli <= 0) { SelectedHeli = 0; HeliPrevBtnNew.interactable = false; HeliNextBtnNew.interactable = true; }
                else if (SelectedHeli >= AllHelis.Length - 1) { SelectedHeli = AllHelis.Length - 1; HeliNextBtnNew.interactable = false; HeliPrevBtnNew.interactable = true; }
                else
                {
                    HeliPrevBtnNew.interactable = true;
                    HeliNextBtnNew.interactable = true;

                }

                break;
            case "33":
                // Steps back through every helicopter, locked ones included. An unlocked one
                // becomes the saved current helicopter. A locked one shows its price and the buy
                // button, and helicopters 8 and 14 also get a trial button while either "trial8"
                // or "trial14" is still 0. Example: from 1 a press reaches 0 and prev greys out.
                SelectedHeli--;
                if (SelectedHeli <= 0) { SelectedHeli = 0; HeliPrevBtnNew.interactable = false; }// For Limitation Indicator For Arrows
                else
                    HeliNextBtnNew.interactable = true;
                HeliSelectionActivitation(SelectedHeli);
                if (heliDataBase.HeliProps[SelectedHeli].isLocked == "no")
                {
                    PlayerPrefs.SetInt("currentheli", SelectedHeli);
                    BuyBtnHeliSelNewObject.SetActive(false);
                    StartMissionBtnObj.SetActive(true);
                    HeliPriceTxt.transform.parent.transform.gameObject.SetActive(false);

                }
                else
                {
                  
                    HeliPriceTxt.text = heliDataBase.HeliProps[SelectedHeli].HleiPrice.ToString("#,##0");
                    HeliPriceTxt.transform.parent.transform.gameObject.SetActive(true);
                    BuyBtnHeliSelNewObject.SetActive(true);
                    StartMissionBtnObj.SetActive(false);
                    if (SelectedHeli == 8 || SelectedHeli == 14)
                    {
                        if (PlayerPrefs.GetInt("trial8") == 0 || PlayerPrefs.GetInt("trial14") == 0)
                            TrialBtnHeliSelNewObject.SetActive(true);
                        else TrialBtnHeliSelNewObject.SetActive(false);
                    }
                    else
                        TrialBtnHeliSelNewObject.SetActive(false);
                }
                break;
            case "34":
                // Forward version of case 33: the index stops at the last helicopter and next
                // greys out there, and locked and unlocked helicopters get the same buttons as in
                // case 33.
                SelectedHeli++;
                if (SelectedHeli >= AllHelis.Length - 1)
                {
                    SelectedHeli = AllHelis.Length - 1;
                    HeliNextBtnNew.interactable = false;
                }// For Limitation Indicator For Arrows
                else
                    HeliPrevBtnNew.interactable = true;
                HeliSelectionActivitation(SelectedHeli);
                if (heliDataBase.HeliProps[SelectedHeli].isLocked == "no")
                {
                    PlayerPrefs.SetInt("currentheli", SelectedHeli);
                    BuyBtnHeliSelNewObject.SetActive(false);
                    StartMissionBtnObj.SetActive(true);
                    HeliPriceTxt.transform.parent.transform.gameObject.SetActive(false);

                }
                else
                {
                   
                    HeliPriceTxt.text = heliDataBase.HeliProps[SelectedHeli].HleiPrice.ToString("#,##0");
                    HeliPriceTxt.transform.parent.transform.gameObject.SetActive(true);
                    StartMissionBtnObj.SetActive(false);
                    BuyBtnHeliSelNewObject.SetActive(true);
                    if (SelectedHeli == 8 || SelectedHeli == 14)
                    {
                        if (PlayerPrefs.GetInt("trial8") == 0 || PlayerPrefs.GetInt("trial14") == 0)
                            TrialBtnHeliSelNewObject.SetActive(true);
                        else TrialBtnHeliSelNewObject.SetActive(false);
                    }
                    else
                        TrialBtnHeliSelNewObject.SetActive(false);
                }
                break;
            case "35":
                //buy heli in heli selection
                print("buyHeliStart in heli selection---- ");
                if (heliDataBase.HeliProps[SelectedHeli].HleiPrice <= PlayerPrefs.GetInt("dollor"))
                {
                    PlayerPrefs.SetInt("dollor", PlayerPrefs.GetInt("dollor") - heliDataBase.HeliProps[SelectedHeli].HleiPrice);
                    TotalDollorsMainMenuTxt.text = PlayerPrefs.GetInt("dollor").ToString("#,##0");
                    TotalDollorsUpperbarTxt.text = PlayerPrefs.GetInt("dollor").ToString("#,##0");
                    HeliPriceTxt.transform.parent.transform.gameObject.SetActive(false);
                    //changing btns and vales in player prefs
                    heliDataBase.HeliProps[SelectedHeli].isLocked = "no";
                    PlayerPrefs.SetString(SelectedHeli + "isLocked", "no");
                    PlayerPrefs.SetInt("currentheli", SelectedHeli);
                    PlayerPrefs.Save();
                    BuyBtnHeliSelNewObject.SetActive(false);
                    StartMissionBtnObj.SetActive(true);
                    TrialBtnHeliSelNewObject.SetActive(false);
                }
                else
                {
                    print("You don't have Enough Panel");
                    NotEnoughCashPanel.SetActive(true);
                }
                break;
            case "36":
                //start trial for the selected heli
                HeliPriceTxt.transform.parent.transform.gameObject.SetActive(false);
                TrialBtnHeliSelNewObject.SetActive(false);
                BuyBtnHeliSelNewObject.SetActive(false);
                StartMissionBtnObj.SetActive(true);

                heliDataBase.HeliProps[SelectedHeli].isLocked = "no";
                PlayerPrefs.SetString(SelectedHeli + "isLocked", "no");
                PlayerPrefs.SetInt("trial" + SelectedHeli, 1);
                PlayerPrefs.SetInt("currentheli", SelectedHeli);
                PlayerPrefs.Save();

                break;
            case "37":// Rating Stars Etc
                // Opens the rating panel with every star reset and no rating chosen. Case 38 opens
                // it without resetting.
                RateUsPanel.SetActive(true);
                //To reset all stars
                for (int a = 0; a < StarsBtns.Length; a++)
                {
                    StarsBtns[a].gameObject.GetComponent<Image>().color = ButtonHighlightColor[2];
                }
                RateUsValue = 0;
                break;
            case "38":
                RateUsPanel.SetActive(true);

                break;
            case "39":// For the rate value ie thank you or redirecting to platform store
                // Submits the rating. With no stars chosen it only shows a toast. Otherwise "rate"
                // is saved, 4 or 5 stars open the store listing, fewer show a thanks toast, and
                // BackBtnClick closes the panel because it checks the rating panel first.
                if (RateUsValue > 0)
                {
                    PlayerPrefs.SetInt("rate", 1);
                    if (RateUsValue >= 4)
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.helicoptergame");
                    else gameObject.GetComponent<ShowToast>().MakeAToast("Thank you for your feedback");
                    BackBtnClick();
                }
                else
                    gameObject.GetComponent<ShowToast>().MakeAToast("Please select the stars for rating");
                break;
            case "40":
                // Cases 40–44 light the first N stars (N = 1 to 5) and submit at once through case
                // 39. Example: case 42 lights stars 0–2, sets RateUsValue 3 and shows the thanks
                // toast.
                for (int a = 0; a < StarsBtns.Length; a++)
                {
                    if (a < 1)
                        StarsBtns[a].gameObject.GetComponent<Image>().color = ButtonHighlightColor[4];
                    else
                        StarsBtns[a].gameObject.GetComponent<Image>().color = ButtonHighlightColor[2];
                }
                RateUsValue = 1;
                OnBtnClick("39");
                break;
            case "41":
                for (int a = 0; a < StarsBtns.Length; a++)
                {
                    if (a < 2)
                        StarsBtns[a].gameObject.GetComponent<Image>().color = ButtonHighlightColor[4];
                    else
                        StarsBtns[a].gameObject.GetComponent<Image>().color = ButtonHighlightColor[2];
                }
                RateUsValue = 2;
                OnBtnClick("39");
                break;
            case "42":
                for (int a = 0; a < StarsBtns.Length; a++)
                {
                    if (a < 3)
                        StarsBtns[a].gameObject.GetComponent<Image>().color = ButtonHighlightColor[4];
                    else
                        StarsBtns[a].gameObject.GetComponent<Image>().color = ButtonHighlightColor[2];
                }
                RateUsValue = 3;
                OnBtnClick("39");
                break;
            case "43":
                for (int a = 0; a < StarsBtns.Length; a++)
                {
                    if (a < 4)
                        StarsBtns[a].gameObject.GetComponent<Image>().color = ButtonHighlightColor[4];
                    else
                        StarsBtns[a].gameObject.GetComponent<Image>().color = ButtonHighlightColor[2];
                }
                RateUsValue = 4;
                OnBtnClick("39");
                break;
            case "44":
                for (int a = 0; a < StarsBtns.Length; a++)
                {
                    if (a < 5)
                        StarsBtns[a].gameObject.GetComponent<Image>().color = ButtonHighlightColor[4];
                    else
                        StarsBtns[a].gameObject.GetComponent<Image>().color = ButtonHighlightColor[2];
                }
                RateUsValue = 5;
                OnBtnClick("39");
                break;
           case "45":
                // Cases 45–48 open a fixed mission, then set a special difficulty, then go to
                // helicopter selection. The order matters: opening a different mission resets
                // LevelDifficulty to 1, so it is set afterwards. Example: case 45 opens level 7
                // with difficulty 2.5.
                OnBtnClick("607");
                LevelDifficulty = 2.5f;
                OnBtnClick("32");
                break;
            case "46":
                OnBtnClick("608");
                LevelDifficulty = 3;
                OnBtnClick("32");
                break;
            case "47":
                OnBtnClick("603");
                LevelDifficulty = 5;
                OnBtnClick("32");
                break;
            case "48":
                OnBtnClick("615");
                LevelDifficulty = 2;
                OnBtnClick("32");
                break;

            case "49":
                //tilt
                JoystickControlBtn.SetActive(false);
                TiltControlBtn.SetActive(true);
                ControlIndex = 1;
                PlayerPrefs.SetInt("control", 1);
                break;
            case "50":
                //joystick
                JoystickControlBtn.SetActive(true);
                TiltControlBtn.SetActive(false);
                ControlIndex = 2;
                PlayerPrefs.SetInt("control", 2);
                break;
            case "51":
                // Cases 51 and 52 save "sound" as 1 (off) or 0 (on) and set the sound manager's
                // soundOn flag to match.
                print("Sound off");
                PlayerPrefs.SetInt("sound", 1);
                SoundOnBtnObj.SetActive(false);
                SoundOffBtnObj.SetActive(true);
                soundManager.soundOn = false ;
                break;
            case "52":
                print("Sound on");
                PlayerPrefs.SetInt("sound", 0);
                SoundOnBtnObj.SetActive(true);
                SoundOffBtnObj.SetActive(false);
                soundManager.soundOn = true ;
                break;
            case "53":
                BackBtnClick();
                break;
            case "54":
                // Hides the main menu and shows the settings panel.
                MainMenuPanel.SetActive(false);
                SettingPanel.SetActive(true);
                break;
            case "55":
            {
                    // Clears all saved data and reloads the scene, after which Start writes the
                    // first-launch defaults again.
                    PlayerPrefs.DeleteAll();
                    PlayerPrefs.Save();
                    SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
                    break;
            }
            case "56":
            {//Out
                    // Closes the purchase suggestion panel opened by case 32.
                    BuyNewPlanePnl.SetActive(false);
                    break;
            }
        }

        // Every code, including ones already handled above, is also checked against the numeric
        // ranges below.
        int btnValue = int.Parse(btnNumber);
        // Chapter pages: code minus 500 is the page index, so "501" shows page 1. The code must
        // stay below 500 plus the number of pages.
        if (btnValue >= 500 && btnValue <= 532)
        {

            // Swaps the main menu bars for the upper bar and hides every other page and the act
            // panel, so exactly one page is visible.
            Main_UPer_Bar.SetActive(false);
            Main_Bottom_Bar.SetActive(false);
            UpperbarPnl.SetActive(true);
            for (int b = 0; b < EpisodesPages.Length; b++)
            {
                EpisodesPages[b].SetActive(false);
            }
            EpisodesActPanel.SetActive(false);
            EpisodesPanel.SetActive(true);
            EpisodesPages[btnValue - 500].SetActive(true);
            EpisodesTitleTxt.text = "MISSIONS";
            TotalDollorsUpperbarTxt.text = PlayerPrefs.GetInt("dollor").ToString("#,##0");
            TotalGoldInUpperBarTxt.text = PlayerPrefs.GetInt("gold").ToString("#,##0");
        }
        // Missions: code 601 is level 1 and reads missionDetails[0]. A code with no matching entry
        // returns at once, and codes from 616 up only show a coming-soon toast.
        if (int.Parse(btnNumber) >= 600 && int.Parse(btnNumber) < 800) //Missions
        {
            if (missionDetails.Length <= int.Parse(btnNumber) - 601)
            {
                return;
            }
            // Opening a different mission resets difficulty to easy. Reopening the same one keeps
            // the current choice, which cases 22–24 rely on.
            if(temp_current_level!=int.Parse(btnNumber))
            { difficultyValue = 1;                LevelDifficulty = 1; }
            if(int.Parse(btnNumber)>=616)
            {
                gameObject.GetComponent<ShowToast>().MakeAToast("More Levels are COMING SOON");return;
            }

            // Hides children 3 and 0 of the mission list frame while the detail panel is shown.
            // Case 32 and BackBtnClick show them again.
            EpisodesPanel.transform.GetChild(0).transform.gameObject.transform.GetChild(3).transform.gameObject.SetActive(false);
            EpisodesPanel.transform.GetChild(0).transform.gameObject.transform.GetChild(0).transform.gameObject.SetActive(false);
            //Collecting details From Excel file
            temp_current_level = int.Parse(btnNumber);
            SelectedLevel = int.Parse(btnNumber) - 600;
            MissionDescriptionTxt.text = missionDetails[int.Parse(btnNumber) - 601].Mission;
            MissionObjectivesTxt.text = missionDetails[int.Parse(btnNumber) - 601].Objectives;
            // DifficultyLevel 1, 2 or 3 reveals that many difficulty buttons. Any other value
            // leaves them as they were.
            switch (missionDetails[int.Parse(btnNumber) - 601].DifficultyLevel)
            {
                case 1:
                    difficultyEasyBtn.transform.gameObject.SetActive(true);
                    difficultyNormalBtn.transform.gameObject.SetActive(false);
                    difficultyhardBtn.transform.gameObject.SetActive(false);
                    break;
                case 2:
                    difficultyEasyBtn.transform.gameObject.SetActive(true);
                    difficultyNormalBtn.transform.gameObject.SetActive(true);
                    difficultyhardBtn.transform.gameObject.SetActive(false);
                    break;
                case 3:
                    difficultyEasyBtn.transform.gameObject.SetActive(true);
                    difficultyNormalBtn.transform.gameObject.SetActive(true);
                    difficultyhardBtn.transform.gameObject.SetActive(true);
                    break;
            }
            // Only the easy branch resets the button sprites; normal and hard keep the sprites
            // that cases 23 and 24 set. Example: Rewards2 900 on level 5 with unlocklevels 5 gives
            // LevelReward 9000, because the newest unlocked level pays ten times.
            if (difficultyValue == 1)
            {
                difficultyEasyBtn.GetComponent<Image>().sprite = ButtonClick[0];
                difficultyNormalBtn.GetComponent<Image>().sprite = ButtonClick[1];
                difficultyhardBtn.GetComponent<Image>().sprite = ButtonClick[1];
                 tempLevelReward = missionDetails[int.Parse(btnNumber) - 601].Rewards1;
                if (unlocklevels == (int.Parse(btnNumber) - 601)+1)
                    LevelReward = tempLevelReward * 10;
                else
                    LevelReward = tempLevelReward;
                missionRewardsTxt.text =   LevelReward.ToString("#,##0");
            }
            else if (difficultyValue == 2)
            {
                tempLevelReward = missionDetails[int.Parse(btnNumber) - 601].Rewards2;
                if (unlocklevels == (int.Parse(btnNumber) - 601)+1)
                    LevelReward = tempLevelReward * 10;
                else
                    LevelReward = tempLevelReward;
                missionRewardsTxt.text = LevelReward.ToString("#,##0");
            }
            else if (difficultyValue == 3)
            {
                tempLevelReward = missionDetails[int.Parse(btnNumber) - 601].Rewards3;
                if (unlocklevels == (int.Parse(btnNumber) - 601)+1)
                    LevelReward = tempLevelReward * 10;
                else
                    LevelReward = tempLevelReward;
                missionRewardsTxt.text = LevelReward.ToString("#,##0");
            }
            print("selected level is: " + SelectedLevel);

            // Recolours only the unlocked level buttons, marking the selected level with colour 3
            // and the rest with colour 2. Locked buttons keep their colour.
            TempLevelsCounting = 0;
            for (int a1 = 0; a1 < EpisodesPages.Length; a1++)
            {
                TotalLevels += EpisodesPages[a1].transform.childCount;
                for (int b = 0; b < EpisodesPages[a1].transform.childCount; b++)
                {
                    TempLevelsCounting++;

                    if (TempLevelsCounting <= unlocklevels)
                    {
                        if (TempLevelsCounting == SelectedLevel)
                        {
                            EpisodesPages[a1].transform.GetChild(b).transform.GetComponent<Image>().color = ButtonHighlightColor[3];
                        }
                        else
                        {
                            EpisodesPages[a1].transform.GetChild(b).transform.GetComponent<Image>().color = ButtonHighlightColor[2];
                        }
                    }
                }
            }
            // Shows the mission details, then moves on to helicopter selection through case 32.
            MissionDetailPnl.SetActive(true);
            OnBtnClick("32");
        }
        // Helicopter picks: code minus 800 is the index, so "803" shows helicopter 3. It becomes
        // current if unlocked; otherwise the price and buy button appear, with the same trial rule
        // as cases 33 and 34, and the arrows follow the index.
        if (int.Parse(btnNumber) >= 800 && int.Parse(btnNumber) <= 900) // heli selection
        {
            LoadHeliSerialNumber = int.Parse(btnNumber);
            if (LoadHeliSerialNumber >= 800 && LoadHeliSerialNumber <= 900)
            {
                LoadHeliSerialNumber -= 800;
                HeliSelectionActivitation(LoadHeliSerialNumber);
                LockString = heliDataBase.HeliProps[LoadHeliSerialNumber].isLocked;
                print("heli shop bar button invoked ----- " + LoadHeliSerialNumber);
                SelectedHeli = LoadHeliSerialNumber;
                if (heliDataBase.HeliProps[SelectedHeli].isLocked == "no")
                {
                    PlayerPrefs.SetInt("currentheli", SelectedHeli);
                    BuyBtnHeliSelNewObject.SetActive(false);
                    StartMissionBtnObj.SetActive(true);
                    HeliPriceTxt.transform.parent.transform.gameObject.SetActive(false);

                }
                else
                {
                   
                    HeliPriceTxt.text = heliDataBase.HeliProps[SelectedHeli].HleiPrice.ToString("#,##0");
                    HeliPriceTxt.transform.parent.transform.gameObject.SetActive(true);
                    BuyBtnHeliSelNewObject.SetActive(true);
                    StartMissionBtnObj.SetActive(false);
                    if (SelectedHeli == 8 || SelectedHeli == 14)
                    {
                        if (PlayerPrefs.GetInt("trial8") == 0 || PlayerPrefs.GetInt("trial14") == 0)
                            TrialBtnHeliSelNewObject.SetActive(true);
                        else TrialBtnHeliSelNewObject.SetActive(false);
                    }
                    else
                        TrialBtnHeliSelNewObject.SetActive(false);
                }

                if (SelectedHeli <= 0) { SelectedHeli = 0; HeliPrevBtnNew.interactable = false; HeliNextBtnNew.interactable = true; }// For Limitation Indicator For Arrows
                else if (SelectedHeli >= AllHelis.Length - 1)
                {
                    HeliNextBtnNew.interactable = false;
                    HeliPrevBtnNew.interactable = true;
                }
                else
                {
                    HeliNextBtnNew.interactable = true;
                    HeliPrevBtnNew.interactable = true;
                }
            }
        }

    }

    /// <summary>
    /// Shows the loading panel, waits 0.75 seconds of scaled time, hides the banner and loads the
    /// next build index.
    /// </summary>
    IEnumerator startNextScene()
    {
        LoadingPanel.SetActive(true);
        yield return new WaitForSeconds(0.75f);
        AdsController.Instance.HideAdMobBanner();
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        yield return new WaitForSeconds(0);

    }
    /// <summary>
    /// Shows only the page at index. The title is built from EpisodeActPageIndex rather than from
    /// the parameter, so callers pass that field.
    /// </summary>
    void EpisodeActPageActivation(int index)
    {
        for (int a = 0; a < EpisodesActPages.Length; a++)
        {
            if (a == index)
            {
                EpisodesActPages[a].SetActive(true);
            }
            else
                EpisodesActPages[a].SetActive(false);
        }
        EpisodeActTitleTxt.text = "CHAPTER - ACT " + (EpisodeActPageIndex + 1);
    }
    /// <summary>
    /// The Canvas must sit on this same GameObject.
    /// </summary>
    void ChangeCameraOverlay(bool ShouldOverlay)
    {
        if (ShouldOverlay)
            gameObject.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
        else
            gameObject.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;


    }
    /// <summary>
    /// Shows only the chosen model, put back at the position Start recorded, then copies its stats
    /// and price from the helicopter table and saves the index in the static currentSelectedheli.
    /// </summary>
    void HeliSelectionActivitation(int selectedH)
    {
        for (int a = 0; a < AllHelis.Length; a++)
        {
            if (a == (selectedH))
            {
                AllHelis[a].transform.position = HeliPositions[a];
                AllHelis[a].SetActive(true);
            }
            else if (AllHelis[a].activeInHierarchy)
            { AllHelis[a].SetActive(false); }
        }

        currentSelectedheli = selectedH;
        HeliLVTxt.text = "Lv.  " + heliDataBase.HeliProps[selectedH].HeliLv;
        HeliNameTxt.text = heliDataBase.HeliProps[selectedH].HeliName;
        HeliHPTxt.text = heliDataBase.HeliProps[selectedH].HeliHP.ToString("#,##0");
        HleiTopSpeedTxt.text = heliDataBase.HeliProps[selectedH].HeliTopSpeed.ToString("#,##0");
        HeliTurnRateTxt.text = heliDataBase.HeliProps[selectedH].HeliTurnRate.ToString("#,##0");
        HeliPriceTxt.text = heliDataBase.HeliProps[selectedH].HleiPrice.ToString("#,##0");


    }

    // BACK BTN CLICK
    void BackBtnClick()
    {
        // Checks the visible panels in a fixed order, and the first match decides the step back.
        // Inside the currency shop, the branch taken depends on which screen opened it. Because
        // the rating panel is checked first, case 39 can use this method to close it.
        soundManager.PlayButtonSound();
        if (RateUsPanel.activeInHierarchy)
        {
            RateUsPanel.SetActive(false);
        }
        else if (MainMenuPanel.activeInHierarchy && Main_Bottom_Bar.activeInHierarchy) // To show exit panel in last from main menu panel
        {
            ShowMyExit();
            print("At back 1");
        }
        else if (SpecialMissionsPanel.activeInHierarchy)
        {
            // Inside special missions, back first closes a currency shop opened over it and only
            // then returns to the main menu.
            if (CurrencyShopPanel.activeInHierarchy)
            {
                SpecialMissionsPanel.SetActive(true);
                CurrencyShopPanel.SetActive(false);
                UpperbarPnl.SetActive(true);
                EpisodesTitleTxt.text = "EXCLUSIVE MISSION";
                print("At back 3");
            }
            else
            {
                UpperbarPnl.SetActive(false);
                SpecialMissionsPanel.SetActive(false);
                MainMenuPanel.SetActive(true);
                print("At back 3");
            }
            print("At back 2");
        }
        else if (CurrencyShopPanel.activeInHierarchy)
        {
            // The currency shop was opened from helicopter selection, shown by the start or buy
            // button being active with the centre bar visible.
            if (((StartMissionBtnObj.activeSelf || BuyBtnHeliSelNewObject.activeSelf) && CentreBarMainMenuPnl.activeSelf))
            {
                CurrencyShopPanel.SetActive(false);
                MainMenuPanel.SetActive(true);
                CentreBarMainMenuPnl.SetActive(true);
                UpperbarPnl.SetActive(true);
                EpisodesTitleTxt.text = "GUNSHIP SELECTION";
                UpperbarPnl.SetActive(true);
                print("At back 3");
            }
            else if (Shop_Bar.activeInHierarchy)
            {
                MainMenuPanel.SetActive(true);
                CurrencyShopPanel.SetActive(false);
                Main_Bottom_Bar.SetActive(false);
                EpisodesTitleTxt.text = "Gunship Shop";
                HeliCopterParent.SetActive(false);
                ChangeCameraOverlay(true);
                print("At back 3");
            }
            else if (CompetitionModePanel.activeInHierarchy)
            {
                CompetitionModePanel.SetActive(true);
                CurrencyShopPanel.SetActive(false);
                EpisodesTitleTxt.text = "COMPETITION ";
                print("At back 3");
            }
            else if (EpisodesActPanel.activeInHierarchy)
            {
                EpisodesActPanel.SetActive(true);
                CurrencyShopPanel.SetActive(false);
                UpperbarPnl.SetActive(true);
                EpisodesTitleTxt.text = "CHAPTERS ";
                print("At back 3");
            }
            else
            {
                CurrencyShopPanel.SetActive(false);
                UpperbarPnl.SetActive(false);
                MainMenuPanel.SetActive(true);
                print("At back 3");
            }
            print("At back 3");
        }
        else if (CompetitionModePanel.activeInHierarchy)
        {
            UpperbarPnl.SetActive(false);
            CompetitionModePanel.SetActive(false);
            MainMenuPanel.SetActive(true);
            print("At back 4");
        }
        else if (QuitPanel.activeInHierarchy)
        {
            QuitPanel.SetActive(false);
            MainMenuPanel.SetActive(true);
            print("At back 5");
        }
        else if (SettingPanel.activeInHierarchy)
        {
            SettingPanel.SetActive(false);
            MainMenuPanel.SetActive(true);
            print("At back 5.1");
        }
        else if (EpisodesActPanel.activeInHierarchy)
        {
            EpisodesActPanel.SetActive(false);
            MainMenuPanel.SetActive(true);
            Main_Bottom_Bar.SetActive(true);
            Main_UPer_Bar.SetActive(true);
            UpperbarPnl.SetActive(false);
            CentreBarMainMenuPnl.SetActive(false);
            print("At back 6");
        }
        else if (EpisodesPanel.activeInHierarchy)
        {
            // On the mission list, back first closes the detail panel and brings the list frame
            // back, and only the next press leaves for the main menu.
            if (MissionDetailPnl.activeInHierarchy)
            {
                MissionDetailPnl.SetActive(false);
                EpisodesPanel.transform.GetChild(0).transform.gameObject.transform.GetChild(3).transform.gameObject.SetActive(true);
                EpisodesPanel.transform.GetChild(0).transform.gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
            }
            else
            {
                EpisodesPanel.SetActive(false);
                EpisodesActPanel.SetActive(false);
                MainMenuPanel.SetActive(true);
                Main_Bottom_Bar.SetActive(true);
                Main_UPer_Bar.SetActive(true);
                UpperbarPnl.SetActive(false);
                CentreBarMainMenuPnl.SetActive(false);
            }
            print("At back 7");
        }
        else if (Shop_Bar.activeInHierarchy && MainMenuPanel.activeInHierarchy && UpperbarPnl.activeInHierarchy)
        {
            // In the gunship shop, back first closes the purchase suggestion; otherwise it reloads
            // the scene. SceneManager.LoadScene finishes on the next frame, so the panel changes
            // after it still run on this scene's objects.
            if(BuyNewPlanePnl.activeInHierarchy)
            {
                BuyNewPlanePnl.SetActive(false);
            }
            else
            { SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex); Main_UPer_Bar.SetActive(true); Shop_Bar.SetActive(false); UpperbarPnl.SetActive(false); CentreBarMainMenuPnl.SetActive(false); Main_Bottom_Bar.SetActive(true); HeliPriceTxt.transform.parent.transform.gameObject.SetActive(false); }
            print("At back 8");
        }
        else if (StartMissionBtnObj.activeSelf || BuyBtnHeliSelNewObject.activeSelf)
        {
            // From helicopter selection, back goes to the chapter screen through case 9 and puts
            // the canvas back into camera mode.
            if (CentreBarMainMenuPnl.activeSelf)
            { CentreBarMainMenuPnl.SetActive(false); StartMissionBtnObj.SetActive(false); BuyBtnHeliSelNewObject.SetActive(false); OnBtnClick("9"); HeliCopterParent.SetActive(false); ChangeCameraOverlay(true); print("at back 9"); }
        }
    }
    /// <summary>
    /// Handles non-store purchases. Codes 9 and 29 show a rewarded video after setting
    /// RewardedIndex, and codes 10–13 turn gold into dollors when enough gold is held. Example: 120
    /// gold with code 11 leaves 20 gold and adds 550000 dollors. Codes 14–28 do nothing, and
    /// unknown codes only print a message.
    /// </summary>
    public void OnInApppurchaseBtnClick(string PurchaseBtnNumber)
    {
        switch (PurchaseBtnNumber)
        {
            
            case "9":
                if (AdsController.Instance.IsUnityRewardedVideoReady())
                {
                    RewardedIndex = 1;
                    AdsController.Instance.ShowUnityRewardedvideo();
                }
                else
                {
                    gameObject.GetComponent<ShowToast>().MakeAToast("Video Not Ready");
                }
                break;
            case "10":
                if (PlayerPrefs.GetInt("gold") >= 40)
                {
                    // The exchange rates are 40 gold for 210000, 100 for 550000, 200 for 1150000
                    // and 400 for 2400000 dollors.
                    PlayerPrefs.SetInt("dollor", PlayerPrefs.GetInt("dollor") + 210000);
                    PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold") - 40);
                }
                else
                {
                    gameObject.GetComponent<ShowToast>().MakeAToast("Not Enough Gold");
                }
                break;
            case "11":
                if (PlayerPrefs.GetInt("gold") >= 100)
                {
                    PlayerPrefs.SetInt("dollor", PlayerPrefs.GetInt("dollor") + 550000);
                    PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold") - 100);
                }
                else
                {
                    gameObject.GetComponent<ShowToast>().MakeAToast("Not Enough Gold");
                }
                break;
            case "12":
                if (PlayerPrefs.GetInt("gold") >= 200)
                {
                    PlayerPrefs.SetInt("dollor", PlayerPrefs.GetInt("dollor") + 1150000);
                    PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold") - 200);
                }
                else
                {
                    gameObject.GetComponent<ShowToast>().MakeAToast("Not Enough Gold");
                }
                break;
            case "13":
                if (PlayerPrefs.GetInt("gold") >= 400)
                {
                    PlayerPrefs.SetInt("dollor", PlayerPrefs.GetInt("dollor") + 2400000);
                    PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold") - 400);
                }
                else
                {
                    gameObject.GetComponent<ShowToast>().MakeAToast("Not Enough Gold");
                }
                break;
            case "14":
                break;
            case "15":
                break;
            case "16":
                break;
            case "17":
                break;
            case "18":
                break;
            case "19":
                break;
            case "20":
                break;
            case "21":
                break;
            case "22":
                break;
            case "23":
                break;
            case "24":
                break;
            case "25":
                break;
            case "26":
                break;
            case "27":
                break;
            case "28":
                break;
            case "29":
                if (AdsController.Instance.IsUnityRewardedVideoReady())
                {
                    RewardedIndex = 3;
                    AdsController.Instance.ShowUnityRewardedvideo();
                }
                else
                {
                    gameObject.GetComponent<ShowToast>().MakeAToast("Video Not Ready");
                }
                break;

            default:
                print("Enter valid Button number");
                break;
        }
    }
    /// <summary>
    /// Adds gold for packs 1 to 8, from 50 up to 2500. Codes 9–16 do nothing, and any other code
    /// falls through the switch unchanged.
    /// </summary>
    public void OnSuccessfulPayment(string btnnumber)
    {

        switch (btnnumber)
        {

            case "1":
                PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold") + 50);
                break;
            case "2":
                PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold") + 150);
                break;
            case "3":
                PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold") + 300);
                break;
            case "4":
                PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold") + 500);
                break;
            case "5":
                PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold") + 750);
                break;
            case "6":
                PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold") + 1200);
                break;
            case "7":
                PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold") + 1800);
                break;
            case "8":
                PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold") + 2500);
                break;
            case "9":
                break;
            case "10": break;
            case "11": break;
            case "12": break;
            case "13": break;
            case "14": break;
            case "15": break;
            case "16": break;
        }
    }
    /// <summary>
    /// Reports full progress for the achievement id, only when the local user is signed in. The
    /// callback ignores whether the report succeeded.
    /// </summary>
    public void UnlockAchievement(string id)
    {
        if (Social.localUser.authenticated)
        {
            Social.ReportProgress(id, 100, (bool success) =>
            {
                return;
            });
        }
    }

    /// <summary>
    /// Hides each unlock-all button once its saved flag is 1; the key names must be used exactly as
    /// written here.
    /// </summary>
    public void HideIAPBtns()// Hide and activate relavent btns if the products are already purchased

    {
        if (PlayerPrefs.GetInt("UnlockAllAircrcrafts") == 1)
            UnlockAllAircraftsBtn.SetActive(false);
        else
            UnlockAllAircraftsBtn.SetActive(true);
        if (PlayerPrefs.GetInt("UnlockAllLevels") == 1)
            UnlockAllLevelsBtn.SetActive(false);
        else
            UnlockAllLevelsBtn.SetActive(true);
    }

    /// <summary>
    /// Called by BackBtnClick on the root screen. It calls the static MyExit method on an Android
    /// Java class, so it works only in the Android player.
    /// </summary>
    public void ShowMyExit()
    {
        AndroidJavaObject myAndroidJavaObject= new AndroidJavaObject("com.soldalix.fight.helicopter.Utils");

        myAndroidJavaObject.CallStatic("MyExit");

    }
    /// <summary>
    /// Called from Start. It calls the static show_menu method on the same Android Java class as
    /// ShowMyExit.
    /// </summary>
    public void ShowMainMenu()
    {
        AndroidJavaObject myAndroidJavaObject = new AndroidJavaObject("com.soldalix.fight.helicopter.Utils");

        myAndroidJavaObject.CallStatic("show_menu");
    }

    /// <summary>
    /// Called at the very top of Start, before ShowMainMenu.
    /// </summary>
    public void CreateObj()
    {
        var c = FUO.get_tw();

    }

}
