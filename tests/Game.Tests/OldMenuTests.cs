// The older main menu (scene 1 with --old-menu).
using System.Linq;
using Xunit;

namespace Game.Tests
{
    public class OldMenuTests
    {
        static readonly string[] Old = { "--old-menu" };
        const string Menu = "call MainMenuManager.OnButtonClick ";

        // The level and heli chosen are the ones the gameplay scene plays.
        [Fact]
        public void HeliBoughtWithCoinsThenALevelLoadsTheGameplay()
        {
            string output = Session.Run(Old, Menu + "1", Menu + "9", "wait 0.05", "show", Menu + "11", Menu + "30", "wait 0.1", Menu + "1",
                Menu + "10", Menu + "9", Menu + "14", Menu + "13", Menu + "9", Menu + "12", "show", "prefs", "wait 0.1", "show");

            Assert.Contains("text TotalCoinsTxt: 0\ntext CurrentHeliPrice: 10000", output.Replace("\r", ""));
            Assert.Contains("HeliBuyBtn (off)", output);
            Assert.Contains("panels: LevelSelectionPanel, LoadingPanel", output);
            Assert.Contains("heli1=1", output);
            Assert.Contains("coins=240000", output);
            Assert.Contains("cHeli=1", output);
            Assert.Contains("cLevel=1", output);
            Assert.Equal(2, MainMenuManager.SelectedLevel);
            Assert.Contains("scene: 2 GamePlay", output);
            Assert.Contains("text CurrentLevelTxt: Level: 2\n", output);
            Assert.Equal("Heli1", UnityEngine.GameObject.FindGameObjectsWithTag("Player").Single().name);
        }

        [Fact]
        public void ArrowsStopAtTheEndsAndALockedLevelDoesNotLoad()
        {
            string output = Session.Run(Old, Menu + "1", "wait 0.05", Menu + "9", Menu + "9", Menu + "9", Menu + "9", Menu + "9", "show",
                Menu + "10", Menu + "10", Menu + "10", Menu + "10", Menu + "13", Menu + "9", Menu + "12", "show", Menu + "10", Menu + "10",
                "call MainMenuManager.OnLevelSelectionBtnClick 0", "show", "prefs");

            var menu = UnityEngine.Object.FindObjectOfType<MainMenuManager>();
            Assert.Contains("RightBtn (off), TotalCoinsTxt, HeliLockImg, HeliBuyBtn (off), CurrentHeliPrice, WatchAdBtn, SelBackBtn, HeliSpecs4", output);
            Assert.Equal(0, MainMenuManager.SelectedHeli);
            Assert.False(menu.levelLeftBtn.interactable);
            Assert.Contains("panels: LevelSelectionPanel, PrivacyPanelMain\n", output.Replace("\r", ""));
            Assert.Contains("panels: LevelSelectionPanel, LoadingPanel", output);
            Assert.Contains("cLevel=0", output);
        }

        [Fact]
        public void StoreUpgradesCostCoinsOrOpenNotEnoughCash()
        {
            string output = Session.Run(Old, Menu + "1", Menu + "25", "wait 0.05", "show", Menu + "26", "show", Menu + "29", Menu + "11",
                Menu + "11", Menu + "30", "wait 0.1", Menu + "1", Menu + "25", Menu + "26", Menu + "26", Menu + "26", Menu + "31", "wait 0.05", "show", "prefs");

            Assert.Contains("text StealthPricetxt: 2000", output);
            Assert.Contains("text BulletPwrPricePxt: 3000", output);
            Assert.Contains("text MissilePwrPriceTxt: 5000", output);
            Assert.Contains("text TotalMissilesTxt: 40", output);
            Assert.Contains("panels: StorePannel, notEnoughCashPnl", output);
            Assert.Contains("text coinsInStoreTxt: 235800", output);
            Assert.Contains("0stealth=3", output);
            Assert.Contains("totalmissiles=10", output);
            var menu = UnityEngine.Object.FindObjectOfType<MainMenuManager>();
            Assert.False(menu.StealthUpdateBtn.gameObject.activeSelf);
            Assert.Equal(3f, menu.StealthUpdateSlider.value);
            Assert.False(menu.notEnoughCashPnl.activeSelf);
        }

        [Fact]
        public void SoundToggleAndPrivacyPanel()
        {
            // Sound off keeps the music off; on again, it plays.
            string output = Session.Run(Old, "show", Menu + "20", Menu + "23", "show", Menu + "2", "wait 0.5", "prefs");
            Assert.False(UnityEngine.Object.FindObjectOfType<SoundManager>().BgMusic.isPlaying);
            output += Session.Run(Old, Menu + "2", Menu + "2", "wait 0.5", Menu + "19", Menu + "24");
            Assert.True(UnityEngine.Object.FindObjectOfType<SoundManager>().BgMusic.isPlaying);

            Assert.Contains("panels: MainMenuPanel, PrivacyPanelMain", output);
            Assert.Contains("panels: MainMenuPanel\n", output.Replace("\r", ""));
            Assert.Contains("sound=1", output);
            Assert.Contains("OpenURL: http://privacy.example/privacy/index.html", output);
            var menu = UnityEngine.Object.FindObjectOfType<MainMenuManager>();
            Assert.Equal(0, UnityEngine.PlayerPrefs.GetInt("sound"));
            Assert.True(menu.SoundOn.activeSelf);
            Assert.False(menu.SoundOff.activeSelf);
            Assert.True(menu.PrivacyPanelMain.activeSelf && menu.PrivacyImg1.activeSelf && !menu.PrivacyImg2.activeSelf);
        }

        [Fact]
        public void BackWalksToTheExitCall()
        {
            string output = Session.Run(Old, Menu + "1", Menu + "13", "key escape", "show", "key escape", "key escape", Menu + "6");

            Assert.Contains("panels: vehicleGunSelpanel", output);
            Assert.Equal(3, output.Split("Utils.MyExit()").Length);
        }
    }
}
