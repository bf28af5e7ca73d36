// Ads, sign-in and store services (job G20).
using Xunit;

namespace Game.Tests
{
    public class ServicesTests
    {
        [Fact]
        public void AdsControllerIsKeptAcrossASceneLoadAndItsCopyGoes()
        {
            string output = Session.Run("call AdCallBacks.ShowAdMobInterstial", "wait 6", "show",
                "call MainMenuManagerNew.OnBtnClick 26", "wait 0.1", "show");

            Assert.Contains("Calling :- ShowAdMobInterstial", output);
            Assert.Contains("timeScale: 0", output);
            Assert.EndsWith("timeScale: 1", output.Substring(0, output.LastIndexOf("panels:")).TrimEnd());
            AdsController[] kept = UnityEngine.Object.FindObjectsOfType<AdsController>();
            Assert.Single(kept);
            Assert.Same(AdsController.Instance, kept[0]);
            Assert.True(kept[0].GetInstanceID() < UnityEngine.Object.FindObjectOfType<MainMenuManagerNew>().GetInstanceID());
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
