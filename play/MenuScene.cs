// Scene 1, the main menu: the objects MainMenuManagerNew and the scripts beside it look up, with the
// child structure its handlers index and buttons calling their handlers, as the saved scene holds them.
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    public static class MenuScene
    {
        const int Chapters = 5, LevelsPerChapter = 6, HeliCount = 8;

        public static void Build(Host host)
        {
            Camera camera = SceneKit.Add<Camera>("Main Camera");
            camera.gameObject.tag = "MainCamera";
            SceneKit.Add<CSVReading>("CSVReading");
            BuildSound();
            GameObject ads = SceneKit.Obj("AdsManager");
            ads.AddComponent<AdsController>();
            ads.AddComponent<AdCallBacks>();
            ads.AddComponent<InitializeAds>();
            SceneKit.Add<Ad_Ids>("Ad_Ids").ShowDebugs = true;
            SceneKit.Add<PlayServicesManager>("PlayServicesManager");
            InAppHandler store = SceneKit.Add<InAppHandler>("InAppHandler");

            GameObject canvasObj = SceneKit.Obj("Canvas");
            canvasObj.AddComponent<Canvas>();
            canvasObj.AddComponent<ShowToast>();
            MainMenuManagerNew m = canvasObj.AddComponent<MainMenuManagerNew>();
            Transform canvas = canvasObj.transform;
            m.MainCamera = camera;
            m.ButtonClick = new[] { new Sprite { name = "ButtonSelected" }, new Sprite { name = "ButtonNormal" } };
            m.ButtonHighlightColor = new[]
            {
                Color.white, new Color(0.5f, 0.5f, 0.5f), Color.white, new Color(0.4f, 1f, 0.4f), new Color(1f, 0.85f, 0f),
            };

            // The main menu: totals, the current heli's stats, and the gunship selection bar.
            m.MainMenuPanel = SceneKit.Obj("MainMenuPanel", canvas);
            Transform menu = m.MainMenuPanel.transform;
            m.Main_UPer_Bar = SceneKit.Obj("Main_UPer_Bar", menu);
            m.TotalDollorsMainMenuTxt = SceneKit.Text("TotalDollorsMainMenuTxt", m.Main_UPer_Bar.transform);
            m.TotalGoldMainMenuTxt = SceneKit.Text("TotalGoldMainMenuTxt", m.Main_UPer_Bar.transform);
            m.TotalDiamondsMainMenuTxt = SceneKit.Text("TotalDiamondsMainMenuTxt", m.Main_UPer_Bar.transform);
            m.Main_Bottom_Bar = SceneKit.Obj("Main_Bottom_Bar", menu);
            Btn("StoreBtn", m.Main_UPer_Bar.transform, m, "7");
            Transform bottom = m.Main_Bottom_Bar.transform;
            Btn("MissionsBtn", bottom, m, "9");
            Btn("GunshipsBtn", bottom, m, "32");
            Btn("ExclusiveMissionsBtn", bottom, m, "8");
            Btn("CompetitionBtn", bottom, m, "10");
            Btn("SettingsBtn", bottom, m, "54");
            Btn("RateUsBtn", bottom, m, "37");
            Btn("MoreGamesBtn", bottom, m, "1");
            Btn("ExitBtn", bottom, m, "29");
            Transform stats = SceneKit.Obj("HeliStats", menu).transform;
            m.HeliNameTxt = SceneKit.Text("HeliNameTxt", stats);
            m.HeliLVTxt = SceneKit.Text("HeliLVTxt", stats);
            m.HeliHPTxt = SceneKit.Text("HeliHPTxt", stats);
            m.HleiTopSpeedTxt = SceneKit.Text("HleiTopSpeedTxt", stats);
            m.HeliTurnRateTxt = SceneKit.Text("HeliTurnRateTxt", stats);

            m.CentreBarMainMenuPnl = SceneKit.Obj("CentreBarMainMenuPnl", menu);
            Transform centre = m.CentreBarMainMenuPnl.transform;
            m.HeliPrevBtnNew = Btn("HeliPrevBtnNew", centre, m, "33");
            m.HeliNextBtnNew = Btn("HeliNextBtnNew", centre, m, "34");
            m.StartMissionBtnObj = Btn("StartMissionBtn", centre, m, "16").gameObject;
            m.BuyBtnHeliSelNewObject = Btn("BuyBtnHeliSelNew", centre, m, "35").gameObject;
            m.TrialBtnHeliSelNewObject = Btn("TrialBtnHeliSelNew", centre, m, "36").gameObject;
            m.TrialArrowDir = SceneKit.Obj("TrialArrowDir", centre);
            m.HeliPriceTxt = SceneKit.Text("HeliPriceTxt", SceneKit.Obj("HeliPrice", centre).transform);
            m.MissionDetailPnl = SceneKit.Obj("MissionDetailPnl", centre, false);
            Transform detail = m.MissionDetailPnl.transform;
            m.MissionDescriptionTxt = SceneKit.Text("MissionDescriptionTxt", detail);
            m.MissionObjectivesTxt = SceneKit.Text("MissionObjectivesTxt", detail);
            m.missionRewardsTxt = SceneKit.Text("missionRewardsTxt", detail);
            m.difficultyEasyBtn = Btn("difficultyEasyBtn", detail, m, "22");
            m.difficultyNormalBtn = Btn("difficultyNormalBtn", detail, m, "23");
            m.difficultyhardBtn = Btn("difficultyhardBtn", detail, m, "24");
            Btn("NextBtn", detail, m, "32");

            m.UpperbarPnl = SceneKit.Obj("UpperbarPnl", canvas);
            m.EpisodesTitleTxt = SceneKit.Text("EpisodesTitleTxt", m.UpperbarPnl.transform);
            m.TotalDollorsUpperbarTxt = SceneKit.Text("TotalDollorsUpperbarTxt", m.UpperbarPnl.transform);
            Btn("DollarStoreBtn", m.UpperbarPnl.transform, m, "19");
            m.TotalGoldInUpperBarTxt = SceneKit.Text("TotalGoldInUpperBarTxt", m.UpperbarPnl.transform);
            Btn("GoldStoreBtn", m.UpperbarPnl.transform, m, "18");

            BuildChapters(m, canvas);
            BuildSpecialMissions(m, canvas);
            m.CompetitionModePanel = SceneKit.Obj("CompetitionModePanel", canvas);
            BuildCurrencyShop(m, canvas, store);
            BuildShopBar(m, canvas);

            // The older store panel, kept hidden: its heli arrows, buy and trial buttons, locked helis 1..7.
            m.StorePanel = SceneKit.Obj("StorePanel", canvas);
            Transform oldStore = m.StorePanel.transform;
            m.HeliPrevBtn = Btn("HeliPrevBtn", oldStore, m, "12");
            m.HeliNextBtn = Btn("HeliNextBtn", oldStore, m, "11");
            m.BuyHeliBtn = Btn("BuyHeliBtn", oldStore, m, "25");
            m.TrialBtnObj = Btn("TrialBtn", oldStore, m, "28").gameObject;
            m.LockedHeliBtnsParent = SceneKit.Obj("LockedHeliBtnsParent", oldStore);
            for (int n = 1; n < HeliCount; n++)
            {
                Btn("LockedHeli" + n, m.LockedHeliBtnsParent.transform, m, (800 + n).ToString());
            }

            m.SettingPanel = SceneKit.Obj("SettingPanel", canvas);
            Transform settings = m.SettingPanel.transform;
            m.SoundOnBtnObj = Btn("SoundOnBtn", settings, m, "51").gameObject;
            m.SoundOffBtnObj = Btn("SoundOffBtn", settings, m, "52").gameObject;
            m.JoystickControlBtn = Btn("JoystickControlBtn", settings, m, "49").gameObject;
            m.TiltControlBtn = Btn("TiltControlBtn", settings, m, "50").gameObject;
            Btn("ResetBtn", settings, m, "55");
            Btn("DeveloperBtn", settings, m, "26");
            m.NotEnoughCashPanel = SceneKit.Obj("NotEnoughCashPanel", canvas);
            Btn("OkBtn", m.NotEnoughCashPanel.transform, m, "27");
            m.BuyNewPlanePnl = SceneKit.Obj("BuyNewPlanePnl", canvas);
            Btn("CloseBtn", m.BuyNewPlanePnl.transform, m, "56");

            m.RateUsPanel = SceneKit.Obj("RateUsPanel", canvas);
            Transform stars = SceneKit.Obj("Stars", m.RateUsPanel.transform).transform;
            m.StarsBtns = new Button[5];
            for (int s = 0; s < 5; s++)
            {
                m.StarsBtns[s] = Btn("Star" + (s + 1), stars, m, (40 + s).ToString());
            }
            Btn("SubmitBtn", m.RateUsPanel.transform, m, "39");

            m.QuitPanel = SceneKit.Obj("QuitPanel", canvas, false);
            m.TutorialMessageBox = SceneKit.Obj("TutorialMessageBox", canvas);
            SceneKit.Button("TutorialYesBtn", m.TutorialMessageBox.transform, () => m.GoToTutorialScene(0));
            SceneKit.Button("TutorialNoBtn", m.TutorialMessageBox.transform, () => m.GoToTutorialScene(1));

            // The 3D helis shown in gunship selection, one per heli in CSVReading.
            m.HeliCopterParent = SceneKit.Obj("HeliCopterParent");
            m.AllHelis = new GameObject[HeliCount];
            for (int h = 0; h < HeliCount; h++)
            {
                m.AllHelis[h] = SceneKit.Obj("Heli" + h, m.HeliCopterParent.transform);
            }

            m.missionDetails = new MissionDetails[Chapters * LevelsPerChapter];
            for (int l = 1; l <= m.missionDetails.Length; l++)
            {
                m.missionDetails[l - 1] = new MissionDetails
                {
                    DifficultyLevel = 3,
                    Mission = "Mission " + l,
                    Objectives = "Objective " + l,
                    Rewards1 = 1000 * l,
                    Rewards2 = 1500 * l,
                    Rewards3 = 2000 * l,
                };
            }
            SceneKit.Wire(m, canvas);
        }

        static Button Btn(string name, Transform parent, MainMenuManagerNew m, string number)
        {
            return SceneKit.Button(name, parent, () => m.OnBtnClick(number));
        }

        // The menu's SoundManager (the older menu uses the same).
        internal static void BuildSound()
        {
            GameObject go = SceneKit.Obj("SoundManager");
            go.tag = "soundmanager";
            SoundManager sound = go.AddComponent<SoundManager>();
            sound.BgMusic = Source("BgMusic", go.transform, SceneKit.Clip("MenuMusic", 60f), true);
            sound.buttonclick = Source("buttonclick", go.transform, SceneKit.Clip("ButtonClick", 0.2f), false);
            sound.audioSource = SceneKit.Prefab("SoundSource", p =>
            {
                p.AddComponent<AudioSource>();
                p.AddComponent<AutoDestroySoundSource>();
            });
            SceneKit.Wire(sound, go.transform);
        }

        // SoundManager's sources play only when it tells them (not on awake).
        static AudioSource Source(string name, Transform parent, AudioClip clip, bool loop)
        {
            AudioSource source = SceneKit.Add<AudioSource>(name, parent);
            source.clip = clip;
            source.loop = loop;
            source.playOnAwake = false;
            return source;
        }

        // Act pages of chapter buttons ("500" + chapter; child 1 a lock, child 2 a done mark, hidden
        // until the menu marks the chapter done), and the chapters' level pages (level buttons
        // "600" + level; child 1 a lock) under EpisodesPanel's child 0.
        static void BuildChapters(MainMenuManagerNew m, Transform canvas)
        {
            m.EpisodesPanel = SceneKit.Obj("EpisodesPanel", canvas);
            Transform content = SceneKit.Obj("Content", m.EpisodesPanel.transform).transform;
            Transform pages = SceneKit.Obj("LevelPages", content).transform;
            SceneKit.Obj("Background", content);
            SceneKit.Obj("Header", content);
            Btn("BackBtn", content, m, "15");
            m.EpisodesActPanel = SceneKit.Obj("EpisodesActPanel", canvas);
            m.EpisodeActTitleTxt = SceneKit.Text("EpisodeActTitleTxt", m.EpisodesActPanel.transform);
            // The act pages of chapter buttons stand beside the level pages, as chapter tabs.
            Transform acts = SceneKit.Obj("Chapters", content).transform;
            m.EpisodeActPrevPageBtn = Btn("EpisodeActPrevPageBtn", acts, m, "14");
            m.EpisodeActNextPageBtn = Btn("EpisodeActNextPageBtn", acts, m, "13");
            m.EpisodesActPages = new GameObject[2];
            m.EpisodesActAllBtns = new GameObject[Chapters];
            for (int p = 0; p < m.EpisodesActPages.Length; p++)
            {
                m.EpisodesActPages[p] = SceneKit.Obj("ActPage" + (p + 1), acts);
            }
            for (int c = 0; c < Chapters; c++)
            {
                Button act = Btn("Chapter" + (c + 1), m.EpisodesActPages[c < 3 ? 0 : 1].transform, m, (500 + c).ToString());
                SceneKit.Obj("Label", act.transform);
                SceneKit.Obj("Lock", act.transform);
                SceneKit.Obj("Done", act.transform, false);
                m.EpisodesActAllBtns[c] = act.gameObject;
            }

            m.EpisodesPages = new GameObject[Chapters];
            for (int c = 0; c < Chapters; c++)
            {
                m.EpisodesPages[c] = SceneKit.Obj("Chapter" + (c + 1) + "Levels", pages);
                for (int l = 1; l <= LevelsPerChapter; l++)
                {
                    int level = c * LevelsPerChapter + l;
                    Button b = Btn("Level" + level, m.EpisodesPages[c].transform, m, (600 + level).ToString());
                    SceneKit.Obj("Label", b.transform);
                    SceneKit.Obj("Lock", b.transform);
                }
            }
        }

        // Child 0 holds the four exclusive missions "45".."48", each with child 2 its lock.
        static void BuildSpecialMissions(MainMenuManagerNew m, Transform canvas)
        {
            m.SpecialMissionsPanel = SceneKit.Obj("SpecialMissionsPanel", canvas);
            Transform missions = SceneKit.Obj("Missions", m.SpecialMissionsPanel.transform).transform;
            for (int s = 0; s < 4; s++)
            {
                Button b = Btn("ExclusiveMission" + (s + 1), missions, m, (45 + s).ToString());
                SceneKit.Obj("Icon", b.transform);
                SceneKit.Obj("Label", b.transform);
                SceneKit.Obj("Lock", b.transform);
            }
        }

        // Child 0 the tabs "18".."21"; INAPP_PANEl's four pages: gold packs (the store), dollar packs
        // for gold and a video, diamonds, and the consumables with the unlock-all offers.
        static void BuildCurrencyShop(MainMenuManagerNew m, Transform canvas, InAppHandler store)
        {
            m.CurrencyShopPanel = SceneKit.Obj("CurrencyShopPanel", canvas);
            Transform shop = m.CurrencyShopPanel.transform;
            Transform tabs = SceneKit.Obj("Tabs", shop).transform;
            string[] tabNames = { "GoldTab", "DollarTab", "DiamondTab", "ConsumableTab" };
            for (int t = 0; t < 4; t++)
            {
                Btn(tabNames[t], tabs, m, (18 + t).ToString());
            }
            m.INAPP_PANEl = SceneKit.Obj("INAPP_PANEl", shop);
            Transform inapp = m.INAPP_PANEl.transform;
            Transform gold = SceneKit.Obj("GoldPacks", inapp).transform;
            for (int g = 1; g <= 8; g++)
            {
                int pack = g;
                SceneKit.Button("GoldPack" + g, gold, () => store.BuyGold(pack));
            }
            Transform dollars = SceneKit.Obj("DollarPacks", inapp, false).transform;
            for (int d = 10; d <= 13; d++)
            {
                string number = d.ToString();
                SceneKit.Button("DollarPack" + number, dollars, () => m.OnInApppurchaseBtnClick(number));
            }
            m.WatchVideoForDollorsBtn = SceneKit.Button("WatchVideoForDollorsBtn", dollars, () => m.OnInApppurchaseBtnClick("9"));
            SceneKit.Obj("DiamondPacks", inapp, false);
            Transform consumables = SceneKit.Obj("Consumables", inapp, false).transform;
            m.UnlockAllAircraftsBtn = SceneKit.Button("UnlockAllAircraftsBtn", consumables).gameObject;
            m.UnlockAllLevelsBtn = SceneKit.Button("UnlockAllLevelsBtn", consumables).gameObject;
            SceneKit.Button("WatchVideoForGoldBtn", consumables, () => m.OnInApppurchaseBtnClick("29"));
        }

        // Shop_Bar's GetChild(0) four deep holds one button per heli, calling "800" + n.
        static void BuildShopBar(MainMenuManagerNew m, Transform canvas)
        {
            m.Shop_Bar = SceneKit.Obj("Shop_Bar", canvas);
            Transform t = m.Shop_Bar.transform;
            foreach (string level in new[] { "Scroll View", "Viewport", "Content", "Helis" })
            {
                t = SceneKit.Obj(level, t).transform;
            }
            for (int h = 0; h < HeliCount; h++)
            {
                Btn("HeliBtn" + h, t, m, (800 + h).ToString());
            }
        }
    }
}
