// Scene 1 with --old-menu: the older main menu, MainMenuManager, with the panels, helis, level
// buttons and store steps its handlers index, and buttons calling OnButtonClick with their numbers.
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    public static class OldMenuScene
    {
        const int HeliCount = 5, LevelCount = 10;

        public static void Build(Host host)
        {
            MenuScene.BuildSound();
            GameObject canvasObj = SceneKit.Obj("Canvas");
            canvasObj.AddComponent<Canvas>();
            MainMenuManager m = canvasObj.AddComponent<MainMenuManager>();
            Transform canvas = canvasObj.transform;

            // The main menu: play, the sound toggle (its on and off marks), links, exit, privacy.
            m.MainMenuPanel = SceneKit.Obj("MainMenuPanel", canvas);
            Transform menu = m.MainMenuPanel.transform;
            Btn("PlayBtn", menu, m, 1);
            Transform sound = Btn("SoundBtn", menu, m, 2).transform;
            m.SoundOn = SceneKit.Obj("SoundOn", sound);
            m.SoundOff = SceneKit.Obj("SoundOff", sound);
            Btn("MoreGamesBtn", menu, m, 4);
            Btn("RateUsBtn", menu, m, 5);
            Btn("ExitBtn", menu, m, 6);
            Btn("PrivacyBtn", menu, m, 24);
            Btn("ResetBtn", menu, m, 30);
            m.RemoveAdsBtn = Btn("RemoveAdsBtn", menu, m, 15).gameObject;
            m.BuyAllHeliBtn = Btn("BuyAllHeliBtn", menu, m, 17).gameObject;
            m.UnlockAllLevelsBtn = Btn("UnlockAllLevelsBtn", menu, m, 18).gameObject;

            m.Quitpanel = SceneKit.Obj("Quitpanel", canvas);
            Btn("QuitYesBtn", m.Quitpanel.transform, m, 7);
            Btn("QuitNoBtn", m.Quitpanel.transform, m, 8);

            // Heli selection: arrows, the current heli's specs, its lock, price and buy button, play and upgrade.
            m.vehicleGunSelpanel = SceneKit.Obj("vehicleGunSelpanel", canvas);
            Transform sel = m.vehicleGunSelpanel.transform;
            m.LeftBtn = Btn("LeftBtn", sel, m, 10);
            m.RightBtn = Btn("RightBtn", sel, m, 9);
            m.TotalCoinsTxt = SceneKit.Text("TotalCoinsTxt", sel);
            m.HeliLockImg = SceneKit.Obj("HeliLockImg", sel);
            m.HeliBuyBtn = Btn("HeliBuyBtn", sel, m, 14);
            m.HeliBuyBtnObj = m.HeliBuyBtn.gameObject;
            m.CurrentHeliPrice = SceneKit.Text("CurrentHeliPrice", m.HeliBuyBtnObj.transform);
            m.HeliPlayBtnObj = Btn("HeliPlayBtn", sel, m, 13).gameObject;
            m.UpgradeBtnObj = Btn("UpgradeBtn", sel, m, 25).gameObject;
            m.WatchAdBtn = Btn("WatchAdBtn", sel, m, 16);
            Btn("SelBackBtn", sel, m, 11);
            m.HeliSpecs = new GameObject[HeliCount];
            m.Helis = new GameObject[HeliCount];
            m.Heliprice = new[] { 0, 10000, 25000, 50000, 100000 };
            m.plyrs = new PlayerStore[HeliCount];
            Transform helis = SceneKit.Obj("Helis").transform;
            for (int h = 0; h < HeliCount; h++)
            {
                m.HeliSpecs[h] = SceneKit.Obj("HeliSpecs" + h, sel);
                m.Helis[h] = SceneKit.Obj("Heli" + h, helis);
                m.plyrs[h] = new PlayerStore
                {
                    stlth = Steps(h, 10, 10, 2000),
                    bultpwr = Steps(h, 10, 5, 3000),
                    mislpwr = Steps(h, 10, 5, 5000),
                };
            }

            // Level selection: one level button shown at a time, arrows, play and the level number field.
            m.LevelSelectionPanel = SceneKit.Obj("LevelSelectionPanel", canvas);
            Transform levels = m.LevelSelectionPanel.transform;
            m.levelLeftBtn = Btn("LevelLeftBtn", levels, m, 10);
            m.LevelRightBtn = Btn("LevelRightBtn", levels, m, 9);
            m.LevelBtnsObj = new GameObject[LevelCount];
            m.LevelButtons = new Button[LevelCount];
            for (int l = 0; l < LevelCount; l++)
            {
                int index = l;
                m.LevelButtons[l] = SceneKit.Button("Level" + (l + 1), levels, () => m.OnLevelSelectionBtnClick(index));
                m.LevelBtnsObj[l] = m.LevelButtons[l].gameObject;
            }
            Btn("LevelPlayBtn", levels, m, 12);
            Btn("LevelBackBtn", levels, m, 11);
            m.lvlnbr = SceneKit.Add<InputField>("lvlnbr", levels);

            // The store: coins, missiles, one slider, upgrade button and next price per upgrade.
            m.StorePannel = SceneKit.Obj("StorePannel", canvas);
            Transform store = m.StorePannel.transform;
            m.coinsInStoreTxt = SceneKit.Text("coinsInStoreTxt", store);
            m.TotalMissilesTxt = SceneKit.Text("TotalMissilesTxt", store);
            m.StealthUpdateSlider = Slider("StealthUpdateSlider", store, m.plyrs[0].stlth);
            m.BulletUpdateSlider = Slider("BulletUpdateSlider", store, m.plyrs[0].bultpwr);
            m.MissileUpdateSlider = Slider("MissileUpdateSlider", store, m.plyrs[0].mislpwr);
            m.StealthUpdateBtn = Btn("StealthUpdateBtn", store, m, 26);
            m.StealthPricetxt = SceneKit.Text("StealthPricetxt", m.StealthUpdateBtn.transform);
            m.BulletPowerUpdateBtn = Btn("BulletPowerUpdateBtn", store, m, 27);
            m.BulletPwrPricePxt = SceneKit.Text("BulletPwrPricePxt", m.BulletPowerUpdateBtn.transform);
            m.MissilePowerUpdateBtn = Btn("MissilePowerUpdateBtn", store, m, 28);
            m.MissilePwrPriceTxt = SceneKit.Text("MissilePwrPriceTxt", m.MissilePowerUpdateBtn.transform);
            Btn("SellMissilesBtn", store, m, 31);
            Btn("StoreBackBtn", store, m, 11);

            m.notEnoughCashPnl = SceneKit.Obj("notEnoughCashPnl", canvas, false);
            Btn("NotEnoughCashOkBtn", m.notEnoughCashPnl.transform, m, 29);
            m.LoadingPanel = SceneKit.Obj("LoadingPanel", canvas);

            // The privacy notice: its first page links the policy and goes on, the second accepts.
            m.PrivacyPanelMain = SceneKit.Obj("PrivacyPanelMain", canvas);
            m.PrivacyImg1 = SceneKit.Obj("PrivacyImg1", m.PrivacyPanelMain.transform);
            Btn("PrivacyPolicyBtn", m.PrivacyImg1.transform, m, 19);
            Btn("PrivacyNextBtn", m.PrivacyImg1.transform, m, 20);
            m.PrivacyImg2 = SceneKit.Obj("PrivacyImg2", m.PrivacyPanelMain.transform);
            Btn("PrivacyAcceptBtn", m.PrivacyImg2.transform, m, 21);
            Btn("PrivacyCloseBtn", m.PrivacyImg2.transform, m, 22);
            Btn("PrivacyOkBtn", m.PrivacyImg2.transform, m, 23);
        }

        static Button Btn(string name, Transform parent, MainMenuManager m, int number)
        {
            return SceneKit.Button(name, parent, () => m.OnButtonClick(number));
        }

        // Four upgrade steps: the first is where a heli starts (free), each next one costs twice the last.
        static Prices[] Steps(int heli, int value, int valueStep, int price)
        {
            var steps = new Prices[4];
            for (int s = 0; s < steps.Length; s++)
            {
                steps[s] = new Prices { values = value + valueStep * (s + heli), price = s == 0 ? 0 : price * (heli + 1) << (s - 1) };
            }
            return steps;
        }

        static Slider Slider(string name, Transform parent, Prices[] steps)
        {
            Slider slider = SceneKit.Add<Slider>(name, parent);
            slider.maxValue = steps.Length - 1;
            return slider;
        }
    }
}
