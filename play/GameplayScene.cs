// Scene 2, the gameplay scene: GameManager with its values, sound, joystick and UI, the helis, the
// chase camera, and levels 1 to 20 with the enemies GameManager counts, as the saved scene holds them.
// Other parts of this class (GameplayScene.*.cs) add the fighting, paths, tutorial and effects.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    public static partial class GameplayScene
    {
        // Helis 0..14: the trial helis 8 and 14 included (the menu's list gives HP for 0..7 only).
        public const int HeliCount = 15, LevelCount = 20;

        // Shared with the other parts; set anew on each load.
        public static GameManager Manager;
        public static SoundManager Sound;
        public static Transform Canvas;
        public static GameObject Heli;
        public static HeliWeapons Weapons;
        public static GameObject[] Levels;
        public static Camera MainCamera;

        // The fire buttons' refill images (bullet, bomb, medium, fast, slow) and the height slider.
        static Image[] refills;
        static GameObject heightSlider;

        // Per level: the tag GameManager counts, the enemies' name, and how many stand there.
        static readonly (string tag, string name, int count)[] LevelEnemies =
        {
            ("enemyheli", "EnemyHeli", 2), ("enemyheli", "EnemyHeli", 5), ("enemyheli", "EnemyHeli", 4),
            ("enemyheli", "EnemyHeli", 4), ("enemyheli", "EnemyHeli", 4), ("enemyheli", "EnemyHeli", 4),
            ("tank", "Tank", 7), ("enemyheli", "EnemyHeli", 6), ("enemyheli", "EnemyHeli", 6),
            ("enemyheli", "EnemyHeli", 5), ("enemyheli", "EnemyHeli", 9), ("enemyheli", "EnemyHeli", 15),
            ("enemyheli", "EnemyHeli", 9), ("enemyheli", "EnemyHeli", 10), ("enemyheli", "EnemyHeli", 16),
            ("truck", "Truck", 5), (null, null, 0), ("warship", "Warship", 12), ("enemy", "OilRig", 4), (null, null, 0),
        };

        // Each heli's health, as the menu's heli list gives its HP.
        static readonly float[] HeliHealth = { 1000, 1200, 1500, 1800, 2000, 1200, 1400, 1800 };

        public static void Build(Host host)
        {
            BuildManager();
            BuildSound();
            BuildUi();
            BuildHelis();
            BuildLevels();
            BuildCamera();
            BuildResources();
            BuildCombat();
            BuildPaths();
            BuildEffects();
            BuildTutorial();
        }

        // GameManager's object also holds ValuesSettingScript (woken after GameManager, so it reads
        // the level GameManager settles), CustomJoyStick and ShowToast.
        static void BuildManager()
        {
            GameObject go = SceneKit.Obj("GameManager");
            Manager = go.AddComponent<GameManager>();
            Manager.CurrentLvl = 1;
            Manager.ControlIndex = 1;
            ValuesSettingScript values = go.AddComponent<ValuesSettingScript>();
            for (int h = 0; h < HeliCount; h++)
            {
                // Helis past the list keep PlayerParameters' default health.
                values.playerParameters.Add(new PlayerParameters { PlayerHealth = h < HeliHealth.Length ? HeliHealth[h] : 1200, BombPower = 60 });
            }
            for (int l = 0; l < LevelCount; l++)
            {
                values.enemiesParameters.Add(new EnemiesParameters());
                values.HeliMinMaxHeight.Add(new PlayerMinMaxHeight { MinHeliHeight = 10, maxHeliHeight = 80 });
            }
            SceneKit.Wire(go.AddComponent<CustomJoyStick>(), go.transform);
            go.AddComponent<ShowToast>();
            Manager.EnemyRocket = SceneKit.Prefab("EnemyRocket");
            Manager.flares = SceneKit.Prefab("Flares");
            Manager.DirArrowPrefab = SceneKit.Prefab("DirArrow", p =>
            {
                p.AddComponent<LookAtEnemyArrow>();
                SceneKit.Obj("Arrow", p.transform);
            });
            GameObject ads = SceneKit.Obj("AdsManager");
            ads.AddComponent<AdsController>();
            ads.AddComponent<AdCallBacks>();
            ads.AddComponent<InitializeAds>();
            SceneKit.Add<Ad_Ids>("Ad_Ids").ShowDebugs = true;
        }

        static void BuildSound()
        {
            GameObject go = SceneKit.Obj("SoundManager");
            go.tag = "soundmanager";
            Sound = go.AddComponent<SoundManager>();
            Transform t = go.transform;
            Sound.BgMusic = Source("BgMusic", t, 60f, true);
            Sound.buttonclick = Source("buttonclick", t, 0.2f, false);
            Sound.HeliAlarmSound = Source("HeliAlarmSound", t, 2f, true);
            Sound.MissileAlertSnd = Source("MissileAlertSnd", t, 2f, true);
            Sound.BulletFireSnd = Source("BulletFireSnd", t, 0.3f, false);
            Sound.BombFireSound = Source("BombFireSound", t, 1f, false);
            Sound.MissileFireSoundFast = Source("MissileFireSoundFast", t, 1f, false);
            Sound.MissileFireSoundMedium = Source("MissileFireSoundMedium", t, 1f, false);
            Sound.MissileFireSoundSlow = Source("MissileFireSoundSlow", t, 1f, false);
            Sound.RandomSoundSource = SceneKit.Add<AudioSource>("RandomSoundSource", t);
            Sound.RandomSoundSource.playOnAwake = false;
            Sound.BulletShootSound = new[] { SceneKit.Clip("BulletShoot", 0.3f) };
            Sound.BlastSound = new[] { SceneKit.Clip("Blast", 2f) };
            Sound.bulletPassingSound = new[] { SceneKit.Clip("BulletPassing", 0.5f) };
            Sound.GamePlayRandomSounds = new[] { SceneKit.Clip("Radio1", 4f), SceneKit.Clip("Radio2", 4f), SceneKit.Clip("Radio3", 4f) };
            Sound.audioSource = SceneKit.Prefab("SoundSource", p =>
            {
                p.AddComponent<AudioSource>();
                p.AddComponent<AutoDestroySoundSource>();
            });
            SceneKit.Wire(Sound, t);
        }

        // SoundManager's sources play only when it tells them (not on awake).
        static AudioSource Source(string name, Transform parent, float length, bool loop)
        {
            AudioSource source = SceneKit.Add<AudioSource>(name, parent);
            source.clip = SceneKit.Clip(name, length);
            source.loop = loop;
            source.playOnAwake = false;
            return source;
        }

        // The canvas: each panel holds the fields GameManager shows with it, and the children it
        // indexes (the target slots' texts, the fire buttons' refill images, the two control buttons).
        static void BuildUi()
        {
            GameManager m = Manager;
            GameObject canvasObj = SceneKit.Obj("Canvas");
            canvasObj.AddComponent<Canvas>();
            Canvas = canvasObj.transform;
            Fields(Canvas, "MessagePanel GamePlayePanel GamePausePanel SettingPanel GameCompletePanel GameFailPanel",
                "RewardedAdsShowPanel Watch_Video_Panel LoadingImg TutorialObj TutorialGUIPnl");
            Fields(m.MessagePanel.transform, "messageTxt");
            Btn("NextBtn", m.MessagePanel.transform, 11);

            Transform play = m.GamePlayePanel.transform;
            Fields(play, "CurrentLevelTxt SpeedOfFighter AltitudeOfFighter CurrentBulletsTxt RemainingFastMissilesTxt",
                "RemainingMediumMissilesTxt RemainingSlowMissilesTxt RemainingBombsTxt PlayerSpeedTxt EmergencyRepairTxt",
                "destroyRewardTxt WaveTextObj playerHealthSlider FlareLoadingImg MissileAlertImg BuyMissileArrow RepairArrow",
                "Joystick forwardBtnObj BackWardBtnObj NitroButton RemainingChkPts targetWaitTimerbar TargetTextsActObj");
            m.destroyRewardTxt.gameObject.AddComponent<Animator>();
            m.WaveTextObj.AddComponent<Text>();
            m.NitroRefillImg = SceneKit.Add<Image>("NitroRefillImg", m.NitroButton.transform);
            m.RemainingCheckPointsTxt = SceneKit.Text("RemainingCheckPointsTxt", m.RemainingChkPts.transform);
            SceneKit.Obj("Fill", m.targetWaitTimerbar.transform);
            m.GameCompleteButton = Btn("GameCompleteButton", play, 19);
            m.GameCompleteButton.SetActive(false);
            Btn("PauseBtn", play, 1);
            Btn("FlareBtn", play, 12);
            Btn("RepairBtn", play, 29);
            Btn("BuyFastMissilesBtn", play, 24);
            Btn("BuyMediumMissilesBtn", play, 25);
            Btn("BuySlowMissilesBtn", play, 26);
            // The hold buttons: pointer down and up.
            SceneKit.Hold(m.forwardBtnObj, () => Manager.IsForward(1), () => Manager.IsForward(0));
            SceneKit.Hold(m.BackWardBtnObj, () => Manager.IsBackword(1), () => Manager.IsBackword(0));
            SceneKit.Hold(m.NitroButton, () => Manager.IsNitro(1), () => Manager.IsNitro(0));
            SceneKit.Hold(SceneKit.Obj("LeftBtn", play), () => Manager.IsLeft(1), () => Manager.IsLeft(0));
            SceneKit.Hold(SceneKit.Obj("RightBtn", play), () => Manager.IsRight(1), () => Manager.IsRight(0));

            // Slot i shows the i-th target GameManager lists, its text as child 0.
            string[] targets = { "AlliesTxt", "checkpostsTxt", "TanksTxt", "enemiesTxt", "EnemyHeliTxt", "warshipsTxt", "AntinasTxt", "TrucksTxt", "TurretsTxt" };
            for (int i = 0; i < targets.Length; i++)
            {
                Transform slot = SceneKit.Obj("Target" + (i + 1), m.TargetTextsActObj.transform).transform;
                typeof(GameManager).GetField(targets[i]).SetValue(m, SceneKit.Text("Target" + (i + 1) + "Txt", slot));
            }

            // Fire buttons in their slots (rt), each with child 0's child 0 its refill image.
            refills = new Image[5];
            m.BulletFireBtnObject = FireButton("BulletFireBtn", play, 0, 7);
            m.BombFireBtnObject = FireButton("BombFireBtn", play, 1, 17);
            m.MediumMissileBtn = FireButton("MediumMissileBtn", play, 2, 20);
            m.FastMissileBtn = FireButton("FastMissileBtn", play, 3, 9);
            m.SlowMissileBtn = FireButton("SlowMissileBtn", play, 4, 22);

            // The heli's height slider (joystick control) with its climb and hold buttons.
            heightSlider = SceneKit.Obj("HeightChangeSlider", play);
            heightSlider.AddComponent<Slider>();
            SceneKit.Hold(heightSlider, () => Manager.IsHeightChange(1), () => Manager.IsHeightChange(0));
            m.HeightchangeSliderBtnUp = Btn("HeightchangeSliderBtnUp", heightSlider.transform, 37);
            m.HeightchangeSliderBtnDown = Btn("HeightchangeSliderBtnDown", heightSlider.transform, 38);

            Fields(m.GamePausePanel.transform, "TotalGoldGamePauseTxt TotalDollorGamePauseTxt");
            Buttons(m.GamePausePanel.transform, ("ResumeBtn", 5), ("RestartBtn", 2), ("HomeBtn", 4), ("SettingsBtn", 15), ("WatchVideoBtn", 14));
            Buttons(m.GameCompletePanel.transform, ("NextLevelBtn", 3), ("RestartBtn", 2), ("HomeBtn", 4));
            Buttons(m.GameFailPanel.transform, ("RestartBtn", 2), ("HomeBtn", 4), ("SkipLevelBtn", 35));
            Buttons(m.Watch_Video_Panel.transform, ("NoVideoBtn", 27), ("WatchVideoBtn", 28));
            Fields(m.GameCompletePanel.transform, "RewardGoldTxt DestroyRewardTxtLevComp AmmoCostTxt TotalLevelRewardCompleteTxt",
                "TotalGoldGameCmpltTxt TotalDollorGameCmpltTxt");
            Fields(m.GameFailPanel.transform, "DestroyRewardGameOverTxt AmmoCostGameOvrTxt TotalLevelRewardFailTxt",
                "TotalGoldGameOvrTxt TotalDollorGameOvrTxt TotalRewardGameCompleteTxt");
            Fields(m.RewardedAdsShowPanel.transform, "RewardedBtn");
            Btn("SkipBtn", m.RewardedAdsShowPanel.transform, 13);
            // An interstitial each time the complete or the fail panel shows; both start hidden.
            m.GameCompletePanel.AddComponent<LevelInter>();
            m.GameFailPanel.AddComponent<LevelInter>();
            m.GameCompletePanel.SetActive(false);
            m.GameFailPanel.SetActive(false);

            // Settings: the sensitivity sliders, the control buttons (child 0 shown under joystick
            // control, child 1 under tilt), music and radio toggles.
            Transform settings = m.SettingPanel.transform;
            Fields(settings, "UpDownSlider LeftRightSlider ControlsParent MusicToggle WirelessRadioToggle");
            m.UpDownSlider.minValue = 1f;
            m.UpDownSlider.maxValue = 25f;
            m.LeftRightSlider.minValue = 0.1f;
            m.LeftRightSlider.maxValue = 3f;
            Btn("TiltControlBtn", m.ControlsParent.transform, 31);
            Btn("JoystickControlBtn", m.ControlsParent.transform, 32);
            SceneKit.Toggle(m.MusicToggle, () => Manager.OnBtnClick(34), true);
            SceneKit.Toggle(m.WirelessRadioToggle, () => Manager.OnBtnClick(33));
            Btn("SaveBtn", settings, 16);
        }

        // For each named field of GameManager: an object of that name under parent, with the
        // component the field's type asks for.
        static void Fields(Transform parent, params string[] lists)
        {
            foreach (string list in lists)
            {
                foreach (string name in list.Split(' '))
                {
                    FieldInfo f = typeof(GameManager).GetField(name);
                    GameObject go = SceneKit.Obj(name, parent);
                    f.SetValue(Manager, f.FieldType == typeof(GameObject) ? go : (object)go.AddComponent(f.FieldType));
                }
            }
        }

        static GameObject Btn(string name, Transform parent, int number)
        {
            return SceneKit.Button(name, parent, () => Manager.OnBtnClick(number)).gameObject;
        }

        static void Buttons(Transform parent, params (string name, int number)[] buttons)
        {
            foreach (var b in buttons)
            {
                Btn(b.name, parent, b.number);
            }
        }

        // A fire button: held down it fires (number), let go it stops (number + 1).
        static GameObject FireButton(string name, Transform parent, int slot, int number)
        {
            GameObject go = SceneKit.Obj(name, parent);
            SceneKit.Hold(go, () => Manager.OnBtnClick(number), () => Manager.OnBtnClick(number + 1));
            Manager.rt[slot] = go.AddComponent<RectTransform>();
            refills[slot] = SceneKit.Add<Image>("Fill", SceneKit.Obj("Refill", go.transform).transform);
            return go;
        }

        // Every heli stands in Helis[]; the selected one (as GameManager picks it) is equipped:
        // HeliController on the root, the model as child 0 holding HeliWeapons, PlayerHeightSetting.
        static void BuildHelis()
        {
            int selected = MainMenuManagerNew.SelectedLevel == 0 ? Manager.CurrentHeli : MainMenuManagerNew.currentSelectedheli;
            Heli = null;
            Manager.Helis = new GameObject[HeliCount];
            for (int h = 0; h < HeliCount; h++)
            {
                GameObject heli = SceneKit.Obj("Heli" + h);
                heli.tag = "Player";
                Manager.Helis[h] = heli;
                if (h == selected)
                {
                    Equip(heli);
                }
            }
        }

        static void Equip(GameObject heli)
        {
            Heli = heli;
            HeliController c = heli.AddComponent<HeliController>();
            c.HeightChangeSlider = heightSlider;
            c.Explosion = Explosion("HeliExplosion", 4f);
            // HeliController flies it by its velocity.
            Rigidbody body = heli.AddComponent<Rigidbody>();
            body.useGravity = false;
            body.constraints = RigidbodyConstraints.FreezeRotation;
            heli.AddComponent<BoxCollider>().size = new Vector3(6f, 3f, 10f);
            Transform model = SceneKit.Obj("Model", heli.transform).transform;

            Weapons = SceneKit.Add<HeliWeapons>("HeliWeapons", model);
            Transform w = Weapons.transform;
            Weapons.FireBulletsPivot = Pivots(w, "BulletPivot", new Vector3(1.5f, -1f, 3f), new Vector3(-1.5f, -1f, 3f));
            Weapons.FireBombPivot = Pivots(w, "BombPivot", new Vector3(0f, -1.5f, 0f));
            Weapons.FireStingMissilePivot = Pivots(w, "MissilePivot", new Vector3(2f, -1f, 1f), new Vector3(-2f, -1f, 1f));
            Weapons.AllMissiles = new[] { SceneKit.Prefab("FastMissile"), SceneKit.Prefab("MediumMissile"), SceneKit.Prefab("SlowMissile") };
            Weapons.MuzzlePrefab = SceneKit.Obj("Muzzle", w);
            Weapons.BulletRefillImage = refills[0];
            Weapons.MediumMissileRefillImage = refills[2];
            Weapons.FastMissileRefillImage = refills[3];
            Weapons.SlowMissileRefillImage = refills[4];
            Weapons.TargetLockedTexture = new Texture2D(2, 2) { name = "TargetLocked" };
            Weapons.TargetLockOnTexture = new Texture2D(2, 2) { name = "TargetLockOn" };
            Weapons.layerMask = 1 << LayerMask.NameToLayer("enemy");
            Weapons.maxDistance = 300f;
            Weapons.AutoDetectEnemies = true; // locks on to enemies ahead: missiles home on them
            Weapons.BulletReloadTime = 0.1f;
            Weapons.BombReloadTime = 1f;
            Weapons.RocketReloadTime = 1f;

            // Rays ahead, ahead and down, and down: obstacles within reach lower the ceiling.
            PlayerHeightSetting height = SceneKit.Add<PlayerHeightSetting>("PlayerHeightSetting", heli.transform);
            height.layerMask = ~(1 << 2); // all but "Ignore Raycast": shots and checkpoints are no obstacles
            Pivots(height.transform, "Dir", new Vector3(0f, 0f, 10f), new Vector3(0f, -7f, 7f), new Vector3(0f, -10f, 0f));
        }

        static GameObject[] Pivots(Transform parent, string name, params Vector3[] places)
        {
            var pivots = new GameObject[places.Length];
            for (int i = 0; i < places.Length; i++)
            {
                pivots[i] = SceneKit.Obj(name + (i + 1), parent);
                pivots[i].transform.localPosition = places[i];
            }
            return pivots;
        }

        // Levels 1 to 20 (inactive until GameManager wakes the chosen one) 500 apart, each with its
        // start in PlayerPositions and its enemies ahead of it.
        static void BuildLevels()
        {
            Manager.Environment = SceneKit.Obj("Environment");
            Transform starts = SceneKit.Obj("PlayerPositions").transform;
            Levels = new GameObject[LevelCount];
            Manager.levels = Levels;
            Manager.PlayerPosition = new GameObject[LevelCount];
            for (int l = 0; l < LevelCount; l++)
            {
                Vector3 origin = new Vector3(500f * l, 0f, 0f);
                Levels[l] = SceneKit.Obj("Level" + (l + 1), null, false);
                Levels[l].transform.position = origin;
                Manager.PlayerPosition[l] = SceneKit.Obj("PlayerPosition" + (l + 1), starts);
                Manager.PlayerPosition[l].transform.position = origin + new Vector3(0f, 30f, 0f);
                var e = LevelEnemies[l];
                for (int i = 0; i < e.count; i++)
                {
                    float y = e.tag == "enemyheli" ? 40f : 0f;
                    Enemy(Levels[l].transform, e.name + (i + 1), e.tag, new Vector3(i % 4 * 40f - 60f, y, 150f + i / 4 * 60f));
                }
            }
        }

        // A plain enemy: its name, the tag GameManager counts, a collider.
        public static GameObject Enemy(Transform level, string name, string tag, Vector3 localPosition)
        {
            GameObject go = SceneKit.Obj(name, level);
            go.tag = tag;
            go.transform.localPosition = localPosition;
            go.AddComponent<BoxCollider>().size = new Vector3(8f, 4f, 12f);
            return go;
        }

        // Made after the helis: their HeliWeapons find it in Awake, once the whole scene exists.
        static void BuildCamera()
        {
            GameObject go = SceneKit.Obj("Main Camera");
            go.tag = "MainCamera";
            MainCamera = go.AddComponent<Camera>();
            go.AddComponent<CameraSmoothFollow>().playerCar = Heli != null ? Heli.transform : null;
            go.AddComponent<Crosshair>();
        }

        static void BuildResources()
        {
            SceneKit.Resource("aim1", new Texture2D(2, 2));
            SceneKit.Resource("aim2", new Texture2D(2, 2));
            SceneKit.Resource("Bullets/EnemyBullet1", SceneKit.Prefab("EnemyBullet1"));
            foreach (string bomb in new[] { "BBlue1", "BGreen2", "BPink3", "BRedish4", "BBlueO5", "BGreenO6", "BPinkO7", "BRedishO8" })
            {
                SceneKit.Resource("Bullets/EnemyBullet" + bomb, SceneKit.Prefab("EnemyBullet" + bomb));
            }
        }
    }
}
