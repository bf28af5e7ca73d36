// Ads, sign-in and store services.
using Xunit;

namespace Game.Tests
{
    public class ServicesTests
    {
        [Fact]
        public void AdsControllerIsKeptAcrossASceneLoadAndItsCopyGoes()
        {
            string output = Session.Run("call AdCallBacks.ShowAdMobInterstial", "wait 0.5", "call MainMenuManagerNew.OnBtnClick 54",
                "call MainMenuManagerNew.OnBtnClick 26", "wait 0.1", "show");

            Assert.Contains("Calling :- ShowAdMobInterstial", output);
            Assert.Equal(3, output.Split("Ads Initialized").Length);
            AdsController[] kept = UnityEngine.Object.FindObjectsOfType<AdsController>();
            Assert.Single(kept);
            Assert.Same(AdsController.Instance, kept[0]);
            Assert.True(kept[0].GetInstanceID() < UnityEngine.Object.FindObjectOfType<MainMenuManagerNew>().GetInstanceID());
        }

        // InitializeAds starts the ads with the scene; LevelInter asks for an interstitial when
        // the fail panel shows, and only then (the panels start hidden).
        [Fact]
        public void TheFailPanelAsksForAnInterstitial()
        {
            string output = Session.Run(Session.Saved(new[] { "--scene", "2", "--level", "1", "--heli", "0" }, "isTutorial=1"),
                "wait 0.5", "call ValuesSettingScript.SetPlayerDamage 990", "wait 3.5", "show");
            string afterStart = output.Substring(output.IndexOf("Ads Initialized"));

            Assert.Contains("panels: GameFailPanel", afterStart);
            Assert.Equal(2, output.Split("Calling :- ShowAdMobInterstial").Length);
        }

        [Fact]
        public void ResetStatusDeletesEveryPref()
        {
            string output = Session.Run("call AdCallBacks.ResetStatus", "prefs");

            Assert.DoesNotContain("isLocked", output);
            Assert.DoesNotContain("dollor=", output);
        }
    }
}
