// The overlay FUO that the main menu makes (scene 1). Its buttons are clicked at the rects its
// OnGUI draws on a 1920x1080 screen.
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class OverlayTests
    {
        const string SoundButton = "click 1600 980", ExitButton = "click 100 1000", PayButton = "click 100 100";

        static AudioSource[] Sources()
        {
            return Object.FindObjectsOfType<AudioSource>();
        }

        [Fact]
        public void SoundButtonSilencesEveryAudioSourceThenPlaysThem()
        {
            string off = Session.Run("call FUO.SSAD", "wait 0.1", "show", SoundButton, "wait 0.1", "prefs");
            Assert.Contains("gui: shardassets8", off);
            Assert.Contains("sounds=2", off);
            Assert.True(Sources().Length > 2);
            Assert.All(Sources(), a => Assert.True(a.volume == 0f && !a.isPlaying));

            string on = Session.Run("call FUO.SSAD", "wait 0.1", SoundButton, "wait 0.1", SoundButton, "prefs");
            Assert.Contains("sounds=1", on);
            Assert.All(Sources(), a => Assert.Equal(1f, a.volume));
            Assert.True(Object.FindObjectOfType<SoundManager>().BgMusic.isPlaying);
        }

        [Fact]
        public void ButtonsMakeTheirAndroidCallsOnlyWhileShown()
        {
            string output = Session.Run("wait 0.1", ExitButton, "call FUO.SSAD", ExitButton, PayButton, "call FUO.myshowpay", PayButton,
                "call FUO.myhidepay", PayButton, "call FUO.SSB", "click 100 500", "click 900 500", "click 1400 300",
                "call FUO.SSH", "call FUO.HSAD", "click 900 500", ExitButton, "show");

            foreach (string call in new[] { "ee", "ep", "pocA", "pocB", "pocC" })
            {
                Assert.Single(output.Split('\n'), l => l.Trim() == "Android com.zhang.fight.helicopter.Utils." + call + "()");
            }
            Assert.DoesNotContain("gui: ", output);
        }

        [Fact]
        public void GrantsComeOnlyFromARealPayment()
        {
            string output = Session.Run("call FUO.aG 50", "call FUO.ADDCASH 7000", "call MainMenuManagerNew.OnSuccessfulPayment 8",
                "call FUO.StartCoroutine aG 30", "call MainMenuManagerNew.StartCoroutine OnSuccessfulPayment 8", "wait 0.1", "prefs");
            Assert.Contains("call: FUO.aG is a payment's callback", output);
            Assert.Contains("call: MainMenuManagerNew.OnSuccessfulPayment is a payment's callback", output);
            Assert.Contains("call: MainMenuManagerNew.StartCoroutine is the engine's, not the game's", output);
            Assert.DoesNotContain("money=", output);
            Assert.DoesNotContain("gold=2", output);
            Assert.DoesNotContain("TotalCash=", output);

            // The device's callbacks after a payment, as only a test sends them.
            FUO overlay = FUO.get_tw();
            overlay.aG("50");
            overlay.aG("25");
            overlay.ADDCOINS("300");
            overlay.ADDCASH("7000");
            overlay.ADDCASH("1000");
            Assert.Equal(75, PlayerPrefs.GetInt("money"));
            Assert.Equal(300, PlayerPrefs.GetInt("TotalCoins"));
            Assert.Equal(8000, PlayerPrefs.GetInt("TotalCash"));
        }

        [Fact]
        public void PackageCheckFreezesTimeFiveSecondsAfterStart()
        {
            string output = Session.Run("wait 4.9", "show", "wait 0.2", "show");

            Assert.Equal(new[] { "1", "0" }, Regex.Matches(output, @"timeScale: (\S+)").Select(m => m.Groups[1].Value));
            Assert.Contains("Android android.app.Activity.getPackageName()", output);
        }
    }
}
