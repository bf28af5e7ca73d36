// The main menu (scene 1).
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class MenuTests
    {
        [Fact]
        public void FirstRunSeedsProgressAndShowsTheFirstHeli()
        {
            string output = Session.Run("show", "prefs");

            Assert.Contains("text TotalDollorsMainMenuTxt: 5,000", output);
            Assert.Contains("text HeliNameTxt: 飞鹰", output);
            Assert.Contains("text HeliLVTxt: Lv.  1", output);
            Assert.Contains("text HeliHPTxt: 1,000", output);
            Assert.Contains("text HleiTopSpeedTxt: 250", output);
            Assert.Contains("text HeliTurnRateTxt: 45", output);
            Assert.Contains("0isLocked=no", output);
            for (int i = 1; i <= 30; i++)
            {
                Assert.Contains("\n" + i + "isLocked=yes", output);
            }
            Assert.Contains("unlockLevels=1", output);
            Assert.Contains("control=2", output);
            Assert.Contains(".show_menu()", output);
        }

        const string Menu = "call MainMenuManagerNew.OnBtnClick ";
        const string Store = "call MainMenuManagerNew.OnInApppurchaseBtnClick ";

        [Fact]
        public void ChaptersMissionsAndDifficultySetTheReward()
        {
            string output = Session.Run(Menu + "9", "show", Menu + "601", "show", Menu + "23", "show");
            output += Session.Run(Session.Saved(new string[0], "unlockLevels=16"), Menu + "9", Menu + "502", "show", Menu + "616");

            Assert.Contains("text EpisodesTitleTxt: MISSIONS", output);
            Assert.Contains("text MissionDescriptionTxt: Mission 1", output);
            Assert.Contains("text missionRewardsTxt: 10,000", output);
            Assert.Contains("text missionRewardsTxt: 15,000", output);
            Assert.Contains("Toast Created: More Levels are COMING SOON", output);
            Assert.Contains("Level16, Label, Level17 (off), Label, Lock", output);

            // A chapter reads done only once the next one is unlocked.
            Assert.Contains("Chapter1, Label, Chapter2 (off), Label, Lock", output);
            Assert.Contains("Chapter2, Label, Done, Chapter3, Label, Chapter3Levels", output);
        }

        [Fact]
        public void GunshipSelectionShowsALockedHeliWithItsPrice()
        {
            string output = Session.Run(Menu + "32", Menu + "34", "show");

            Assert.Contains("text HeliNameTxt: 光辉战机", output);
            Assert.Contains("text HeliHPTxt: 1,200", output);
            Assert.Contains("text HeliPriceTxt: 25,000", output);
            var menu = UnityEngine.Object.FindObjectOfType<MainMenuManagerNew>();
            Assert.True(menu.BuyBtnHeliSelNewObject.activeSelf);
            Assert.False(menu.StartMissionBtnObj.activeSelf);
        }

        [Fact]
        public void BuyingAGunshipTakesItsPriceOrOpensNotEnoughCash()
        {
            string poor = Session.Run(Menu + "32", Menu + "34", Menu + "35", "show", "prefs");
            Assert.Contains("NotEnoughCashPanel", poor);
            Assert.Contains("1isLocked=yes", poor);

            string rich = Session.Run(Menu + "54", Menu + "26", "wait 0.1", Menu + "32", Menu + "56", Menu + "34", Menu + "35", "prefs");
            Assert.DoesNotContain("call:", rich);
            Assert.Contains("dollor=9875000", rich);
            Assert.Contains("1isLocked=no", rich);
            Assert.Contains("currentheli=1", rich);
        }

        [Fact]
        public void TrialIsOfferedOnlyForTheTrialHelis()
        {
            string output = Session.Run(Menu + "32", Menu + "34", Menu + "36", "prefs");

            Assert.Contains("call: TrialBtnHeliSelNew is not on screen", output);
            Assert.DoesNotContain("trial1=", output);
            Assert.Contains("1isLocked=yes", output);
        }

        [Fact]
        public void StartingAMissionLoadsTheGameplaySceneWithItsChoices()
        {
            string output = Session.Run(Session.Saved(new string[0], "unlockLevels=4"), Menu + "9", Menu + "603", Menu + "24", Menu + "32", Menu + "16",
                "wait 0.5", "show", "wait 0.5", "show");
            string loading = output.Substring(0, output.LastIndexOf("scene: "));

            Assert.Contains("scene: 1 MainMenu", loading);
            Assert.Contains("LoadingPanel", loading);
            Assert.Contains("text missionRewardsTxt: 6,000", loading);
            Assert.Contains("scene: 2 GamePlay", output);
            Assert.Contains("text CurrentLevelTxt: Level: 3", output);
            Assert.Equal(2f, MainMenuManagerNew.LevelDifficulty);
            Assert.Equal(6000, MainMenuManagerNew.LevelReward);

            Session.Run("call MainMenuManagerNew.GoToTutorialScene 1");
            Assert.False(UnityEngine.Object.FindObjectOfType<MainMenuManagerNew>().TutorialMessageBox.activeSelf);
        }

        [Fact]
        public void SettingsSaveSoundAndControlsAndResetSeedsAgain()
        {
            string output = Session.Run(Menu + "54", Menu + "51", Menu + "49", "prefs", Menu + "26", "wait 0.1", "prefs", Menu + "54", Menu + "55",
                "wait 0.1", "prefs");

            Assert.Contains("sound=1", output);
            Assert.Contains("control=1", output);
            Assert.Contains("dollor=9900000", output);
            Assert.Contains("unlockLevels=25", output);
            Assert.EndsWith("control=2\ndollor=5000\nisradio=1\nunlockLevels=1\n", output.Replace("\r", ""));
        }

        [Fact]
        public void GoldTradesForDollarsOnlyWhenThereIsEnough()
        {
            string output = Session.Run(Menu + "9", Menu + "19", Store + "10", Store + "9", "key escape", "key escape", Menu + "54", Menu + "26",
                "wait 0.1", Menu + "7", Menu + "19", Store + "13", Store + "11", Store + "10", Store + "9", Menu + "21", Store + "29", "prefs");

            Assert.Contains("Toast Created: Not Enough Gold", output);
            Assert.Contains("dollor=12850000", output);
            Assert.Contains("gold=0", output);
            Assert.Equal(2, output.Split("Not Enough Gold").Length - 1);
            Assert.Contains("call: WatchVideoForDollorsBtn is not on screen", output);
            Assert.Contains("Toast Created: Video Not Ready", output);
        }

        [Fact]
        public void RateUsStarsOpenTheStoreOrThank()
        {
            string output = Session.Run(Menu + "37", Menu + "39", Menu + "42", Menu + "39", Menu + "37", Menu + "44", Menu + "39");

            Assert.Contains("Toast Created: Please select the stars for rating", output);
            Assert.Contains("Toast Created: Thank you for your feedback", output);
            Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=", output);

            string later = Session.Run(Menu + "54", Menu + "26", "wait 1", "show");
            Assert.Contains("RateUsPanel", later);
        }

        [Fact]
        public void BackWalksToTheExitCallAndQuitEnds()
        {
            string output = Session.Run(Menu + "9", "key escape", "show", "key escape", Menu + "1", Menu + "29", "show");

            Assert.Contains("panels: MainMenuPanel", output);
            Assert.Contains(".MyExit()", output);
            Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=", output);
            Assert.Contains("Application.Quit", output);
            Assert.DoesNotContain("scene: 1", output.Substring(output.IndexOf("Application.Quit")));
        }

        [Fact]
        public void ExclusiveMissionPicksItsLevelThenTheGunship()
        {
            string output = Session.Run(Session.Saved(new string[0], "unlockLevels=4"), Menu + "8", "show", Menu + "45", "show");
            output += Session.Run(Menu + "10", "show");

            Assert.Contains("text EpisodesTitleTxt: EXCLUSIVE MISSION", output);
            Assert.Contains("text MissionDescriptionTxt: Mission 7", output);
            Assert.Contains("text EpisodesTitleTxt: GUNSHIP SELECTION", output);
            Assert.Contains("CompetitionModePanel", output);
        }
    }
}
