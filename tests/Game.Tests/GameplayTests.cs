// The gameplay scene (scene 2): jobs G1, G2, G7, G9, and the engine rules they rest on.
using System.Linq;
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
            string output = Session.Run(Session.Saved(new[] { "--scene", "2", "--level", "7", "--heli", "3" }, "isTutorial=1"), "wait 1", "show");

            Assert.DoesNotContain("Exception", output);
            Assert.Contains("state: GamePlay", output);
            Assert.Contains("text CurrentLevelTxt: Level: 7", output);
            Assert.Contains("text Target1Txt: Tanks: 0/7", output);
            Assert.DoesNotContain("Target2Txt", output);
            Assert.Contains("text CurrentBulletsTxt: 50", output);
            GameObject player = GameObject.FindGameObjectsWithTag("Player").Single();
            Assert.Equal("Heli3", player.name);
            Assert.Equal(new Vector3(3000f, 30f, 0f), player.transform.position);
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

            string back = Session.Run(Level1, "call GameManager.IsBackword 1", "call GameManager.IsLeft 1", "wait 1", "show");
            Assert.Contains("text SpeedOfFighter: 43时速", back);
            Assert.InRange(Heli().transform.eulerAngles.y, 180f, 359f);

            // Nitro doubles the forward acceleration until its bar runs out at 5 s; the climb
            // button raises the heli 8 a second, the hold button keeps it there.
            string output = Session.Run(Level1, "call GameManager.IsNitro 1", "call GameManager.IsRight 1", "wait 1", "show", "call GameManager.IsRight 0",
                "call GameManager.OnBtnClick 37", "wait 5", "show", "call GameManager.OnBtnClick 38", "wait 1", "show");
            string[] shows = Session.Shows(output);
            Assert.Contains("text SpeedOfFighter: 108时速", shows[0]);
            Assert.Contains("text AltitudeOfFighter: 30米", shows[0]);
            Assert.Contains("text SpeedOfFighter: 162时速", shows[1]);
            Assert.Contains("text AltitudeOfFighter: 70米", shows[1]);
            Assert.Contains("text AltitudeOfFighter: 70米", shows[2]);
            Assert.False(Heli().IsNitro);
            Assert.InRange(Heli().transform.eulerAngles.y, 1f, 180f);
            Assert.InRange(Object.FindObjectOfType<GameManager>().NitroRefillImg.fillAmount, 0.1f, 0.3f);
        }

        [Fact]
        public void PauseSettingsRestartNextAndHome()
        {
            string output = Session.Run(Level1, "call GameManager.OnBtnClick 1", "wait 0.1", "show", "call GameManager.OnBtnClick 15", "show",
                "call GameManager.OnBtnClick 16", "prefs", "call GameManager.OnBtnClick 5", "call GameManager.OnBtnClick 37", "wait 1", "show",
                "call GameManager.OnBtnClick 2", "wait 0.1", "show", "call GameManager.OnBtnClick 3", "wait 0.1", "show",
                "call MainMenuManagerNew.OnBtnClick 16", "wait 1", "call GameManager.OnBtnClick 4", "wait 0.1", "show");
            string[] shows = Session.Shows(output);

            Assert.Contains("timeScale: 0\nstate: GamePause\npanels: GamePausePanel", shows[0]);
            Assert.Contains("panels: SettingPanel", shows[1]);
            Assert.Contains("udsens=13\n", output);
            Assert.Contains("lrsens=1.15\n", output);
            Assert.Contains("timeScale: 1\nstate: GamePlay\npanels: GamePlayePanel", shows[2]);
            Assert.Contains("text AltitudeOfFighter: 38米", shows[2]);
            Assert.Contains("2 GamePlay", shows[3]);
            Assert.Contains("text AltitudeOfFighter: 30米", shows[3]);
            Assert.Contains("1 MainMenu", shows[4]);
            Assert.Contains("EpisodesPanel", shows[4]);
            Assert.Contains("1 MainMenu", shows[5]);
            Assert.Contains("panels: MainMenuPanel\n", shows[5]);

            Session.Run(Level1, "wait 0.1");
            GameManager game = Object.FindObjectOfType<GameManager>();
            EngineHost.Send(game.gameObject, "OnApplicationPause", true);
            Assert.Equal(GameManager.GameState.GamePause, game.CurrentGameState);
            Assert.Equal(0f, Time.timeScale);
            Assert.True(game.GamePausePanel.activeSelf);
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
            string output = Session.Run(tilt, "call GameManager.OnBtnClick 11", "wait 0.1", "show", "prefs",
                "call GameManager.OnBtnClick 32", "wait 0.1", "touch 300 400", "touch 270 460", "wait 1", "show", "prefs",
                "call GameManager.OnBtnClick 33", "prefs");
            string[] parts = output.Split("scene: ");

            Assert.DoesNotContain("Exception", output);
            Assert.Contains("control=1\n", parts[1]);
            Assert.DoesNotContain("gui: BgStatic", parts[1]);
            Assert.Contains("control=2\n", parts[2]);
            Assert.Contains("gui: BgStatic", parts[2]);
            Assert.Contains("isradio=0\n", parts[2]);
            Assert.InRange(Heli().transform.eulerAngles.y, 180f, 359f);

            // The toggles as the player leaves them: radio off, music back on.
            GameManager game = Object.FindObjectOfType<GameManager>();
            SoundManager sound = Object.FindObjectOfType<SoundManager>();
            sound.IsShouldPlayBGMusic = false;
            EngineHost.Step();
            Assert.False(sound.BgMusic.isPlaying);
            game.WirelessRadioToggle.GetComponent<Toggle>().isOn = false;
            game.MusicToggle.GetComponent<Toggle>().isOn = true;
            game.OnBtnClick(33);
            game.OnBtnClick(34);
            EngineHost.Step();
            Assert.Equal(1, PlayerPrefs.GetInt("isradio"));
            Assert.False(sound.RandomSoundSource.gameObject.activeSelf);
            Assert.True(sound.BgMusic.isPlaying);
        }
    }
}
