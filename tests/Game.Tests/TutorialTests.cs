// The tutorials: the first play's hints in scene 2 (TutorialNew) and the tutorial scene, scene 3
// (TutorialManager), reached from the menu too; and the rules they rest on.
using System;
using System.IO;
using System.Linq;
using Play;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    public class TutorialTests
    {
        static readonly string[] Level1 = { "--scene", "2", "--level", "1", "--heli", "0" };
        static readonly string[] Scene3 = { "--scene", "3" };

        static GameManager Game => Object.FindObjectOfType<GameManager>();
        static TutorialManager Tutor => Object.FindObjectOfType<TutorialManager>();

        static void Wait(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 60f); i++)
            {
                EngineHost.Step();
            }
        }

        // Seconds of play: where the overlay's check has stopped time, the game's pause and resume,
        // as "play" gives them.
        static void Play(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 60f); i++)
            {
                if (Time.timeScale == 0f)
                {
                    Session.Do("call GameManager.OnBtnClick 1", "wait 0.02", "call GameManager.OnBtnClick 5");
                }
                EngineHost.Step();
            }
        }

        const string Next = "call TutorialManager.OnPannelCloseBtnClick";

        static void Kill(string name)
        {
            foreach (EnemyTankAI e in Object.FindObjectsOfType<EnemyTankAI>().Where(e => e.name.StartsWith(name)))
            {
                e.ApplyDamage(100000f);
                e.OnHit();
            }
        }

        static string Message => Tutor.GeneralMessageTxt.text;

        // Flies forward through the rings, turning toward the direction arrow with the left and
        // right buttons; the check-post step follows.
        static void FlyTheRings()
        {
            Transform arrow = Tutor.HeliDirectionArrow.transform.GetChild(0);
            Fly(() => arrow.forward, () => Tutor.RingObj.transform.childCount == 0);
        }

        // Turns with the left and right buttons toward where `way` points until `done`.
        static void Fly(Func<Vector3> way, Func<bool> done)
        {
            for (int i = 0; i < 1800 && !done(); i++)
            {
                Vector3 to = Game.MyPlayer.transform.InverseTransformDirection(way());
                float off = (float)Math.Atan2(to.x, to.z) * Mathf.Rad2Deg;
                Session.Do("call GameManager.IsLeft " + (off < -0.2f ? 1 : 0), "call GameManager.IsRight " + (off > 0.2f ? 1 : 0));
                Play(1f / 60f);
            }
            Session.Do("call GameManager.IsLeft 0", "call GameManager.IsRight 0");
            Play(0.1f);
        }

        [Fact]
        public void FirstPlayFreezesOnEachHintUntilItsButton()
        {
            string output = Session.Run(Level1, "wait 1", "prefs");
            TutorialNew t = Object.FindObjectOfType<TutorialNew>();
            Assert.Contains("isTutorial=1\n", output);
            Assert.True(t.TutorialCnvs.activeSelf);
            Assert.All(new[] { t.joystickArea, t.FireBtn, t.MissileBtn, t.bombfireBtn, t.SliderForSpeed, t.ForwardBtn, t.ArrowMissileBtn, t.MissileDoudgeImg },
                g => Assert.False(g.activeSelf));
            Assert.Equal(1f, Time.timeScale);

            Wait(1.1f);
            Assert.Equal(0f, Time.timeScale);
            Assert.True(t.joystickArea.activeSelf);
            Session.Do("call TutorialNew.onBtnClick 1"); // joystickArea: onBtnClick 1, then IndexCount
            Assert.Equal(1f, Time.timeScale);
            Assert.False(t.joystickArea.activeSelf);
            Assert.True(t.MissileBtn.activeSelf);

            // A heli comes into the lock-on cone: freeze on the missile arrow; it is in the gun's
            // sights already, so the next frame freezes on the fire arrow with the gun back.
            for (int i = 0; i < 900 && t.Index < 2; i++)
            {
                Play(1f / 60f);
            }
            Assert.Equal(2, t.Index);
            Assert.NotNull(Game.heliWeapons.targetEnemy);
            Assert.Equal(0f, Time.timeScale);
            Assert.True(t.ArrowMissileBtn.activeSelf);
            EngineHost.Step();
            Assert.Equal(3, t.Index);
            Assert.True(t.ArrowFireBtn.activeSelf);
            Assert.True(t.FireBtn.activeSelf);
            Assert.False(t.MissileBtn.activeSelf);

            // The dodge hint counts played time only: frozen seconds do not bring it.
            Wait(9f);
            Assert.False(t.MissileDoudgeImg.activeSelf);
            Session.Do("call TutorialNew.onBtnClick 2", "call TutorialNew.onBtnClick 3");
            Assert.Equal(1f, Time.timeScale);
            Assert.False(t.ArrowFireBtn.activeSelf || t.ArrowMissileBtn.activeSelf);
            Assert.True(t.MissileBtn.activeSelf);
            Play(7.8f);
            Assert.False(t.MissileDoudgeImg.activeSelf);
            Wait(0.3f);
            Assert.True(t.MissileDoudgeImg.activeSelf);
            Assert.Equal(0f, Time.timeScale);

            Session.Do("call TutorialNew.onBtnClick 4");
            Assert.Equal(1f, Time.timeScale);
            Assert.False(t.TutorialCnvs.activeSelf);
            Assert.False(t.gameObject.activeSelf);
        }

        // A first play also forces joystick control, so play starts at once; a second play skips
        // the tutorial and keeps every button.
        [Fact]
        public void OnlyTheFirstPlayRunsIt()
        {
            Session.Run(Session.Saved(Level1, "control=1"), "wait 0.1");
            Assert.Equal(2, Game.ControlIndex);
            Assert.Equal(GameManager.GameState.GamePlay, Game.CurrentGameState);

            string output = Session.Run(Session.Saved(Level1, "isTutorial=1"), "wait 3", "show");
            Assert.Contains("timeScale: 1\nstate: GamePlay\npanels: GamePlayePanel\n", output);
            Assert.Null(Object.FindObjectOfType<TutorialNew>());
            Assert.True(Game.BulletFireBtnObject.activeSelf && Game.BombFireBtnObject.activeSelf && Game.FastMissileBtn.activeSelf);
        }

        [Fact]
        public void TutorialSceneWalksFromCalibrationToTheMenu()
        {
            string output = Session.Run(Scene3, "wait 0.5", "show");
            Assert.Contains("scene: 3 GamePlayTutorial\ntimeScale: 1\nstate: GameStarting\npanels: CalibrationPanel\n", output);
            Session.Do("call GameManager.OnBtnClick 11 @OkBtn");
            Assert.Equal("Try to move and get all stars, Arrow will help you.", Message);
            Assert.False(Tutor.bulletFireButton.activeSelf);
            Session.Do(Next);
            Assert.Equal(GameManager.GameState.GamePlay, Game.CurrentGameState);
            Assert.True(Tutor.TiltIconAniObj.activeSelf);

            // 7 s on, the forward button and its arrow; its press shows the direction arrow, which
            // points at the nearest ring. Flown by the arrow, the three rings are taken one by
            // one, and the check-post step starts from its spot.
            Play(7.1f);
            Assert.False(Tutor.TiltIconAniObj.activeSelf);
            Assert.True(Tutor.ForwardBtnObj.activeSelf);
            Session.Do("call GameManager.IsForward 1");
            Play(0.1f);
            Transform arrow = Tutor.HeliDirectionArrow.transform.GetChild(0), ring = Tutor.RingObj.transform.GetChild(0);
            Assert.Equal("Ring1", ring.name);
            Assert.InRange(Vector3.Angle(arrow.forward, ring.position - arrow.position), 0f, 1f);
            FlyTheRings();
            Assert.Equal(0, Tutor.RingObj.transform.childCount);
            Assert.False(Tutor.HeliDirectionArrow.activeSelf);
            Assert.True(Tutor.ButtonHelpPanel2.activeSelf);
            Assert.InRange(Vector3.Distance(Tutor.PositionToCheckPosts.position, Game.MyPlayer.transform.position), 0f, 10f);
            Assert.False(Game.MyPlayer.GetComponent<HeliController>().IsForward);
            Session.Do(Next);
            Assert.StartsWith("Tapping the attack button", Message);
            Session.Do(Next);
            Assert.True(Tutor.objective1.activeSelf);

            // The watchtowers down, 1.5 s on: steps 6 and 7 pass straight to 8.
            Kill("WatchTower");
            Play(1.6f);
            Assert.False(Tutor.objective1.activeSelf);
            Assert.StartsWith("Lets go to the battle field", Message);
            Session.Do(Next);
            Assert.Equal(3, Game.heliWeapons.RocketsMedium);
            Assert.True(Tutor.MissileFireButton.activeSelf);

            // Three missiles fired, one a press after each 2 s reload: 2 s later the buy panel,
            // which refills eight.
            for (int i = 0; i < 3; i++)
            {
                Play(2.1f);
                Session.Do("call GameManager.OnBtnClick 20", "wait 0.02", "call GameManager.OnBtnClick 21");
            }
            Play(0.1f);
            Assert.Equal(0, Game.heliWeapons.RocketsMedium);
            Assert.False(Tutor.buyMoreMissilesPanel.activeSelf);
            Play(2f);
            Assert.True(Tutor.buyMoreMissilesPanel.activeSelf);
            Assert.False(Tutor.gamePlaypanel.activeSelf);
            Session.Do("call TutorialManager.buyMoreMissiles");
            Assert.Equal(8, Game.heliWeapons.RocketsMedium);
            Assert.True(Tutor.gamePlaypanel.activeSelf);

            // The eight fired, the last tanks down while the last missile flies: the next step
            // follows, not the buy panel.
            for (int i = 0; i < 8; i++)
            {
                Play(2.1f);
                Session.Do("call GameManager.OnBtnClick 20", "wait 0.02", "call GameManager.OnBtnClick 21");
            }
            Play(0.1f);
            Kill("Heavy Tank");
            Play(2.1f);
            Assert.False(Tutor.buyMoreMissilesPanel.activeSelf);
            Assert.StartsWith("Excellent!", Message);
            Session.Do(Next);
            Assert.True(Tutor.Objective3.activeSelf);

            // The first tank dropped the mission plan: the step waits until the heli, down to the
            // plan's height, flies into it.
            GameObject plan = GameObject.Find("Supplies(Clone)");
            Play(1.1f);
            Assert.False(Tutor.Objective4.activeSelf);
            Session.Do("call GameManager.IsHeightChange 1");
            Play(2f);
            Session.Do("call GameManager.IsHeightChange 0", "call GameManager.IsForward 1");
            Fly(() => plan.transform.position - Game.MyPlayer.transform.position, () => plan == null);
            Session.Do("call GameManager.IsForward 0");
            Play(1.1f);
            Assert.True(Tutor.Objective4.activeSelf);

            // The warship's first hit launches its heli; both down, the training ends.
            Kill("Warship");
            Play(0.1f);
            Assert.Null(Object.FindObjectsOfType<EnemyTankAI>().Single(e => e.name == "Enemy Heli 1").transform.parent);
            Kill("Enemy Heli");
            Play(1.6f);
            Assert.Equal("Your training is complete. Lets get back to game.", Message);
            Assert.Equal(1, PlayerPrefs.GetInt("tutorial"));
            Session.Do(Next, "wait 0.1");
            Assert.Equal(1, EngineHost.ActiveSceneIndex);
            Assert.NotNull(Object.FindObjectOfType<MainMenuManagerNew>());
        }

        // The gun pressed while its arrow shows (and only then) brings the bomb hint 8 s later:
        // the gun gives way to the bomb button and its arrow, and is back 8 s after.
        [Fact]
        public void TheGunUnderItsArrowBringsTheBombHintOnce()
        {
            Session.Run(Scene3, "wait 0.1", Next, Next, "play 7.1", "call GameManager.IsForward 1");
            FlyTheRings();
            Session.Do(Next, Next, "call GameManager.OnBtnClick 7", "call GameManager.OnBtnClick 8");
            Play(4f);
            Session.Do("call GameManager.OnBtnClick 7", "call GameManager.OnBtnClick 8");
            Play(4.1f);
            TutorialManager t = Tutor;
            Assert.False(t.BulletFireArrow.activeSelf);
            Assert.False(t.bulletFireButton.activeSelf);
            Assert.True(t.BombFireButton.activeSelf && t.BombFireArrow.activeSelf);
            Session.Do("call GameManager.OnBtnClick 17", "call GameManager.OnBtnClick 18");
            Play(4.1f);
            Assert.False(t.BombFireArrow.activeSelf);
            Assert.False(t.bulletFireButton.activeSelf);
            Play(4f);
            Assert.True(t.bulletFireButton.activeSelf);
        }

        // GameManager knows the scene by its name and index: no play until the tutorial starts
        // it, home ("4", from the pause panel) saving the tutorial done and going back two scenes,
        // to the menu; the tutorial's targets, and "19", shown with them all down and the plan
        // collected, without pay or unlock.
        [Fact]
        public void GameManagerTreatsTheTutorialSceneApart()
        {
            string output = Session.Run(Session.Saved(Scene3, "dollor=1000", "unlockLevels=1", "control=1"), "call GameManager.OnBtnClick 11", "wait 0.1", "show",
                Next, "call GameManager.OnBtnClick 1", "wait 0.1", "call GameManager.OnBtnClick 4", "wait 0.1", "show", "prefs");
            Assert.Contains("state: GameStarting\npanels: GeneralMessagePanel\n", output);
            Assert.Contains("scene: 1 MainMenu", output);
            Assert.Contains("tutorial=1\n", output);

            Session.Run(Session.Saved(Scene3, "dollor=1000", "unlockLevels=1"), "wait 0.1", Next, Next);
            Assert.Equal((3, 5, 1, 1), (Game.totalCheckPosts, Game.totalTanks, Game.TotalWarships, Game.TotalEnemiesHeli));
            Kill("Warship");
            Play(0.1f);
            Kill("");
            GameObject.Find("Supplies(Clone)").transform.position = Game.MyPlayer.transform.position; // the plan reached
            Session.Do("wait 0.1", "call GameManager.OnBtnClick 19", "wait 0.5");
            Assert.Equal(GameManager.GameState.GameComplete, Game.CurrentGameState);
            Assert.False(Game.GameCompletePanel.activeSelf);
            Assert.Equal((1000, 1), (PlayerPrefs.GetInt("dollor"), PlayerPrefs.GetInt("unlockLevels")));
        }

        [Fact]
        public void TheMenuOpensTheTutorialScene()
        {
            string output = Session.Run("call MainMenuManagerNew.GoToTutorialScene 0", "wait 0.1", "show");
            Assert.Contains("scene: 3 GamePlayTutorial\ntimeScale: 1\nstate: GameStarting\npanels: CalibrationPanel\n", output);
            Assert.Equal("Heli0", Game.MyPlayer.name);
        }
    }
}
