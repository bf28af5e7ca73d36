// The gameplay scene (scene 2): starting a level, flying, pause and settings, the control switch,
// radio and music, and the engine rules they rest on.
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class GameplayTests
    {
        // Past the first play, so the first-play tutorial stays out of the way.
        static string[] Level1 => Session.Saved(new[] { "--scene", "2", "--level", "1", "--heli", "0" }, "isTutorial=1");

        static HeliController Heli()
        {
            return Object.FindObjectOfType<HeliController>();
        }

        // Under joystick control Start itself presses "11", so play is on at once.
        // Also the rule that Awake waits for the whole scene: HeliWeapons (made before the camera)
        // finds the MainCamera in Awake, or its Update throws each frame.
        [Fact]
        public void StartsTheChosenLevelWithTheChosenHeliAtItsStart()
        {
            string output = Session.Run(Session.Saved(new[] { "--scene", "2", "--level", "7", "--heli", "3" }, "isTutorial=1", "unlockLevels=7", "3isLocked=no"),
                "wait 1", "show");

            Assert.DoesNotContain("Exception", output);
            Assert.Contains("state: GamePlay", output);
            Assert.Contains("text CurrentLevelTxt: Level: 7", output);
            Assert.Contains("text Target1Txt: Tanks: 0/7", output);
            Assert.DoesNotContain("Target2Txt", output);
            Assert.Contains("text CurrentBulletsTxt: 50", output);
            // What the screen and the speakers give.
            Assert.Contains("PauseBtn, FlareBtn, RepairBtn", output);
            Assert.Contains("slider playerHealthSlider: 1800 of 1800", output);
            Assert.Contains("player Heli3: at 3000,30,0 heading", output);
            Assert.Matches(@"camera Main Camera: at 300[\d.]+,3[\d.]+,-[\d.]+ heading [\d.]+ fov 50", output);
            Assert.Contains("sound BgMusic: BgMusic volume 1 pitch 1\n", output);
            GameObject player = GameObject.FindGameObjectsWithTag("Player").Single();
            Assert.Equal("Heli3", player.name);
            Assert.Equal(new Vector3(3000f, 30f, 0f), player.transform.position);
        }

        // A direct start goes through the overlay, whose package check stops time 5 s in, and refuses
        // what the saved prefs keep locked, saving nothing.
        [Fact]
        public void DirectStartsKeepTheChecks()
        {
            string output = Session.Run(Level1, "wait 4.9", "show", "wait 0.2", "show");
            Assert.Equal(new[] { "1", "0" }, Regex.Matches(output, @"timeScale: (\S+)").Select(m => m.Groups[1].Value));
            Assert.Single(Object.FindObjectsOfType<FUO>());

            string[] heli = Session.Saved(new[] { "--scene", "2", "--level", "1", "--heli", "14" }, "isTutorial=1");
            Assert.Contains("start refused: heli 14 is locked", Session.Run(heli, "show"));
            Assert.DoesNotContain("currentheli", File.ReadAllText(heli[heli.Length - 1]));
            string[] level = Session.Saved(new[] { "--scene", "3", "--level", "15" }, "unlockLevels=14");
            Assert.Equal("start refused: level 15 is locked", Session.Run(level, "show").Trim());
        }

        // call takes a method's arguments in order; what the host can't carry out it says, and goes on.
        [Fact]
        public void CallsTakeTheirArgumentsInOrderAndBadCommandsAreRefused()
        {
            string output = Session.Run(Level1, "call EffectsRig.Show Aids", "wait 0.1", "call enemycar.bulethit 0,0,0 30", "call enemycar.bulethit 30",
                "call enemycar.bulethit 1,2 30", "call GameManager.OnBtnClick x", "wait", "call GameManager.OnBtnClick 36", "show");

            Assert.Equal(70f, Object.FindObjectOfType<enemycar>().health);
            Assert.Contains("call: enemycar.bulethit takes 2 arguments", output);
            Assert.Contains("call: enemycar.bulethit cannot take '1,2 30'", output);
            Assert.Contains("call: no element calls GameManager.OnBtnClick x", output);
            Assert.Contains("wait: cannot carry out 'wait'", output);
            Assert.Contains("call: no element calls GameManager.OnBtnClick 36", output);
            Assert.Contains("scene: 2", output);
        }

        // No line or start option ends the host: a malformed line is refused, a loaded scene starts
        // before the next line, and a bad start option starts nothing.
        [Fact]
        public void NoLineOrStartOptionEndsTheHost()
        {
            string output = Session.Run("call enemycar", "call .bulethit 1", "key nosuch", "call MainMenuManagerNew.OnBtnClick 32", "key escape",
                "call MainMenuManagerNew.OnBtnClick 9", "show");
            Assert.Contains("call: Type.Method expected, not enemycar", output);
            Assert.Contains("call: Type.Method expected, not .bulethit", output);
            Assert.Contains("key: cannot carry out 'key nosuch'", output);
            Assert.Contains("panels: UpperbarPnl, EpisodesPanel", output);
            Assert.DoesNotContain("Exception", output);

            foreach (string[] args in new[] { new[] { "--scene", "4" }, new[] { "--heli" }, new[] { "--level", "x" }, new[] { "--prefs", "/nonexistent/prefs.txt" },
                new[] { "--prefs", "" }, new[] { "--prefs", Path.GetTempPath() }, Session.Saved(new[] { "--scene", "2", "--level", "21" }, "unlockLevels=25") })
            {
                Assert.StartsWith("start refused: ", Session.Run(args, "show"));
            }
        }

        [Fact]
        public void AfterTheFirstPlayTheMissionMessageWaitsForEleven()
        {
            string output = Session.Run(Session.Saved(new[] { "--scene", "2", "--level", "1", "--heli", "0" }, "isTutorial=1", "control=1"), "show", "call GameManager.OnBtnClick 11", "wait 0.1", "show");
            string[] shows = Session.Shows(output);

            Assert.Contains("state: GameStarting\npanels: MessagePanel", shows[0]);
            Assert.Contains("state: GamePlay\npanels: GamePlayePanel", shows[1]);
            Assert.Contains("text Target1Txt: 歼敌: 0/2", shows[1]);
        }

        [Fact]
        public void JoystickButtonsNitroAndHeightFlyTheHeli()
        {
            string joystick = Session.Run(Level1, "touch 300 400", "touch 330 460", "wait 1", "show");
            Assert.Contains("text Target1Txt: 歼敌: 0/2", joystick);
            Assert.Contains("gui: bg", joystick);
            Assert.DoesNotContain("text SpeedOfFighter: 0时速", joystick);
            Assert.InRange(Heli().transform.eulerAngles.y, 1f, 180f);

            // The stick keeps to its own finger while others land and lift: one that slides into
            // its zone after another lifted takes it; lifted outside the zone, it lets go though
            // another finger stays.
            CustomJoyStick stick = Object.FindObjectOfType<CustomJoyStick>();
            Session.Do("release", "touch 1500 400", "touch 1600 400 1", "release", "touch 300 400 1", "touch 340 400 1");
            Assert.Equal(40f / 60f, stick.Horizontal, 3);
            Session.Do("touch 1500 400", "touch 1000 400 1", "release 1", "wait 0.1");
            Assert.Equal(0f, stick.Horizontal);

            string[] tilt = Session.Saved(new[] { "--scene", "2", "--level", "1", "--heli", "0" }, "isTutorial=1", "control=1");
            string back = Session.Run(tilt, "call GameManager.OnBtnClick 11", "call GameManager.IsBackword 1", "call GameManager.IsLeft 1", "wait 1", "show");
            Assert.Contains("text SpeedOfFighter: 43时速", back);
            Assert.InRange(Heli().transform.eulerAngles.y, 180f, 359f);

            // Nitro doubles the forward acceleration until its bar runs out at 5 s; the climb
            // button raises the heli 8 a second, the hold button keeps it there.
            string output = Session.Run(Level1, "call GameManager.IsNitro 1", "call GameManager.IsRight 1", "wait 1", "show", "call GameManager.IsRight 0",
                "call GameManager.OnBtnClick 37", "play 5", "show", "call GameManager.OnBtnClick 38", "wait 1", "show");
            string[] shows = Session.Shows(output);
            Assert.Contains("text SpeedOfFighter: 108时速", shows[0]);
            Assert.Contains("text AltitudeOfFighter: 30米", shows[0]);
            Assert.Contains("text SpeedOfFighter: 162时速", shows[1]);
            Assert.Contains("text AltitudeOfFighter: 70米", shows[1]);
            Assert.Contains("text AltitudeOfFighter: 70米", shows[2]);
            Assert.False(Heli().IsNitro);
            Assert.InRange(Heli().transform.eulerAngles.y, 1f, 180f);
            Assert.InRange(Object.FindObjectOfType<GameManager>().NitroRefillImg.fillAmount, 0.1f, 0.3f);

            // Held down to 14 at level 1's start, near the world origin, where no ray meets
            // anything, the heli keeps its ceiling: the climb button takes it back up past 20.
            Session.Run(Level1, "call GameManager.IsHeightChange 1", "wait 2", "call GameManager.IsHeightChange 0",
                "call GameManager.OnBtnClick 37", "wait 2");
            Assert.InRange(Heli().transform.position.y, 25f, 31f);
            Assert.Equal(80f, Heli().HeliMaxHeight);
        }

        [Fact]
        public void PauseSettingsRestartNextAndHome()
        {
            string output = Session.Run(Level1, "call GameManager.OnBtnClick 1", "wait 0.1", "show", "call GameManager.OnBtnClick 15", "show",
                "slide LeftRightSlider 2", "call GameManager.OnBtnClick 16", "prefs", "call GameManager.OnBtnClick 5", "call GameManager.OnBtnClick 37", "wait 1", "show",
                "call GameManager.OnBtnClick 1", "wait 0.1", "call GameManager.OnBtnClick 2", "wait 0.1", "show", "app pause", "show",
                "call GameManager.OnBtnClick 4", "wait 0.1", "show");
            string[] shows = Session.Shows(output);

            Assert.Contains("timeScale: 0\nstate: GamePause\npanels: GamePausePanel", shows[0]);
            Assert.Contains("panels: SettingPanel", shows[1]);
            Assert.Contains("udsens=13\n", output);
            Assert.Contains("lrsens=2\n", output);
            Assert.Contains("timeScale: 1\nstate: GamePlay\npanels: GamePlayePanel", shows[2]);
            Assert.Contains("text AltitudeOfFighter: 38米", shows[2]);
            Assert.Contains("2 GamePlay", shows[3]);
            Assert.Contains("text AltitudeOfFighter: 30米", shows[3]);
            Assert.Contains("timeScale: 0\nstate: GamePause\npanels: GamePausePanel", shows[4]);
            Assert.Contains("1 MainMenu", shows[5]);
            Assert.Contains("panels: MainMenuPanel\n", shows[5]);
        }

        // Under tilt a higher left-right sensitivity, slid and saved in the settings, turns the heli further.
        [Fact]
        public void HigherLeftRightSensitivityTurnsFurtherUnderTilt()
        {
            string[] tilt = Session.Saved(new[] { "--scene", "2", "--level", "1", "--heli", "0" }, "isTutorial=1", "control=1");
            float Heading(string sens)
            {
                Session.Run(tilt, "call GameManager.OnBtnClick 11", "call GameManager.OnBtnClick 1", "wait 0.1", "call GameManager.OnBtnClick 15",
                    "slide LeftRightSlider " + sens, "call GameManager.OnBtnClick 16", "call GameManager.OnBtnClick 5", "tilt 0.05 0 0", "wait 1");
                return Heli().transform.eulerAngles.y;
            }
            Assert.InRange(Heading("3") - Heading("1.15"), 3f, 10f);
        }

        // The wave text's WaitForSeconds(2) and the Invoke that removes the other levels (0.7 s)
        // hold while the pause sets timeScale to 0.
        [Fact]
        public void TimersHoldWhilePaused()
        {
            Session.Run(Level1, "call GameManager.OnBtnClick 1", "wait 3");
            Assert.True(Play.GameplayScene.Levels[1]);
            string output = Session.Run(Level1, "call GameManager.CallWaveText Wave 1", "call GameManager.OnBtnClick 1", "wait 3",
                "call GameManager.OnBtnClick 5", "wait 0.1", "show", "wait 2.5", "show");
            string[] shows = Session.Shows(output);

            Assert.Contains("text WaveTextObj: Wave 1", shows[0]);
            Assert.DoesNotContain("WaveTextObj", shows[1]);
            Assert.False(Play.GameplayScene.Levels[1]);
            Assert.True(Play.GameplayScene.Levels[0]);
        }

        // A tilt start (saved control=1) disables the joystick, which the scripts still find;
        // after "32" it steers.
        [Fact]
        public void ControlSwitchRadioAndMusic()
        {
            string[] tilt = Session.Saved(new[] { "--scene", "2", "--level", "1", "--heli", "0" }, "isTutorial=1", "control=1");
            string output = Session.Run(tilt, "call GameManager.OnBtnClick 11", "wait 0.1", "show", "prefs", "call GameManager.OnBtnClick 1", "wait 0.1",
                "call GameManager.OnBtnClick 15", "call GameManager.OnBtnClick 32", "call GameManager.OnBtnClick 16", "call GameManager.OnBtnClick 5",
                "wait 0.1", "touch 300 400", "touch 270 460", "wait 1", "show", "prefs", "call GameManager.OnBtnClick 1", "wait 0.1",
                "call GameManager.OnBtnClick 15", "call GameManager.OnBtnClick 33", "call GameManager.OnBtnClick 34", "wait 0.1");
            string[] parts = output.Split("scene: ");

            Assert.DoesNotContain("Exception", output);
            Assert.Contains("control=1\n", parts[1]);
            Assert.DoesNotContain("gui: BgStatic", parts[1]);
            Assert.Contains("control=2\n", parts[2]);
            Assert.Contains("gui: BgStatic", parts[2]);
            Assert.Contains("isradio=0\n", parts[2]);
            Assert.InRange(Heli().transform.eulerAngles.y, 180f, 359f);

            // The toggles as the player leaves them: radio off, music off and back on.
            SoundManager sound = Object.FindObjectOfType<SoundManager>();
            Assert.Equal(1, PlayerPrefs.GetInt("isradio"));
            Assert.False(sound.RandomSoundSource.gameObject.activeSelf);
            Assert.False(sound.BgMusic.isPlaying);
            Session.Do("call GameManager.OnBtnClick 34", "wait 0.1");
            Assert.True(sound.BgMusic.isPlaying);
        }
    }
}
