/*
 * Runs one gameplay scene of a helicopter combat level. Awake reads the static choices in
 * MainMenuManagerNew, turns on one level object and one helicopter, places the helicopter at that
 * level's spawn point and destroys the other helicopters. Start then lays out the HUD from the
 * control scheme and the helicopter's weapon pivots and builds the packed list of mission target
 * rows, leaving the state at GameStarting until the message panel's next button, OnBtnClick(11),
 * moves it to GamePlay. Each frame, Update refreshes health, counters and ammo and turns the flags
 * isGameOver, IsGamePause and isGameComplete into GameFail, GamePause or GameComplete, writing the
 * dollar balance to PlayerPrefs. UI buttons reach OnBtnClick by number, and the pointer handlers
 * set input flags on HeliController.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using System;
using UnityEngine.Analytics;

public partial class GameManager : MonoBehaviour
{
    /// <summary>
    /// This class is used to handle all the functionalities of the game.We can perform all the action from this class.
    /// we can handle Levels, Playe Damages, Show Score,Different Missions, Handle the UI all the stuff is done from this class
    /// </summary>

    //******Local Varibales********************
    private string customEnemyname;
    public GUIStyle style;

    /// <summary>
    /// Scene life cycle. Start sets GameStarting and OnBtnClick(11) moves to GamePlay. Each
    /// transition block in Update needs the state to be GamePlay, so a failure, pause or completion
    /// is entered at most once until something sets GamePlay again.
    /// </summary>
    public enum GameState
    {
        GamePause,
        GameFail,
        GameComplete,
        GamePlay,
        GameStarting
    }

    /// <summary>
    /// Most per-frame work in Update and LateUpdate runs only while this is GamePlay. The nitro
    /// fill logic at the end of Update runs in every state.
    /// </summary>
    public GameState CurrentGameState;
    /// <summary>
    /// Inspector fallback, copied into MainMenuManagerNew.SelectedLevel when the scene starts with
    /// no level chosen (SelectedLevel 0). Awake then overwrites it with the selected level.
    /// </summary>
    public int CurrentLvl;
    /// <summary>
    /// Inspector fallback helicopter index, copied into MainMenuManagerNew.currentSelectedheli only
    /// when no level was chosen.
    /// </summary>
    public int CurrentHeli;
    /// <summary>
    /// 1 selects tilt control with a forward button and 2 selects the on-screen joystick. Start and
    /// cases 31 and 32 of OnBtnClick switch the HUD objects to match.
    /// </summary>
    public int ControlIndex;

    /// <summary>
    /// Request flags raised by buttons and gameplay and consumed by Update. isGameOver is raised
    /// when health runs out, isGameComplete by OnBtnClick(19), and IsGamePause by the pause button,
    /// the rewarded-ad prompt and the missile shop.
    /// </summary>
    [HideInInspector]
    public bool isGameOver, isGameComplete, IsGamePause;
    /// <summary>
    /// FlareLoadingImg's fill shows flare cooldown progress from 0 to 1. NitroRefillImg's fill is
    /// the remaining fraction of nitro, where 1 means full.
    /// </summary>
    public Image FlareLoadingImg, NitroRefillImg;

    HeliController heliController;
    [HideInInspector]
    public HeliWeapons heliWeapons;

    public Slider playerHealthSlider, UpDownSlider, LeftRightSlider;

    [HideInInspector]
    public ValuesSettingScript valuesSettingScript;

    /// <summary>
    /// Required counts per target category. SettingEnemiesCounter sets them for the selected level,
    /// and Update compares each with the matching count from ValuesSettingScript to decide when the
    /// level can be completed.
    /// </summary>
    [HideInInspector]
    public int totalTanks;
    [HideInInspector]
    public int totalCheckPosts;
    [HideInInspector]
    public int TotalEnemis;
    [HideInInspector]
    public int TotalWarships;
    [HideInInspector]
    public int TotalEnemiesHeli;
    [HideInInspector]
    public int TotalAntinas;
    [HideInInspector]
    public int TotalTrucks;
    [HideInInspector]
    public int TotalTurrets;
    [HideInInspector]
    public int TempGold;
    [HideInInspector]
    public int CurrentRing;

    /// <summary>
    /// Target rows of the HUD. Update fills them from the packed slots 0 to 9 of TargetName and
    /// IndexToDisplayTxt, not by the category each field name suggests.
    /// </summary>
    public Text TanksTxt, enemiesTxt, checkpostsTxt, warshipsTxt, EnemyHeliTxt, AntinasTxt, TrucksTxt, TurretsTxt, AlliesTxt;
    public Text messageTxt;
    public Text CurrentLevelTxt, RewardGoldTxt, DestroyRewardTxtLevComp, AmmoCostTxt, TotalLevelRewardCompleteTxt;
    public Text CurrentBulletsTxt, RemainingFastMissilesTxt, RemainingMediumMissilesTxt, RemainingSlowMissilesTxt, RemainingBombsTxt, PlayerSpeedTxt, RemainingCheckPointsTxt;
    public Text TotalGoldGameCmpltTxt, TotalDollorGameCmpltTxt, TotalRewardGameCompleteTxt;
    public Text destroyRewardTxt, DestroyRewardGameOverTxt, AmmoCostGameOvrTxt, TotalLevelRewardFailTxt, TotalGoldGameOvrTxt, TotalDollorGameOvrTxt;
    public Text TotalGoldGamePauseTxt, TotalDollorGamePauseTxt;
    public Text EmergencyRepairTxt, SpeedOfFighter, AltitudeOfFighter;

    /// <summary>
    /// Briefing text built by MissionMessages from the counts of the current level.
    /// </summary>
    public string MissionMessage;
    /// <summary>
    /// Label of each active target row, packed from slot 0 upward in Start. Slots that are never
    /// filled stay null.
    /// </summary>
    string[] TargetName = new string[15];
    /// <summary>
    /// Category code of each packed row, passed to CalculatedTargetsStringToShow: 0 allies, 1 watch
    /// towers, 2 tanks, 3 custom enemies, 4 enemy helicopters, 5 antennas, 6 trucks, 7 turrets, 8
    /// supplies, 9 warships. Unfilled slots keep 0.
    /// </summary>
    int[] IndexToDisplayTxt = new int[15];
    public string str;
    /// <summary>
    /// Prices in dollars, taken from the "dollor" pref by cases 24, 25 and 26 of OnBtnClick.
    /// </summary>
    public int FastMissileprice = 200;
    public int MediumMissilePrice = 400;
    public int SlowMissilePrice = 600;

    public int[] RewardDollor;

    public SoundManager soundManager;

    float DaltaTime;
    /// <summary>
    /// FlareLoadingValue is the eased cooldown progress. NitroDaltaTime1 is the boost time left in
    /// seconds, and NitroDaltaTime2 is the refill time built up so far. Update keeps both in step
    /// with NitroRefillImg's fill.
    /// </summary>
    float FlareLoadingValue, NitroDaltaTime1, NitroDaltaTime2;


    /// <summary>
    /// Net result of the run (rewards minus ammo cost), worked out when the level ends and shown
    /// later by GameOverMethod or GameCompletemethod. It can be negative.
    /// </summary>
    float GameCompleteLevelReward, GameFailLevelReward;

    public Button RewardedBtn;

    /// <summary>
    /// Set in Awake. MyPlayer is the only helicopter left alive, and MyCamera is the object tagged
    /// MainCamera.
    /// </summary>
    [HideInInspector]
    public GameObject MyPlayer, MyCamera;
    public GameObject Environment, EnemyRocket, flares, DirArrowPrefab, MissileAlertImg, BuyMissileArrow, RepairArrow, RemainingChkPts, TargetTextsActObj, targetWaitTimerbar, TutorialObj, WaveTextObj;
    public GameObject GameCompletePanel, GameFailPanel, GamePausePanel, GamePlayePanel, MessagePanel, RewardedAdsShowPanel, SettingPanel, TutorialGUIPnl, Watch_Video_Panel, LoadingImg;
    public GameObject BulletFireBtnObject, BombFireBtnObject, FastMissileBtn, MediumMissileBtn, SlowMissileBtn, forwardBtnObj, BackWardBtnObj, NitroButton, GameCompleteButton, HeightchangeSliderBtnUp, HeightchangeSliderBtnDown, Joystick, ControlsParent, MusicToggle, WirelessRadioToggle;
    /// <summary>
    /// Helis is indexed by MainMenuManagerNew.currentSelectedheli. levels and PlayerPosition are
    /// indexed by SelectedLevel - 1, so both need at least as many entries as the highest level
    /// played.
    /// </summary>
    public GameObject[] Helis, levels, PlayerPosition, RemoveAdsBtns;

    /// <summary>
    /// TargetsCounter counts the "target"-tagged objects found in Awake. The level can complete
    /// only once TargetsCounter, RequiredSupples and MinimumAlliesReachTarget are each 0 or less.
    /// IndexToActivateTxt is the number of packed target rows. The Temp*Missile fields hold the
    /// missile loadout taken in Start, which the refill cases restore.
    /// </summary>
    [HideInInspector]
    public int TargetsCounter, RequiredSupples, TotalAllies, GrandTotalAllies, MinimumAlliesReachTarget, IndexToActivateTxt, TempSlowMissile, TempMediumMissile, TempFastMissile;
    /// <summary>
    /// Rebuilt in Update while their flags are set, then joined into RemainingCheckPointsTxt. A
    /// null part joins as an empty string.
    /// </summary>
    string RequiredChkPtsString, RequiredSupplesString;
    /// <summary>
    /// Decide whether Update rebuilds the strings above. Awake clears both, and Start sets
    /// ShouldSupplies when supplies are required.
    /// </summary>
    bool shouldTargets, ShouldSupplies;

    /// <summary>
    /// IsFlareLoading blocks new flares until the cooldown fill reaches 1. IsAdsFor1Time and
    /// adsSkip stop the revive ad from being offered again. isRewardedVideoWatched and
    /// IsDestroyRewardAnim are one-shot requests that Update clears once handled.
    /// </summary>
    [HideInInspector]
    public bool IsFlareLoading, IsAdsFor1Time, adsSkip, ShouldUpdate, isRewardedVideoWatched, IsDestroyRewardAnim;

    /// <summary>
    /// Next free layout slot for fire buttons. Start uses it to pack the visible buttons into the
    /// first slots.
    /// </summary>
    [HideInInspector]
    public int FireBtnsIndex;
    /// <summary>
    /// Screen positions of the five fire buttons, taken in Start before any button moves, in the
    /// order bullet, bomb, medium, fast, slow. Each index then serves as a layout slot.
    /// </summary>
    Vector3[] FireBtnsPositions = new Vector3[5];
    /// <summary>
    /// Anchor template for each layout slot, in the same order as FireBtnsPositions.
    /// </summary>
    public RectTransform[] rt = new RectTransform[5];


    /// <summary>
    /// Runs before Start. It settles the level, helicopter and control choices and prepares the
    /// scene objects that Start reads.
    /// </summary>
    private void Awake()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install also lands here and
        // is forced onto joystick control.
        if (PlayerPrefs.GetInt("isTutorial") == 0)
        {
            ControlIndex = 2;
            MainMenuManagerNew.ControlIndex = 2;
        }

        // A static ControlIndex of 0 means no control was chosen yet, so the Inspector value is
        // adopted. The local field is then synced back from the static.
        if (MainMenuManagerNew.ControlIndex == 0)
        {
            MainMenuManagerNew.ControlIndex = ControlIndex;
        }
        ControlIndex = MainMenuManagerNew.ControlIndex;
        FireBtnsIndex = 0;

        // SelectedLevel 0 means the scene was opened without the menu. The Inspector values seed
        // the statics, which must happen before any indexing with SelectedLevel - 1 below, since 0
        // would give index -1.
        if (MainMenuManagerNew.SelectedLevel == 0)
        {
            MainMenuManagerNew.SelectedLevel = CurrentLvl;
            MainMenuManagerNew.currentSelectedheli = CurrentHeli;
        }

        // ValuesSettingScript must sit on this same GameObject. Start reads player health from it
        // right away.
        valuesSettingScript = gameObject.GetComponent<ValuesSettingScript>();
        soundManager = FindObjectOfType<SoundManager>();

        CurrentLvl = MainMenuManagerNew.SelectedLevel;


        // Only the matching entry is turned on. For example, SelectedLevel 3 activates levels[2].
        // The other entries are destroyed later by DestroyInactiveLevels.
        for (int l = 0; l < levels.Length; l++)
        {
            if (MainMenuManagerNew.SelectedLevel - 1 == l)
            {
                levels[l].SetActive(true);
            }
        }
        // The camera is looked up before the helicopter loop because that loop copies the spawn
        // rotation onto it.
        MyCamera = GameObject.FindGameObjectWithTag("MainCamera");

        //Activating the heli selected in the armory and destroying the others
        for (int i = 0; i < Helis.Length; i++)
        {
            // The chosen helicopter is moved to its level's spawn point, and it and the camera
            // take that spawn's rotation. Every other helicopter is turned off and destroyed, so
            // FindObjectOfType<HeliWeapons> in Start should find the chosen one.
            if (MainMenuManagerNew.currentSelectedheli == i)
            {
                Helis[i].SetActive(true);
                MyPlayer = Helis[i];
                Helis[i].transform.position = PlayerPosition[MainMenuManagerNew.SelectedLevel - 1].transform.position;
                MyCamera.transform.rotation = PlayerPosition[MainMenuManagerNew.SelectedLevel - 1].transform.rotation;
                Helis[i].transform.rotation = PlayerPosition[MainMenuManagerNew.SelectedLevel - 1].transform.rotation;
            }
            else
            {
                Helis[i].SetActive(false);
                Destroy(Helis[i]);
            }
        }

        ShouldSupplies = false;
        shouldTargets = false;

        // FindGameObjectsWithTag returns only active objects, so this counts targets in the level
        // switched on above and in anything else active in the scene.
        TargetsCounter = GameObject.FindGameObjectsWithTag("target").Length;

        //*********Setting selected Environment Setup********
        Environment.SetActive(true);
        // Invoke finds the method by its name string, so renaming DestroyInactiveLevels breaks
        // this call without any compile error.
        Invoke("DestroyInactiveLevels", .7f);
        // Radio chatter is on only when both prefs are 0, which is also their value when unset.
        // The toggle and SoundManager's flag are set together so they agree.
        if (PlayerPrefs.GetInt("isradio") == 0 && PlayerPrefs.GetInt("sound") == 0)
        {
            WirelessRadioToggle.GetComponent<Toggle>().isOn = true;
            soundManager.ShouldPlayRandomSound = true;
        }
        else
        {
            soundManager.ShouldPlayRandomSound = false;
            WirelessRadioToggle.GetComponent<Toggle>().isOn = false;
        }
    }
    /// <summary>
    /// Destroys every levels entry except SelectedLevel - 1. It runs 0.7 seconds after Awake
    /// through Invoke.
    /// </summary>
    void DestroyInactiveLevels()
    {
        for (int l = 0; l < levels.Length; l++)
        {
            if (MainMenuManagerNew.SelectedLevel - 1 != l)
            {
                Destroy(levels[l]);
            }
        }
    }
    /// <summary>
    /// Any stored value under "DoNotShowAds" counts, since only the key's presence is checked.
    /// Every entry of RemoveAdsBtns is then hidden.
    /// </summary>
    public void HideRemoveAdsBtns()
    {
        if (PlayerPrefs.HasKey("DoNotShowAds"))
        {
            for (int i = 0; i < RemoveAdsBtns.Length; i++)
            {
                RemoveAdsBtns[i].SetActive(false);
            }
        }
    }
    // Use this for initialization
    void Start()
    {
        // Lays out the HUD and mission data. It needs Awake to have set MyPlayer and
        // valuesSettingScript.
        HideRemoveAdsBtns();
        // Values other than 1 and 2 leave the control objects as the scene has them.
        if (ControlIndex == 1)
        {
            Joystick.SetActive(false);
            forwardBtnObj.SetActive(true);
            gameObject.GetComponent<CustomJoyStick>().enabled = false;
        }
        if (ControlIndex == 2)
        {
            forwardBtnObj.SetActive(false);
            BackWardBtnObj.SetActive(false);
            gameObject.GetComponent<CustomJoyStick>().enabled = true;
        }

        // All spawn points share one parent. It is hidden now because Awake has already used their
        // transforms.
        PlayerPosition[0].transform.parent.transform.gameObject.SetActive(false);
        // Positions are taken before the packing below moves any button, so the slots stay the
        // layout's original places.
        FireBtnsPositions[0] = BulletFireBtnObject.transform.position;
        FireBtnsPositions[1] = BombFireBtnObject.transform.position;
        FireBtnsPositions[2] = MediumMissileBtn.transform.position;
        FireBtnsPositions[3] = FastMissileBtn.transform.position;
        FireBtnsPositions[4] = SlowMissileBtn.transform.position;
        // Allies must be counted before the target list, whose first check reads TotalAllies.
        CountAllies();
        // Screen.sleepTimeout is in seconds, so the device may dim after 30 seconds with no input.
        Screen.sleepTimeout = 30;
        // Time.timeScale carries across scene loads, and pausing or the reward panels set it to 0.
        // It is reset here so a reload or a next level starts at normal speed.
        Time.timeScale = 1;
        CurrentGameState = GameState.GameStarting;
        heliController = MyPlayer.GetComponent<HeliController>();
        heliWeapons = FindObjectOfType<HeliWeapons>();
        // Only the message panel shows at first. The gameplay HUD appears when OnBtnClick(11)
        // moves the state to GamePlay.
        MessagePanel.SetActive(true);
        GamePlayePanel.SetActive(false);
        GamePausePanel.SetActive(false);
        GameFailPanel.SetActive(false);
        GameCompletePanel.SetActive(false);
        MissileAlertImg.SetActive(false);
        LoadingImg.SetActive(false);
        RewardedAdsShowPanel.SetActive(false);
        SettingPanel.SetActive(false);
        Watch_Video_Panel.SetActive(false);
        BuyMissileArrow.SetActive(false);
        RepairArrow.SetActive(false);
        WaveTextObj.SetActive(false);
        HeightchangeSliderBtnDown.SetActive(false);
        HeightchangeSliderBtnUp.SetActive(true);

        // The slider's maximum is the health at Start, so a full bar means the starting health.
        playerHealthSlider.maxValue = valuesSettingScript.GetPlayerHealth();
        EmergencyRepairTxt.text = PlayerPrefs.GetInt("repair").ToString();

        // to slit the enemy counter
        SettingEnemiesCounter();
        // Each category with a positive required count takes the next slot, so rows are packed
        // from child 0. For example, level 2 with no allies gives slot 0 the enemy helicopter
        // label and code 4, IndexToActivateTxt becomes 1, and only the first child of
        // TargetTextsActObj is shown. The allies row, when present, is always in slot 0 and
        // coloured green.
        if (TotalAllies > 0)
        {
            TargetName[IndexToActivateTxt] = "Allies"; IndexToDisplayTxt[IndexToActivateTxt] = 0;
            TargetTextsActObj.transform.GetChild(IndexToActivateTxt).transform.GetChild(0).GetComponent<Text>().color = Color.green;
            IndexToActivateTxt += 1;
        }
        if (totalCheckPosts > 0)
        { TargetName[IndexToActivateTxt] = "Watch Tower"; IndexToDisplayTxt[IndexToActivateTxt] = 1; IndexToActivateTxt += 1; }
        if (totalTanks > 0)
        { TargetName[IndexToActivateTxt] = "Tanks"; IndexToDisplayTxt[IndexToActivateTxt] = 2; IndexToActivateTxt += 1; }
        if (TotalEnemis > 0)
        { TargetName[IndexToActivateTxt] = customEnemyname; IndexToDisplayTxt[IndexToActivateTxt] = 3; IndexToActivateTxt += 1; }
        if (TotalEnemiesHeli > 0)
        { TargetName[IndexToActivateTxt] = "歼敌"; IndexToDisplayTxt[IndexToActivateTxt] = 4; IndexToActivateTxt += 1; }
        if (TotalWarships > 0)
        { TargetName[IndexToActivateTxt] = "Warships"; IndexToDisplayTxt[IndexToActivateTxt] = 9; IndexToActivateTxt += 1; }
        if (TotalAntinas > 0)
        { TargetName[IndexToActivateTxt] = "Antennas"; IndexToDisplayTxt[IndexToActivateTxt] = 5; IndexToActivateTxt += 1; }
        if (TotalTrucks > 0)
        { TargetName[IndexToActivateTxt] = "Trucks"; IndexToDisplayTxt[IndexToActivateTxt] = 6; IndexToActivateTxt += 1; }
        if (TotalTurrets > 0)
        { TargetName[IndexToActivateTxt] = "Turrets"; IndexToDisplayTxt[IndexToActivateTxt] = 7; IndexToActivateTxt += 1; }
        if (RequiredSupples > 0)
        { TargetName[IndexToActivateTxt] = "Mission Plan"; IndexToDisplayTxt[IndexToActivateTxt] = 8; IndexToActivateTxt += 1; }
        // Children below IndexToActivateTxt are shown and all later ones hidden, so
        // TargetTextsActObj needs at least as many children as rows that can be filled.
        for (int i = 0; i < TargetTextsActObj.transform.childCount; i++)
        {
            if (i < IndexToActivateTxt)
            { TargetTextsActObj.transform.GetChild(i).transform.gameObject.SetActive(true); }
            else { TargetTextsActObj.transform.GetChild(i).transform.gameObject.SetActive(false); }
        }
        CurrentLevelTxt.text = "Level: " + MainMenuManagerNew.SelectedLevel;

     
        // Per-run flags start cleared so that a reloaded scene offers the revive ad and flares
        // again.
        TempGold = 0;
        IsFlareLoading = false;
        IsAdsFor1Time = false;
        adsSkip = false;
        ShouldUpdate = true;
        isRewardedVideoWatched = false;

       
        targetWaitTimerbar.transform.GetChild(0).transform.gameObject.SetActive(false);
        destroyRewardTxt.text = 0 + "";

        // RemainingChkPts is hidden on both paths. When supplies are required, ShouldSupplies
        // makes Update build the supplies string.
        if (TargetsCounter > 0 || RequiredSupples > 0)
        {
            RemainingChkPts.SetActive(false);
            if (RequiredSupples > 0)
            {
                ShouldSupplies = true;
            }
        }
        else
        {
            RemainingChkPts.SetActive(false);
        }

        // A weapon button is shown only if the helicopter has at least one pivot for that weapon.
        if (heliWeapons.FireBulletsPivot.Length > 0)
        {
            BulletFireBtnObject.SetActive(true);
        }
        else
        {
            BulletFireBtnObject.SetActive(false);
        }

        if (heliWeapons.FireBombPivot.Length > 0)
        {
            BombFireBtnObject.SetActive(true);
        }
        else
        {
            BombFireBtnObject.SetActive(false);
        }

        // Intiallizing the weapons;

        if (heliWeapons.FireStingMissilePivot.Length > 0)
        {
            // A missile type switched off on the helicopter also has its rocket count set to 0, so
            // the HUD and the loadout snapshot below both read 0 for it.
            if (heliWeapons.IsFastMissile)
            {
                FastMissileBtn.SetActive(true);
            }
            else
            {
                FastMissileBtn.SetActive(false);
                heliWeapons.RocketsFast = 0;
            }

            if (heliWeapons.IsMidiumMissile)
            {
                MediumMissileBtn.SetActive(true);
            }
            else
            {
                MediumMissileBtn.SetActive(false);
                heliWeapons.RocketsMedium = 0;
            }

            if (heliWeapons.IsSlowMissile)
            {
                SlowMissileBtn.SetActive(true);
            }
            else
            {
                SlowMissileBtn.SetActive(false);
                heliWeapons.RocketsSlow = 0;
            }
        }
        else
        {
            FastMissileBtn.SetActive(false);
            MediumMissileBtn.SetActive(false);
            SlowMissileBtn.SetActive(false);
        }

        // Visible fire buttons fill layout slots in the order bullet, bomb, medium, fast, slow,
        // each taking the anchors of rt[FireBtnsIndex] and the position saved for that slot. For
        // example, a helicopter without bombs or fast missiles puts bullets in slot 0, medium in
        // slot 1 and slow in slot 2. The slow button is last, so it does not advance the index.
        if (BulletFireBtnObject.activeSelf)
        {
            BulletFireBtnObject.transform.GetComponent<RectTransform>().anchorMin = rt[FireBtnsIndex].anchorMin;
            BulletFireBtnObject.transform.GetComponent<RectTransform>().anchorMax = rt[FireBtnsIndex].anchorMax;
            BulletFireBtnObject.transform.position = FireBtnsPositions[FireBtnsIndex];
            FireBtnsIndex += 1;
        }

        if (BombFireBtnObject.activeSelf)
        {
            BombFireBtnObject.transform.GetComponent<RectTransform>().anchorMin = rt[FireBtnsIndex].anchorMin;
            BombFireBtnObject.transform.GetComponent<RectTransform>().anchorMax = rt[FireBtnsIndex].anchorMax;
            BombFireBtnObject.transform.position = FireBtnsPositions[FireBtnsIndex];
            FireBtnsIndex += 1;
        }
        if (MediumMissileBtn.activeSelf)
        {
            MediumMissileBtn.transform.GetComponent<RectTransform>().anchorMin = rt[FireBtnsIndex].anchorMin;
            MediumMissileBtn.transform.GetComponent<RectTransform>().anchorMax = rt[FireBtnsIndex].anchorMax;
            MediumMissileBtn.transform.position = FireBtnsPositions[FireBtnsIndex];
            FireBtnsIndex += 1;
        }
        if (FastMissileBtn.activeSelf)
        {
            FastMissileBtn.transform.GetComponent<RectTransform>().anchorMin = rt[FireBtnsIndex].anchorMin;
            FastMissileBtn.transform.GetComponent<RectTransform>().anchorMax = rt[FireBtnsIndex].anchorMax;
            FastMissileBtn.transform.position = FireBtnsPositions[FireBtnsIndex];
            FireBtnsIndex += 1;
        }
        if (SlowMissileBtn.activeSelf)
        {
            SlowMissileBtn.transform.GetComponent<RectTransform>().anchorMin = rt[FireBtnsIndex].anchorMin;
            SlowMissileBtn.transform.GetComponent<RectTransform>().anchorMax = rt[FireBtnsIndex].anchorMax;
            SlowMissileBtn.transform.position = FireBtnsPositions[FireBtnsIndex];
        }

        // The nitro button appears only for helicopters flagged with HaveNitroBtn.
        if (heliController.HaveNitroBtn)
        {
            NitroButton.SetActive(true);
        }
        else
        {
            NitroButton.SetActive(false);
        }
        // Nitro starts full. The missile snapshot is taken after disabled types were zeroed, so
        // the refill cases restore this exact loadout.
        NitroDaltaTime1 = heliController.NitroBoostTime;
        TempMediumMissile = heliWeapons.RocketsMedium;
        TempFastMissile = heliWeapons.RocketsFast;
        TempSlowMissile = heliWeapons.RocketsSlow;

        // The tutorial overlay shows only when the "isTutorial" pref is 1 and the level is 1.
        if (PlayerPrefs.GetInt("isTutorial") == 1 && CurrentLvl == 1)
        {
            TutorialObj.SetActive(true);
            TutorialGUIPnl.SetActive(true);
        }
        else
        {
            TutorialObj.SetActive(false);
            TutorialGUIPnl.SetActive(false);
        }

        // Under joystick control the briefing is skipped by acting as if its next button were
        // pressed, which enters GamePlay at once except in build index 3.
        if (ControlIndex == 2)
        {
            OnBtnClick(11);
        }
        AdsController.Instance.HideAdMobBanner();
    }
    #region Achievement
    /// <summary>
    /// Reports 100 percent progress for the given achievement id and ignores whether the report
    /// succeeds. It does nothing when the local user is not signed in.
    /// </summary>
    public void UnlockAchievement(string id)
    {
        if (Social.localUser.authenticated)
        {
			Social.ReportProgress(id, 100, success => { });
        }
    }
    #endregion
    /// <summary>
    /// Both fields start at the level's ally count. The allies row then shows TotalAllies against
    /// GrandTotalAllies.
    /// </summary>
    void CountAllies()
    {
        GrandTotalAllies = valuesSettingScript.getNumberOfAllies();
        TotalAllies = GrandTotalAllies;
    }


    /// <summary>
    /// Every count is cleared first, so only the selected level's case sets requirements. Levels 20
    /// to 22 and any unlisted level require no kills here, which leaves completion to
    /// TargetsCounter, RequiredSupples and MinimumAlliesReachTarget.
    /// </summary>
    void SettingEnemiesCounter()
    {
        totalCheckPosts = 0;
        totalTanks = 0;
        TotalEnemis = 0;
        TotalEnemiesHeli = 0;
        TotalWarships = 0;
        TotalAntinas = 0;
        TotalTrucks = 0;
        TotalTurrets = 0;
        switch (MainMenuManagerNew.SelectedLevel)
        {
            case 1:
                // Level 1 needs only enemy helicopters unless the active scene is named
                // GamePlayTutorial, which asks for a mix of targets instead.
                if (SceneManager.GetActiveScene().name != "GamePlayTutorial")
                { TotalEnemiesHeli = 2; }
                else
                {
                    totalCheckPosts = 3;
                    totalTanks = 5;
                    TotalWarships = 1;
                    TotalEnemiesHeli = 1;
                }
                break;
            case 2:
                TotalEnemiesHeli = 5;
                break;
            case 3:
                TotalEnemiesHeli = 4;
                break;
            case 4:
                TotalEnemiesHeli = 4;
                break;
            case 5:
                TotalEnemiesHeli = 4;
                break;
            case 6:
                TotalEnemiesHeli = 4;
                break;
            case 7:
                totalTanks = 7;
                break;
            case 8:
                TotalEnemiesHeli = 6;
                break;
            case 9:
                TotalEnemiesHeli = 6;
                break;
            case 10:
                TotalEnemiesHeli = 5;
                break;
            case 11:
                TotalEnemiesHeli = 9;
                break;
            case 12:
                TotalEnemiesHeli = 15;
                break;
            case 13:
                TotalEnemiesHeli = 9;
                break;
            case 14:
                TotalEnemiesHeli = 10;
                break;
            case 15:
                TotalEnemiesHeli = 16;
                break;
            case 16:
                // Counts are taken from tagged objects active when Start runs, so trucks spawned
                // later do not raise the requirement.
                TotalTrucks = GameObject.FindGameObjectsWithTag("truck").Length;
                break;
            case 17:
                // Level 17 has no kill count. The complete button stays hidden until
                // MinimumAlliesReachTarget drops to 0 or below.
                MinimumAlliesReachTarget = 4;
                break;
            case 18:
                TotalWarships = 12;
                break;
            case 19:
                // This is the only case that sets customEnemyname, which Start uses as the row
                // label for category 3.
                customEnemyname = "Oil Rig";
                TotalEnemis = GameObject.FindGameObjectsWithTag("enemy").Length;
                break;
            case 20:
                break;
            case 21:
                break;
            case 22:
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Does the same as the pause block in Update but leaves the control option children as they
    /// are. Outside GamePlay it does nothing, so an existing pause, fail or completion is left
    /// unchanged.
    /// </summary>
    void OnApplicationPause()
    {
        if (CurrentGameState == GameState.GamePlay)
        {
            IsGamePause = true;
            CurrentGameState = GameState.GamePause;
            soundManager.PlayHeliAlarmSound(false);
            GamePausePanel.SetActive(true);
            TotalGoldGamePauseTxt.text = PlayerPrefs.GetInt("gold").ToString();
            TotalDollorGamePauseTxt.text = PlayerPrefs.GetInt("dollor").ToString();
            Time.timeScale = 0;
            disableAllObjecs();
            Analytics.CustomEvent("LevelPause: " + MainMenuManagerNew.SelectedLevel);
        }
    }
    /// <summary>
    /// Turns a category code into a "done/required" string. For example, code 4 with
    /// ValuesSettingScript reporting 2 enemy helicopters and TotalEnemiesHeli 5 gives "2/5". Code 0
    /// shows remaining against starting allies, code 8 returns the prebuilt supplies string, and
    /// any other code returns an empty string.
    /// </summary>
    string CalculatedTargetsStringToShow(int indexNumber)
    {
        string tempString = string.Empty;
        switch (indexNumber)
        {
            case 0:
                tempString = TotalAllies + "/" + GrandTotalAllies;
                break;
            case 1:
                tempString = valuesSettingScript.getNumberOfCheckPosts() + "/" + totalCheckPosts;
                break;
            case 2:
                tempString = valuesSettingScript.getNumberOfTanks() + "/" + totalTanks;
                break;
            case 3:
                tempString = valuesSettingScript.getNumberOfEnemis() + "/" + TotalEnemis;
                break;
            case 4:


                tempString = valuesSettingScript.GetNumberOfEnemyHeli() + "/" + TotalEnemiesHeli;

                break;
            case 5:
                tempString = valuesSettingScript.getnumberOfAntinas() + "/" + TotalAntinas;
                break;
            case 6:
                tempString = valuesSettingScript.getNumberOfTrucks() + "/" + TotalTrucks;
                break;
            case 7:
                tempString = valuesSettingScript.getNumberOfTurrets() + "/" + TotalTurrets;
                break;
            case 8:
                tempString = RequiredSupplesString;
                break;
            case 9:
                tempString = valuesSettingScript.getNumberOfWarships() + "/" + TotalWarships;
                break;


            default:
                break;
        }
        return tempString;
    }
    /// <summary>
    /// Runs only during GamePlay, after Update. It writes speed and altitude with unit suffixes and
    /// shows the repair arrow below 50 percent health. The activeSelf checks keep SetActive from
    /// being called every frame when nothing changes.
    /// </summary>
    private void LateUpdate()
    {
        if (CurrentGameState != GameState.GamePlay)
        {
            return;
        }
        SpeedOfFighter.text = heliController.SpeedOfFighter + "时速";
        AltitudeOfFighter.text = heliController.AltitudeOfFighter + "米";

        // show or hide repair btn
        if (valuesSettingScript.GetHealthPercentage() < 50)
        {
            if (!RepairArrow.activeSelf)
            {
                RepairArrow.SetActive(true);
            }
        }
        else
        {
            if (RepairArrow.activeSelf)
            {
                RepairArrow.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The first block does HUD and death handling during GamePlay. The three transition blocks
    /// follow, and the nitro fill runs in every state.
    /// </summary>
    void Update()
    {
        if (CurrentGameState == GameState.GamePlay)
        {
            // The slider's maximum was set in Start, so the value moves within that range.
            playerHealthSlider.value = valuesSettingScript.GetPlayerHealth();
            // The flag is raised outside this class after a rewarded video. The helicopter's full
            // health comes from its playerParameters entry, and IsAdsFor1Time ensures the revive
            // ad is offered only once per run.
            if (isRewardedVideoWatched)
            {
                isRewardedVideoWatched = false;
                valuesSettingScript.PlayerHealth = valuesSettingScript.playerParameters[MainMenuManagerNew.currentSelectedheli].PlayerHealth;
                soundManager.PlayHeliAlarmSound(false);
                IsAdsFor1Time = true;
            }
            // With no health left, the revive panel opens if an ad is ready and the player has
            // neither skipped nor used it. Setting IsGamePause lets the pause block below stop
            // time in the same frame. Otherwise the helicopter explodes and isGameOver makes the
            // fail block below switch to GameFail in this same frame, so ExplodeTheHeli runs once.
            if (valuesSettingScript.GetPlayerHealth() <= 0)
            {
                if (AdsController.Instance.IsUnityRewardedVideoReady() && !adsSkip && !IsAdsFor1Time)
                {
                    if (!RewardedAdsShowPanel.activeInHierarchy)
                    {
                        RewardedAdsShowPanel.SetActive(true);
                        IsGamePause = true;
                    }
                }
                else
                {
                    heliController.ExplodeTheHeli();
                    isGameOver = true;
                }
            }


            // Each row reads one packed slot. Slots at or past IndexToActivateTxt belong to rows
            // hidden in Start, so their null label and code 0 are never seen.
            AlliesTxt.text = TargetName[0] + ": " + CalculatedTargetsStringToShow(IndexToDisplayTxt[0]);
            checkpostsTxt.text = TargetName[1] + ": " + CalculatedTargetsStringToShow(IndexToDisplayTxt[1]);
            TanksTxt.text = TargetName[2] + ": " + CalculatedTargetsStringToShow(IndexToDisplayTxt[2]);
            enemiesTxt.text = TargetName[3] + ": " + CalculatedTargetsStringToShow(IndexToDisplayTxt[3]);
            EnemyHeliTxt.text = TargetName[4] + ": " + CalculatedTargetsStringToShow(IndexToDisplayTxt[4]);
            warshipsTxt.text = TargetName[5] + ": " + CalculatedTargetsStringToShow(IndexToDisplayTxt[5]);
            AntinasTxt.text = TargetName[6] + ": " + CalculatedTargetsStringToShow(IndexToDisplayTxt[6]);
            TrucksTxt.text = TargetName[7] + ": " + CalculatedTargetsStringToShow(IndexToDisplayTxt[7]);
            TurretsTxt.text = TargetName[8] + ": " + CalculatedTargetsStringToShow(IndexToDisplayTxt[8]);
            RemainingCheckPointsTxt.text = TargetName[9] + ": " + CalculatedTargetsStringToShow(IndexToDisplayTxt[9]);
            // The Animator's "state" is set to 1 now and back to 0 by toggleAnimation one second
            // later. Clearing the flag makes each request play the animation once.
            if (IsDestroyRewardAnim)
            {
                destroyRewardTxt.text = valuesSettingScript.getDestroyReward().ToString();
                destroyRewardTxt.transform.gameObject.GetComponent<Animator>().SetInteger("state", 1);
                Invoke("toggleAnimation", 1f);
                IsDestroyRewardAnim = false;
            }
            if (shouldTargets)
            {
                RequiredChkPtsString = "Remaining Checkpoints: " + TargetsCounter;
            }
            if (ShouldSupplies)
            {
                RequiredSupplesString = "" + RequiredSupples;
            }
            // Overwrites the value written to this same text in the row loop above.
            RemainingCheckPointsTxt.text = RequiredChkPtsString + RequiredSupplesString;
            // Unity objects compare equal to false once destroyed or missing, so a lost reference
            // is looked up again on this GameObject.
            if (valuesSettingScript == false)
            {
                valuesSettingScript = gameObject.GetComponent<ValuesSettingScript>();
            }


            // Every kill count must reach its requirement and the three counters must be 0 or
            // less. For example, on level 2 the check passes once ValuesSettingScript reports 5
            // enemy helicopters, since every other requirement there is 0. Passing only shows the
            // complete button, and the player's press (case 19) raises isGameComplete.
            if (ValuesSettingScript.instance.getNumberOfTanks() >= totalTanks &&
                ValuesSettingScript.instance.getNumberOfEnemis() >= TotalEnemis && ValuesSettingScript.instance.getNumberOfCheckPosts() >= totalCheckPosts &&
                ValuesSettingScript.instance.getNumberOfWarships() >= TotalWarships && ValuesSettingScript.instance.GetNumberOfEnemyHeli() >= TotalEnemiesHeli &&
                TargetsCounter <= 0 && RequiredSupples <= 0 && ValuesSettingScript.instance.getnumberOfAntinas() >= TotalAntinas
                && ValuesSettingScript.instance.getNumberOfTrucks() >= TotalTrucks && ValuesSettingScript.instance.getNumberOfTurrets() >= TotalTurrets
                && MinimumAlliesReachTarget <= 0)
            {
                GameCompleteButton.SetActive(true);
            }
            CurrentBulletsTxt.text = heliWeapons.Bullets + "";
            RemainingFastMissilesTxt.text = heliWeapons.RocketsFast + "";
            RemainingMediumMissilesTxt.text = heliWeapons.RocketsMedium + "";
            RemainingSlowMissilesTxt.text = heliWeapons.RocketsSlow + "";
            RemainingBombsTxt.text = heliWeapons.TotalBombs + "";

            // Lerping toward 1.5 rather than 1 makes the fill reach 1 in finite time. The gap to
            // 1.5 shrinks by a factor of 1 - 0.2 * deltaTime each frame, so it takes about ln(3) /
            // 0.2, or roughly 5.5 seconds of scaled time, to fall from 1.5 to 0.5. Clearing
            // IsFlareLoading then lets case 12 fire again.
            if (IsFlareLoading)
            {
                FlareLoadingValue = Mathf.Lerp(FlareLoadingValue, 1.5f, Time.deltaTime * .2f);
                FlareLoadingImg.fillAmount = FlareLoadingValue;
                if (FlareLoadingValue >= 1)
                {
                    IsFlareLoading = false;
                }
            }
        }

        // Runs only from GamePlay, and the switch to GameFail keeps it from running twice.
        if (isGameOver && CurrentGameState != GameState.GameComplete && CurrentGameState != GameState.GameFail
            && CurrentGameState != GameState.GamePause && CurrentGameState != GameState.GameStarting
            && CurrentGameState == GameState.GamePlay)
        {
            CurrentGameState = GameState.GameFail;
            disableAllObjecs();
            soundManager.PlayHeliAlarmSound(false);
            // Net result is destroy reward minus ammo cost. For example, a saved 1000 dollars with
            // a 300 reward and 450 ammo cost gives 850, while a saved 100 would give -50 and is
            // stored as 0. GameFailLevelReward keeps the unfloored difference (-150 here) for
            // display.
            float tempDollorsHolder = valuesSettingScript.getDestroyReward();

            tempDollorsHolder -= ValuesSettingScript.instance.GetTotalAmmoCost();
            GameFailLevelReward = valuesSettingScript.getDestroyReward() - ValuesSettingScript.instance.GetTotalAmmoCost();
            tempDollorsHolder += PlayerPrefs.GetInt("dollor");
            if (tempDollorsHolder <= 0)
            {
                tempDollorsHolder = 0;
            }
            PlayerPrefs.SetInt("dollor", (int)tempDollorsHolder);
            Analytics.CustomEvent("Game Failed: " + MainMenuManagerNew.SelectedLevel);
            // The fail panel appears two seconds later. Invoke finds GameOverMethod by its name
            // string.
            Invoke("GameOverMethod", 2);
        }


        // Turns a pause request into GamePause, shows the balances, stops time and hides the HUD.
        // Only the GamePlay check matters, since the state was just read as GamePlay.
        if (IsGamePause && CurrentGameState != GameState.GameComplete && CurrentGameState != GameState.GameFail 
             && CurrentGameState != GameState.GameStarting
            && CurrentGameState == GameState.GamePlay)
        {
            CurrentGameState = GameState.GamePause;
            soundManager.PlayHeliAlarmSound(false);
            GamePausePanel.SetActive(true);
            TotalGoldGamePauseTxt.text = PlayerPrefs.GetInt("gold").ToString();
            TotalDollorGamePauseTxt.text = PlayerPrefs.GetInt("dollor").ToString();
            Time.timeScale = 0;
            disableAllObjecs();
            Analytics.CustomEvent("LevelPause: " + MainMenuManagerNew.SelectedLevel);
            // The two children of ControlsParent are switched the same way as by cases 31 and 32
            // of OnBtnClick: tilt shows child 1 and joystick shows child 0.
            if (ControlIndex == 1)
            {
                ControlsParent.transform.GetChild(0).transform.gameObject.SetActive(false);
                ControlsParent.transform.GetChild(1).transform.gameObject.SetActive(true);
            }
            else if (ControlIndex == 2)
            {
                ControlsParent.transform.GetChild(0).transform.gameObject.SetActive(true);
                ControlsParent.transform.GetChild(1).transform.gameObject.SetActive(false);
            }

        }
        // Completion runs once from GamePlay. In build index 3 only the state changes: no
        // progress, dollars or panel are handled.
        if (isGameComplete && CurrentGameState != GameState.GameComplete && CurrentGameState != GameState.GameFail
            && CurrentGameState != GameState.GamePause && CurrentGameState != GameState.GameStarting
            && CurrentGameState == GameState.GamePlay)
        {
            CurrentGameState = GameState.GameComplete;
            soundManager.PlayHeliAlarmSound(false);
            if (SceneManager.GetActiveScene().buildIndex != 3)//Level 3rd is tutorial Level
            {
                // The next level unlocks only when the level just finished is the highest unlocked
                // one. For example, with "unlockLevels" at 5, finishing level 5 makes it 6, while
                // replaying level 3 leaves it at 5.
                if (PlayerPrefs.GetInt("unlockLevels") == MainMenuManagerNew.SelectedLevel)
                {
                    PlayerPrefs.SetInt("unlockLevels", PlayerPrefs.GetInt("unlockLevels") + 1);
                }
                disableAllObjecs();
                // New balance is saved dollars + level reward + destroy reward - ammo cost,
                // floored at 0. GameCompleteLevelReward keeps the same sum without the saved
                // balance and without flooring, for the completion panel.
                float tempDollorsHolder = (PlayerPrefs.GetInt("dollor") + MainMenuManagerNew.LevelReward + ValuesSettingScript.instance.getDestroyReward()) - ValuesSettingScript.instance.GetTotalAmmoCost();
                GameCompleteLevelReward = (MainMenuManagerNew.LevelReward + ValuesSettingScript.instance.getDestroyReward()) - ValuesSettingScript.instance.GetTotalAmmoCost();
                if (tempDollorsHolder <= 0)
                {
                    tempDollorsHolder = 0;
                }
                PlayerPrefs.SetInt("dollor", (int)tempDollorsHolder);
                PlayerPrefs.Save();

                Analytics.CustomEvent("Level Complete: " + MainMenuManagerNew.SelectedLevel);
                // The panel is filled by GameCompletemethod, called by name 0.1 seconds later.
                Invoke("GameCompletemethod", 0.1f);
                #region Achievement
                // Only levels 1 to 8 report an achievement. Other levels report nothing.
                switch (MainMenuManagerNew.SelectedLevel)
                {
                    case 1:
                        UnlockAchievement("ACHIEVEMENT_LEVEL1_ID");
                        break;
                    case 2:
                        UnlockAchievement("ACHIEVEMENT_LEVEL2_ID");
                        break;
                    case 3:
                        UnlockAchievement("ACHIEVEMENT_LEVEL3_ID");
                        break;
                    case 4:
                        UnlockAchievement("ACHIEVEMENT_LEVEL4_ID");
                        break;
                    case 5:
                        UnlockAchievement("ACHIEVEMENT_LEVEL5_ID");
                        break;
                    case 6:
                        UnlockAchievement("ACHIEVEMENT_LEVEL6_ID");
                        break;
                    case 7:
                        UnlockAchievement("ACHIEVEMENT_LEVEL7_ID");
                        break;
                    case 8:
                        UnlockAchievement("ACHIEVEMENT_LEVEL8_ID");
                        break;
                    default:
                        break;
                }
                #endregion
                // Trial helicopters 8 and 14 keep a use counter in prefs that advances only when
                // it is 1 or 2. For example, trial8 at 2 becomes 3, which marks helicopter 8
                // locked and sets both current-helicopter prefs back to 0. A counter of 0 is never
                // changed here.
                if (MainMenuManagerNew.currentSelectedheli == 8)
                {
                    if (PlayerPrefs.GetInt("trial8") > 0 && PlayerPrefs.GetInt("trial8") < 3)
                    {
                        PlayerPrefs.SetInt("trial8", PlayerPrefs.GetInt("trial8") + 1);
                        PlayerPrefs.Save();
                        if (PlayerPrefs.GetInt("trial8") == 3)
                        {
                            PlayerPrefs.SetString("8isLocked", "yes");
                            PlayerPrefs.SetInt("currentheli", 0);
                            PlayerPrefs.SetInt("tempcurrentheli", 0);
                        }
                        PlayerPrefs.Save();
                    }

                }
                else if (MainMenuManagerNew.currentSelectedheli == 14)
                {
                    if (PlayerPrefs.GetInt("trial14") > 0 && PlayerPrefs.GetInt("trial14") < 3)
                    {
                        PlayerPrefs.SetInt("trial14", PlayerPrefs.GetInt("trial14") + 1);
                        PlayerPrefs.Save();
                        if (PlayerPrefs.GetInt("trial14") == 3)
                        {
                            PlayerPrefs.SetString("14isLocked", "yes");
                            PlayerPrefs.SetInt("currentheli", 0);
                            PlayerPrefs.SetInt("tempcurrentheli", 0);
                        }
                        PlayerPrefs.Save();
                    }

                }
            }
        }
        // While boosting, remaining time counts down and the fill is remaining over
        // NitroBoostTime, and NitroDaltaTime2 is set to the refill time that matches the same
        // fill. For example, with a boost time of 4 and a refill time of 8, one second of boost
        // gives a fill of 0.75 and a refill timer of 6. The fill is checked before it is updated,
        // so the boost ends on the frame after the fill reaches 0.
        if (heliController.IsNitro)
        {
            NitroDaltaTime1 -= Time.deltaTime;
            if (NitroRefillImg.fillAmount > 0)
            {
                NitroRefillImg.fillAmount = NitroDaltaTime1 / heliController.NitroBoostTime * 1f;
            }
            else
            {
                heliController.IsNitro = false;
            }
            NitroDaltaTime2 = NitroRefillImg.fillAmount * heliController.NitroRefillTime;
        }
        else
        {
            // Refilling adds deltaTime / NitroRefillTime of fill per frame and keeps the boost
            // timer matched to that fill. Time.deltaTime is 0 while timeScale is 0, so nitro
            // neither drains nor refills during a pause.
            if (NitroRefillImg.fillAmount < 1)
            {
                NitroDaltaTime2 += Time.deltaTime;
                NitroRefillImg.fillAmount = NitroDaltaTime2 / heliController.NitroRefillTime * 1f;
                NitroDaltaTime1 = NitroRefillImg.fillAmount * heliController.NitroBoostTime;
            }
        }
    }
    /// <summary>
    /// Called by name through Invoke one second after the reward animation starts, returning the
    /// Animator to state 0.
    /// </summary>
    void toggleAnimation()
    {
        destroyRewardTxt.transform.gameObject.GetComponent<Animator>().SetInteger("state", 0);
    }
    /// <summary>
    /// Hides only the gameplay HUD panel. The result panels are shown separately.
    /// </summary>
    void disableAllObjecs()
    {
        GamePlayePanel.SetActive(false);
    }

    /// <summary>
    /// Runs two seconds after a failure, when the dollar balance is already saved, so the totals
    /// read from PlayerPrefs include this run. It then shows an interstitial, the banner and the
    /// native fail call.
    /// </summary>
    void GameOverMethod()
    {
        DestroyRewardGameOverTxt.text = "+" + ValuesSettingScript.instance.getDestroyReward();
        AmmoCostGameOvrTxt.text = "-" + (int)ValuesSettingScript.instance.GetTotalAmmoCost();

        TotalDollorGameOvrTxt.text = PlayerPrefs.GetInt("dollor").ToString();
        TotalGoldGameOvrTxt.text = PlayerPrefs.GetInt("gold").ToString();
        TotalLevelRewardFailTxt.text = ((int)GameFailLevelReward).ToString();
        TotalRewardGameCompleteTxt.text = (ValuesSettingScript.instance.getDestroyReward() - ValuesSettingScript.instance.GetTotalAmmoCost()) + "";
        GameFailPanel.SetActive(true);
        AdsController.Instance.ShowAdmobInterstitial();
        AdsController.Instance.ShowAdMobBanner();
        ShowFail();
    }

    /// <summary>
    /// Runs 0.1 seconds after completion with the balance already saved. It fills the reward
    /// breakdown and the new totals, then shows the banner, a video ad and the native success call.
    /// </summary>
    void GameCompletemethod()
    {
        RewardGoldTxt.text = "+" + MainMenuManagerNew.LevelReward;
        DestroyRewardTxtLevComp.text = "+" + ValuesSettingScript.instance.getDestroyReward();
        AmmoCostTxt.text = "-" + (int)ValuesSettingScript.instance.GetTotalAmmoCost();
        TotalLevelRewardCompleteTxt.text = ((int)GameCompleteLevelReward).ToString();
        TotalGoldGameCmpltTxt.text = PlayerPrefs.GetInt("gold").ToString();
        TotalDollorGameCmpltTxt.text = PlayerPrefs.GetInt("dollor").ToString();
        GameCompletePanel.SetActive(true);
        AdsController.Instance.ShowAdMobBanner();
        AdsController.Instance.showUnityAds();     
        ShowSuccess();
    }

    void gameoOverad()
    {
        Time.timeScale = 0;
    }

    void GameCompAd()
    {
        Time.timeScale = 0;
    }

    /// <summary>
    /// Reloads the active scene by build index, so the whole scene starts again from Awake.
    /// </summary>
    void showLoadingDelay()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    void showAd()
    {
    }
    /// <summary>
    /// Buttons pass their number from the Inspector. Start calls case 11 and case 35 calls case 3,
    /// so both of those numbers are used from code as well as from buttons.
    /// </summary>
    public void OnBtnClick(int BtnNumber)
    {
        switch (BtnNumber)
        {
            // Only raises the request, and Update does the pausing. If the state is not GamePlay,
            // nothing pauses.
            case 1://Pause Btn
                IsGamePause = true;
                Analytics.CustomEvent("LevelPause Btn pressed at level: " + MainMenuManagerNew.SelectedLevel);
                soundManager.PlayButtonSound();
                AdsController.Instance.ShowAdMobBanner();
                break;
            // Reloading starts the scene over, and Start resets timeScale to 1.
            case 2: //Restart Btn
                LoadingImg.SetActive(true);
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
                soundManager.PlayButtonSound();
                Analytics.CustomEvent("Level is restarted at: " + MainMenuManagerNew.SelectedLevel);
                break;
            // The first step sets FromGamePlayToHome to 1 only outside build index 3 and only when
            // it is still 0.
            case 3: //Next Btn
                if (SceneManager.GetActiveScene().buildIndex != 3 && //level no 3 is tutorial of walkthrouh
                    MainMenuManagerNew.FromGamePlayToHome == 0)
                {
                    MainMenuManagerNew.FromGamePlayToHome = 1;
                }
                LoadingImg.SetActive(true);
                soundManager.PlayButtonSound();
                // The next level is stored on MainMenuManager, a different class from
                // MainMenuManagerNew. The scene one build index below the current one is then
                // loaded.
                MainMenuManager.SelectedLevel = MainMenuManagerNew.SelectedLevel + 1;
                Time.timeScale = 1;
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
                Analytics.CustomEvent("Next btn pressed at " + MainMenuManagerNew.SelectedLevel);
                showAd();
                break;
            case 4: //Home Btn
                LoadingImg.SetActive(true);
                soundManager.PlayButtonSound();
                Analytics.CustomEvent("home btn pressed from level: " + MainMenuManagerNew.SelectedLevel);
                // From build index 2 this goes to index 1. From any other index it goes two scenes
                // down and first saves the "tutorial" pref as 1.
                if (SceneManager.GetActiveScene().buildIndex == 2)
                {
                    SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
                }
                else
                {
                    PlayerPrefs.SetInt("tutorial", 1);
                    PlayerPrefs.Save();
                    SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 2);
                }
                break;
            // Resuming stops the alarm only implicitly. The alarm is turned back on when health is
            // 20 percent or less, since entering the pause turned it off.
            case 5: //Resume Btn in GamePausePanel
                soundManager.PlayButtonSound();
                Time.timeScale = 1;
                IsGamePause = false;
                CurrentGameState = GameState.GamePlay;
                GamePlayePanel.SetActive(true);
                GamePausePanel.SetActive(false);
                if (ValuesSettingScript.instance.GetHealthPercentage() <= 20) { soundManager.PlayHeliAlarmSound(true); }
                AdsController.Instance.HideAdMobBanner();
                break;
            // Copies the accelerometer's x into UpDown and y into LeftRight once per press. The
            // values are not updated afterwards.
            case 6: //Left Btn 
                soundManager.PlayButtonSound();
                heliController.UpDown = Input.acceleration.x;
                heliController.LeftRight = Input.acceleration.y;
                break;
            // Fire cases come in press and release pairs. The camera's ShouldCalculateAngle is set
            // with each press and cleared with each release.
            case 7: //Fire machine gun
                heliWeapons.isMachineGunFire = true;
                MyCamera.GetComponent<CameraSmoothFollow>().ShouldCalculateAngle = true;
                break;
            case 8: //stop machine gun
                heliWeapons.isMachineGunFire = false;
                MyCamera.GetComponent<CameraSmoothFollow>().ShouldCalculateAngle = false;
                break;
            // Press and release pair for the SmartAndFast missile type.
            case 9: //Fire Missile
                heliWeapons.MissileType = HeliWeapons.StingMissileType.SmartAndFast;
                heliWeapons.isMissileFire = true;
                MyCamera.GetComponent<CameraSmoothFollow>().ShouldCalculateAngle = true;
                break;
            case 10: // do not fire   Missile
                heliWeapons.isMissileFire = false;
                MyCamera.GetComponent<CameraSmoothFollow>().ShouldCalculateAngle = false;
                break;
            // Calibrates both the camera and the helicopter controller when the briefing closes.
            // In build index 3 the state stays GameStarting, so Update's gameplay logic does not
            // run there.
            case 11: // next in message panel                
                soundManager.PlayButtonSound();
                MessagePanel.SetActive(false);
                MyCamera.GetComponent<CameraSmoothFollow>().calibration();
                heliController.calibration();
                if (SceneManager.GetActiveScene().buildIndex != 3)//level 3 means walk through level
                {
                    CurrentGameState = GameState.GamePlay;
                    GamePlayePanel.SetActive(true);
                }
                break;
            // Ignored while the cooldown runs. Otherwise it spawns flares at the player's position
            // and rotation, then switches off guidance and calls DestroyMissile on every active
            // "enemymissile"-tagged object, each of which needs an EnemyRocket component. Finally
            // it clears the missile alert and starts the cooldown from 0.
            case 12: //Flare option
                if (!IsFlareLoading)
                {
                    GameObject[] missileList = GameObject.FindGameObjectsWithTag("enemymissile");
                    Instantiate(flares, new Vector3(MyPlayer.transform.position.x, MyPlayer.transform.position.y, MyPlayer.transform.position.z), MyPlayer.transform.rotation);
                    for (int i = 0; i < missileList.Length; i++)
                    {
                        missileList[i].GetComponent<EnemyRocket>().IsGuidedMissile = false;
                        missileList[i].GetComponent<EnemyRocket>().DestroyMissile();
                    }
                    MissileAlertImg.SetActive(false);
                    soundManager.PlayMissileAlertSound(0);
                    IsFlareLoading = true;
                    FlareLoadingValue = 0;
                    FlareLoadingImg.fillAmount = 0;
                }
                break;
            // Declining the revive sets adsSkip, so the next GamePlay frame with no health
            // explodes the helicopter instead of offering the ad again.
            case 13://Skip Reward Add
                soundManager.PlayButtonSound();
                Time.timeScale = 1;
                IsGamePause = false;
                GamePausePanel.SetActive(false);
                RewardedAdsShowPanel.SetActive(false);
                CurrentGameState = GameState.GamePlay;
                adsSkip = true;
                break;
            // Keeps the game paused behind the pause panel while the revive video plays.
            // RewardedIndex 4 is stored in MainMenuManagerNew before the video is shown.
            case 14://Play Reward Add In GamePausePanel
                if (AdsController.Instance.IsUnityRewardedVideoReady())
                {
                    soundManager.PlayButtonSound();
                    GamePausePanel.SetActive(true);
                    RewardedAdsShowPanel.SetActive(false);
                    TotalGoldGamePauseTxt.text = PlayerPrefs.GetInt("gold").ToString();
                    TotalDollorGamePauseTxt.text = PlayerPrefs.GetInt("dollor").ToString();
                    MainMenuManagerNew.RewardedIndex = 4;
                    AdsController.Instance.ShowUnityRewardedvideo();
                }
                else
                {
                    GetComponent<ShowToast>().MakeAToast("Video Not Ready");
                }
                break;
            // The sliders load the saved sensitivities, with defaults of 13 for up-down and 1.15
            // for left-right when nothing is saved.
            case 15://Open Settings And Close Game Pause Panel
                soundManager.PlayButtonSound();
                UpDownSlider.value = PlayerPrefs.GetFloat("udsens", 13f);
                LeftRightSlider.value = PlayerPrefs.GetFloat("lrsens", 1.15f);
                SettingPanel.SetActive(true);
                GamePausePanel.SetActive(false);
                break;
            // Saves both sensitivities and applies them to the controller at once, then returns to
            // the pause panel.
            case 16://Save Settings And Close Settings Panel
                soundManager.PlayButtonSound();

                PlayerPrefs.SetFloat("udsens", UpDownSlider.value);
                PlayerPrefs.SetFloat("lrsens", LeftRightSlider.value);

                heliController.upDownSens = UpDownSlider.value;
                heliController.LeftRightSens = LeftRightSlider.value;

                SettingPanel.SetActive(false);
                GamePausePanel.SetActive(true);
                break;
            // Press and release pair for bombs.
            case 17: //Drop Bomb         
                heliWeapons.isBombFire = true;
                MyCamera.GetComponent<CameraSmoothFollow>().ShouldCalculateAngle = true;
                break;
            case 18: // Do not Drop bomb
                heliWeapons.isBombFire = false;
                MyCamera.GetComponent<CameraSmoothFollow>().ShouldCalculateAngle = false;
                break;
            // Raises the completion request that Update acts on in the next GamePlay frame.
            case 19://When to Complete the mission
                isGameComplete = true;
                break;
            case 20: //Fire Medium Speed And Medium Damage Missile
                MyCamera.GetComponent<CameraSmoothFollow>().ShouldCalculateAngle = true;
                heliWeapons.MissileType = HeliWeapons.StingMissileType.MediumAndMediumSpeed;
                heliWeapons.isMissileFire = true;
                break;
            case 21: // do not Fire Medium Speed And Medium Damage Missile
                heliWeapons.isMissileFire = false;
                MyCamera.GetComponent<CameraSmoothFollow>().ShouldCalculateAngle = false;
                break;
            case 22:
                MyCamera.GetComponent<CameraSmoothFollow>().ShouldCalculateAngle = true;
                heliWeapons.MissileType = HeliWeapons.StingMissileType.FatAndSlow;
                heliWeapons.isMissileFire = true;
                break;
            case 23: // do not Fire Fat And Slow Missile
                heliWeapons.isMissileFire = false;
                MyCamera.GetComponent<CameraSmoothFollow>().ShouldCalculateAngle = false;
                break;
            // With enough dollars, buys 2 fast missiles. For example, 350 dollars at the default
            // price of 200 leaves 150. Without enough, it hides the HUD, opens the watch-video
            // panel and raises a pause.
            case 24:// Buy Fast Missiles
                soundManager.PlayButtonSound();
                if (PlayerPrefs.GetInt("dollor") >= FastMissileprice)
                {
                    heliWeapons.RocketsFast += 2;
                    PlayerPrefs.SetInt("dollor", PlayerPrefs.GetInt("dollor") - FastMissileprice);
                }
                else
                {
                    GamePlayePanel.SetActive(false);
                    Watch_Video_Panel.SetActive(true);
                    IsGamePause = true;
                }
                break;
            // Unlike the other purchases, this restores all three missile counts to the Start
            // snapshot for one MediumMissilePrice. The buy arrow is hidden whether or not the
            // purchase goes through.
            case 25://Buy Medium Missiles
                soundManager.PlayButtonSound();
                if (PlayerPrefs.GetInt("dollor") >= MediumMissilePrice)
                {
                    heliWeapons.RocketsMedium = TempMediumMissile;
                    heliWeapons.RocketsFast = TempFastMissile;
                    heliWeapons.RocketsSlow = TempSlowMissile;
                    PlayerPrefs.SetInt("dollor", PlayerPrefs.GetInt("dollor") - MediumMissilePrice);
                }
                else
                {
                    GamePlayePanel.SetActive(false);
                    Watch_Video_Panel.SetActive(true);
                    IsGamePause = true;
                }
                BuyMissileArrow.SetActive(false);
                break;
            // Buys 2 slow missiles for SlowMissilePrice, with the same video-panel fallback as
            // case 24.
            case 26: //Buy Slow Missiles
                soundManager.PlayButtonSound();
                if (PlayerPrefs.GetInt("dollor") >= SlowMissilePrice)
                {
                    heliWeapons.RocketsSlow += 2;
                    PlayerPrefs.SetInt("dollor", PlayerPrefs.GetInt("dollor") - SlowMissilePrice);
                }
                else
                {
                    GamePlayePanel.SetActive(false);
                    Watch_Video_Panel.SetActive(true);
                    IsGamePause = true;
                }
                break;
            // Closes only the video panel. The pause raised when it opened stays until Resume.
            case 27://Do not want watch Video
                Watch_Video_Panel.SetActive(false);
                soundManager.PlayButtonSound();
                break;
            // Plays a rewarded video for the shop, storing RewardedIndex 2 in MainMenuManagerNew.
            // Without a ready video it shows a toast and keeps the panel open.
            case 28://yes i want reward
                soundManager.PlayButtonSound();
                if (AdsController.Instance.IsUnityRewardedVideoReady())
                {
                    AdsController.Instance.ShowUnityRewardedvideo();
                    Watch_Video_Panel.SetActive(false);
                    MainMenuManagerNew.RewardedIndex = 2;
                }
                else
                {
                    GetComponent<ShowToast>().MakeAToast("Video Not Ready");
                }
                break;
            // A repair is used only when the "repair" pref is positive and health is below 50
            // percent. The count label is read again from the pref after the repair call. The
            // arrow is hidden either way.
            case 29://Emergency Repair
                soundManager.PlayButtonSound();
                if (PlayerPrefs.GetInt("repair") > 0 && valuesSettingScript.GetHealthPercentage() < 50)
                {
                    valuesSettingScript.PlayerEmergencyHealthRepair();
                    EmergencyRepairTxt.text = PlayerPrefs.GetInt("repair").ToString();
                }
                RepairArrow.SetActive(false);
                break;

            // Restores the Start missile snapshot at no cost. Case 36 does the same.
            case 30:

                heliWeapons.RocketsMedium = TempMediumMissile;
                heliWeapons.RocketsFast = TempFastMissile;
                heliWeapons.RocketsSlow = TempSlowMissile;
                break;
            // Switches every holder of the control mode (controller, camera, static and "control"
            // pref) to tilt, hides the joystick and height slider, and shows the forward button.
            case 31: // switch to tilt control
                print("Now control is tilt ");
                ControlIndex = 1;
                heliController.ControlIndex = 1;
                MyCamera.transform.GetComponent<CameraSmoothFollow>().controlIndex = 1;
                MainMenuManagerNew.ControlIndex = ControlIndex;
                PlayerPrefs.SetInt("control", 1);
                Joystick.SetActive(false);
                forwardBtnObj.SetActive(true);
                gameObject.GetComponent<CustomJoyStick>().enabled = false;
                ControlsParent.transform.GetChild(0).transform.gameObject.SetActive(false);
                ControlsParent.transform.GetChild(1).transform.gameObject.SetActive(true);
                heliController.HeightChangeSlider.transform.gameObject.SetActive(false);
                break;
            // Switches to joystick control everywhere, as case 31 does for tilt.
            case 32: // switch to joystick control
                print("Now control is joystick ");
                ControlIndex = 2;
                heliController.ControlIndex = 2;
                MyCamera.transform.GetComponent<CameraSmoothFollow>().controlIndex = 2;
                MainMenuManagerNew.ControlIndex = ControlIndex;
                PlayerPrefs.SetInt("control", 2);
                heliController.HeightChangeSlider.transform.gameObject.SetActive(true);
                // The vertical value follows the slider: 0.5 when it is at 0, otherwise 1. Cases
                // 37 and 38 use the same mapping.
                if (heliController.HeightChangeSlider.transform.GetComponent<Slider>().value == 0)
                {
                    heliController.JoyStickVerticalVal = 0.5f;
                }
                else
                {
                    heliController.JoyStickVerticalVal = 1f;
                }
                forwardBtnObj.SetActive(false);
                BackWardBtnObj.SetActive(false);
                gameObject.GetComponent<CustomJoyStick>().enabled = true;
                ControlsParent.transform.GetChild(0).transform.gameObject.SetActive(true);
                ControlsParent.transform.GetChild(1).transform.gameObject.SetActive(false);
                break;
            // The pref is stored inverted, with 0 meaning radio on and 1 meaning off, which
            // matches how Awake reads "isradio".
            case 33:
                // radio btn
                soundManager.ShouldPlayRandomSound = WirelessRadioToggle.GetComponent<Toggle>().isOn;
                if (WirelessRadioToggle.GetComponent<Toggle>().isOn)
                {
                    PlayerPrefs.SetInt("isradio", 0);
                }
                else
                {
                    PlayerPrefs.SetInt("isradio", 1);
                }
                break;
            // Background music follows the toggle's state. No pref is saved for it here.
            case 34:;
                if (MusicToggle.GetComponent<Toggle>().isOn)
                {
                    soundManager.IsShouldPlayBGMusic = MusicToggle.GetComponent<Toggle>().isOn;
                }
                else
                {
                    soundManager.IsShouldPlayBGMusic = false;
                }
                break;
            // Skipping a level calls case 3 right after starting the video, without waiting for
            // the video's result.
            case 35:
                if (AdsController.Instance.IsUnityRewardedVideoReady())
                {
                    AdsController.Instance.ShowUnityRewardedvideo();
                    Analytics.CustomEvent("Level is Skipped: " + MainMenuManagerNew.SelectedLevel);
                    OnBtnClick(3);
                }
                else
                {
                    GetComponent<ShowToast>().MakeAToast("Video Not Ready");
                }
                break;
            case 36:

                heliWeapons.RocketsMedium = TempMediumMissile;
                heliWeapons.RocketsFast = TempFastMissile;
                heliWeapons.RocketsSlow = TempSlowMissile;
                break;
            // Cases 37 and 38 flip the joystick vertical value between 1 and 0.5 and show the
            // opposite button, so only one height button is visible at a time.
            case 37:
                //When height cahnge btn is pressed
                heliController.JoyStickVerticalVal = 1f;
                HeightchangeSliderBtnUp.SetActive(false);
                HeightchangeSliderBtnDown.SetActive(true);

                break;
            case 38:
                heliController.JoyStickVerticalVal = 0.5f;
                HeightchangeSliderBtnUp.SetActive(true);
                HeightchangeSliderBtnDown.SetActive(false);

                break;

            // Logs any number with no case, so a button wired to the wrong number shows in the
            // console.
            default:
                Debug.Log("<color=red> Invalid btn number..., Please assign the number to button in GameManager.cs:   </color>" + BtnNumber);
                break;
        }

    }

    /// <summary>
    /// Below are the Function that are called on Pointer Up and Pointer down
    /// </summary>
    /// <param name="i"></param>
    /// 
    public void IsForward(int i)
    {
        // Pointer down passes 1 and any other value releases.
        if (i == 1)
        {
            heliController.IsForward = true;
        }
        else
        {
            heliController.IsForward = false;
        }
    }

    /// <summary>
    /// Nitro starts only when more than 15 percent of the fill remains, and it also holds forward.
    /// Releasing clears both flags, including forward.
    /// </summary>
    public void IsNitro(int i)
    {
        if (i == 1&& NitroRefillImg.fillAmount>0.15f)
        {
            heliController.IsNitro = true;
            heliController.IsForward = true;
        }
        else
        {
            heliController.IsNitro = false;
            heliController.IsForward = false;
        }
    }
    /// <summary>
    /// Pointer down passes 1 and any other value releases the backward flag.
    /// </summary>
    public void IsBackword(int i)
    {
        if (i == 1)
        {
            heliController.isBackword = true;
        }
        else
        {
            heliController.isBackword = false;
        }
    }
    /// <summary>
    /// Pointer down passes 1 and any other value releases the left flag.
    /// </summary>
    public void IsLeft(int i)
    {
        if (i == 1)
        {
            heliController.isLeft = true;
        }
        else
        {
            heliController.isLeft = false;
        }
    }
    /// <summary>
    /// Pointer down passes 1 and any other value releases the right flag.
    /// </summary>
    public void IsRight(int i)
    {
        if (i == 1)
        {
            heliController.isRight = true;
        }
        else
        {
            heliController.isRight = false;
        }
    }
    /// <summary>
    /// Pointer down passes 1 and any other value ends the height change.
    /// </summary>
    public void IsHeightChange(int i)
    {
        if (i == 1)
        {
            heliController.ChangeHeight = true;
        }
        else
        {
            heliController.ChangeHeight = false;
        }
    }


    /// <summary>
    /// Shows the text and hides it two seconds later. Each call starts its own timer, so an earlier
    /// timer can hide a newer message sooner.
    /// </summary>
    public void CallWaveText(string text)
    {
        print("wave start: " + text);
        WaveTextObj.GetComponent<Text>().text = text;
        WaveTextObj.SetActive(true);
        StartCoroutine(CallWaveTextFalse());
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so a pause with timeScale 0 holds the wave text on screen
    /// until play resumes.
    /// </summary>
    IEnumerator CallWaveTextFalse()
    {
        yield return new WaitForSeconds(2);
        WaveTextObj.SetActive(false);
    }
    public void ChangeActiveRing()
    {
    }

    /// <summary>
    /// The counts must already be set by SettingEnemiesCounter and Awake. Level 4 has a fixed
    /// checkpoint text. For a level outside 1 to 20 the string is left unchanged and whatever
    /// MissionMessage already held is returned.
    /// </summary>
    string MissionMessages(int level)
    {
        switch (level)
        {
            case 1:
                MissionMessage = "Mission: " + level + "       Destroy \n" + totalCheckPosts + " enemy checkposts \n" + totalTanks + " Enemy Tanks. \n" +
                  TotalWarships + " Warships \n" + TotalEnemiesHeli + " Enemy Helicopters\nGood Luck"; break;
            case 2:
                MissionMessage = "Mission: " + level + "       Destroy \n" + totalCheckPosts + " enemy checkposts \n" + totalTanks + " Enemy Tanks. \n" +
                  TotalWarships + " Warships \n" + TotalEnemiesHeli + " Enemy Helicopters\nGood Luck"; break;
            case 3:
                MissionMessage = "Mission: " + level + "       Destroy \n" + totalCheckPosts + " enemy checkposts \n" + totalTanks + " Enemy Tanks. \n" +
                   TotalWarships + " Warships \n" + TotalEnemiesHeli + " Enemy Helicopters\nGood Luck"; break;
            case 4:
                // The only briefing that names no counts.
                MissionMessage = "Mission: " + level + "       Stay in these Checkpoints at least for 5 seconds \n Good Luck"; break;
            case 5:
                MissionMessage = "Mission: " + level + "       Destroy \n" + totalCheckPosts + " enemy checkposts \n" + totalTanks + " Enemy Tanks. \n" +
                    TotalWarships + " Warships \n" + TotalEnemiesHeli + " Enemy Helicopters\nGood Luck"; break;
            case 6:
                MissionMessage = "Mission: " + level + "       Destroy \n" + totalCheckPosts + " enemy checkposts \n" + totalTanks + " Enemy Tanks. \n" +
                   TotalWarships + " Warships \n" + TotalEnemiesHeli + " Enemy Helicopters\nGood Luck"; break;
            case 7:
                MissionMessage = "Mission: " + level + "       Destroy \n" + totalCheckPosts + " enemy checkposts \n" + totalTanks + " Enemy Tanks. \n" +
                  TotalWarships + " Warships \n" + TotalEnemiesHeli + " Enemy Helicopters\nGood Luck"; break;
            case 8:
                MissionMessage = "Mission: " + level + "       Destroy \n" + totalCheckPosts + " enemy checkposts \n" + totalTanks + " Enemy Tanks. \n" +
                   TotalWarships + " Warships \n" + TotalEnemiesHeli + " Enemy Helicopters\nGood Luck"; break;
            case 9:
                MissionMessage = "Mission: " + level + "       Search and Destroy \n" + totalCheckPosts + " enemy checkposts \n" + totalTanks + " Enemy Tanks. \n" +
                    TotalWarships + " Cargo and Warships \n" + TotalEnemiesHeli + " Enemy Helicopters\nGood Luck"; break;
            case 10:
                MissionMessage = "Mission: " + level + "       Search and Destroy \n" + totalCheckPosts + " enemy checkposts \n" + totalTanks + " Enemy Tanks. \n" +
                  TotalWarships + " Cargo and Warships \n" + TotalEnemiesHeli + " Enemy Helicopters\n" + TargetsCounter + " checkpints. Good Luck"; break;
            case 11:
                MissionMessage = "Mission: " + level + "       Destroy \n" + totalCheckPosts + " enemy checkposts \n" + totalTanks + " Enemy Tanks. \n" +
                   TotalWarships + " Warships \n" + TotalEnemiesHeli + " Enemy Helicopters\nGood Luck"; break;
            case 12:
                MissionMessage = "Mission: " + level + "       Destroy \n" + totalCheckPosts + " enemy checkposts \n" + totalTanks + " Enemy Tanks. \n" +
                   TotalWarships + " Warships \n" + TotalEnemiesHeli + " Enemy Helicopters\n" + TargetsCounter + " checkpints and collect  " + RequiredSupples + " supplies Good Luck"; break;
            case 13:
                MissionMessage = "Mission: " + level + "       Destroy \n" + totalCheckPosts + " enemy checkposts \n" + totalTanks + " Enemy Tanks. \n" +
                  TotalWarships + " Warships \n" + TotalEnemiesHeli + " Enemy Helicopters\n Good Luck"; break;
            case 14:
                MissionMessage = "Mission: " + level + "       Destroy \n" + totalCheckPosts + " enemy checkposts \n" + totalTanks + " Enemy Tanks. \n" +
                   TotalWarships + " Warships \n" + TotalEnemiesHeli + " Enemy Helicopters\n" + TargetsCounter + " checkpints.  Good Luck"; break;
            case 15:
                MissionMessage = "Mission: " + level + "       Destroy \n" + totalCheckPosts + " enemy checkposts \n" + totalTanks + " Enemy Tanks. \n" +
                     TotalWarships + " Warships \n" + TotalEnemiesHeli + " Enemy Helicopters\nGood Luck"; break;
            case 16:
                MissionMessage = "Mission: " + level + "       Destroy \n" + totalCheckPosts + " enemy checkposts \n" + totalTanks + " Enemy Tanks. \n" +
                  TotalWarships + " Warships \n" + TotalEnemiesHeli + " Enemy Helicopters\n Good Luck"; break;
            case 17:
                MissionMessage = "Mission: " + level + "       Destroy \n" + totalCheckPosts + " enemy checkposts \n" + totalTanks + " Enemy Tanks. \n" +
                   TotalWarships + " Warships \n" + TotalEnemiesHeli + " Enemy Helicopters\n Good Luck"; break;
            case 18:
                MissionMessage = "Mission: " + level + "       Destroy \n" + totalCheckPosts + " enemy checkposts \n" + totalTanks + " Enemy Tanks. \n" +
                   TotalWarships + " Warships \n" + TotalEnemiesHeli + " Enemy Helicopters\n" + TargetsCounter + " checkpints and collect " + RequiredSupples + " supplies Good Luck"; break;
            case 19:
                MissionMessage = "Mission: " + level + "       Destroy \n" + totalCheckPosts + " enemy checkposts \n" + totalTanks + " Enemy Tanks. \n" +
                  TotalWarships + " Warships \n" + TotalEnemiesHeli + " Enemy Helicopters\n and collect  " + RequiredSupples + "  supplies Good Luck"; break;
            case 20:
                MissionMessage = "Mission: " + level + "       Destroy \n" + totalCheckPosts + " enemy checkposts \n" + totalTanks + " Enemy Tanks. \n" +
                  TotalWarships + " Warships \n" + TotalEnemiesHeli + " Enemy Helicopters\n" + TargetsCounter + " checkpints and collect  " + RequiredSupples + " supplies Good Luck"; break;
            default:
                break;
        }
        return MissionMessage;
    }
    /// <summary>
    /// Spawns one direction arrow at this GameObject's position with unit scale and points it at
    /// the given object. Every call adds a new arrow, even for the same target.
    /// </summary>
    public void AddGameObjectToList(GameObject EnemyToAdd)
    {
        GameObject arrow = Instantiate(DirArrowPrefab, transform.position, Quaternion.identity);
        arrow.transform.localScale = new Vector3(1, 1, 1);
        arrow.GetComponent<LookAtEnemyArrow>().TargetGameObject = EnemyToAdd;
    }
    /// <summary>
    /// Creates a new Java object on each call and calls its static ShowSuccess. AndroidJavaObject
    /// works only in an Android player.
    /// </summary>
    public void ShowSuccess()
    {
        AndroidJavaObject utils = new AndroidJavaObject(
                            "com.soldalix.fight.helicopter.Utils");
        utils.CallStatic("ShowSuccess");
    }

    /// <summary>
    /// Works like ShowSuccess but calls the static ShowFail, so it also needs an Android player.
    /// </summary>
    public void ShowFail()
    {
        AndroidJavaObject utils = new AndroidJavaObject(
                            "com.soldalix.fight.helicopter.Utils");
        utils.CallStatic("ShowFail");
    }
}
