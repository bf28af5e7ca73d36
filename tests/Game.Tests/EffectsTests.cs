// Sounds, cameras, aids and effects; level 20 holds no enemies.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Play;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    public class EffectsTests
    {
        static string[] Level(int level, string prefs = "isTutorial=1")
        {
            return Session.Saved(new[] { "--scene", "2", "--level", level.ToString(), "--heli", "0" }, (prefs + " unlockLevels=" + level).Split(' '));
        }

        static void Step(float seconds)
        {
            for (int i = 0; i < Mathf.RoundToInt(seconds * 60f); i++)
            {
                Frame();
            }
        }

        // A frame of play; where the overlay's check has stopped time, the game's pause and resume
        // first, as "play" gives them.
        static void Frame()
        {
            if (Time.timeScale == 0f && Game.CurrentGameState == GameManager.GameState.GamePlay)
            {
                Session.Do("call GameManager.OnBtnClick 1", "wait 0.02", "call GameManager.OnBtnClick 5");
            }
            EngineHost.Step();
        }

        static Transform Live(string name)
        {
            return EngineHost.LiveObjects.FirstOrDefault(g => g.name == name)?.transform;
        }

        static Transform Heli => GameplayScene.Heli.transform;
        static GameManager Game => GameplayScene.Manager;
        static AutoDestroySoundSource[] Sounds => Object.FindObjectsOfType<AutoDestroySoundSource>();

        // Behind the heli along its heading, above it, away across the ground.
        static Vector3 Behind(Transform cam)
        {
            Vector3 d = cam.position - Heli.position;
            return new Vector3(-Vector3.Dot(d, Heli.forward), d.y, new Vector2(d.x, d.z).magnitude);
        }

        static void Near(Vector3 expected, Vector3 actual)
        {
            Assert.InRange(Vector3.Distance(expected, actual), 0f, 0.1f);
        }

        // The largest move from one frame to the next.
        static float Jolt(Transform t, int frames)
        {
            float most = 0f;
            for (int i = 0; i < frames; i++)
            {
                Vector3 before = t.position;
                Frame();
                most = Mathf.Max(most, Vector3.Distance(before, t.position));
            }
            return most;
        }

        [Fact]
        public void MenuMusicPlaysWithSoundOnAndStopsWithSoundOff()
        {
            Session.Run("wait 0.5", "call MainMenuManagerNew.OnBtnClick 54");
            AudioSource music = Object.FindObjectOfType<SoundManager>().BgMusic;
            Assert.True(music.isPlaying);
            Session.Do("call MainMenuManagerNew.OnBtnClick 51", "wait 0.02");
            Assert.False(music.isPlaying);
            Session.Do("call MainMenuManagerNew.OnBtnClick 52", "wait 0.02");
            Assert.True(music.isPlaying);
        }

        // Each clip once in a random order, then the radio goes quiet; a pause stops it.
        [Fact]
        public void RadioPlaysEachClipOnceInPlayAndStopsOutsidePlay()
        {
            Session.Run(Level(20), "wait 0.1");
            AudioSource radio = GameplayScene.Sound.RandomSoundSource;
            var heard = new List<AudioClip>();
            for (int i = 0; i < 60 * 30; i++)
            {
                Frame();
                if (radio.isPlaying && heard.LastOrDefault() != radio.clip)
                {
                    heard.Add(radio.clip);
                }
                if (i == 60 * 4)
                {
                    Assert.True(heard.Count == 1 && radio.isPlaying);
                    Session.Do("call GameManager.OnBtnClick 1", "wait 0.1");
                    Assert.False(radio.isPlaying);
                    Session.Do("call GameManager.OnBtnClick 5");
                }
            }
            Assert.Equal(GameplayScene.Sound.GamePlayRandomSounds.OrderBy(c => c.name), heard.OrderBy(c => c.name));
            Assert.False(radio.gameObject.activeSelf);

            // As a scene with no radio clips and the repeat on starts: the radio goes off, play goes on.
            SoundManager sound = GameplayScene.Sound;
            sound.GamePlayRandomSounds = new AudioClip[0];
            sound.ShouldRepeatRndmSoundArray = sound.ShouldPlayRandomSound = true;
            sound.IsRandmsnd = false;
            Step(4f);
            Assert.False(radio.gameObject.activeSelf || sound.ShouldPlayRandomSound);
        }

        // Paused, a source handed the GameManager (artillery) holds; the others end with their clip.
        // A rocket passing 8 off the heli's side sounds in its sphere and leaves the heli unhurt.
        [Fact]
        public void EffectSoundsEndPauseWithTheGameAndSoundNearMisses()
        {
            Session.Run(Level(20), "wait 0.5");
            SoundManager sound = GameplayScene.Sound;
            sound.ArtillarySound = SceneKit.Clip("Artillery", 2f);
            sound.PlayBlastSound(Heli);
            sound.PlayBulletHitSound(Heli);
            sound.PlayEmptyGunSound(Heli);
            sound.PlayArtillarySound(Heli);
            EngineHost.Step();
            Assert.Equal(4, Sounds.Count(s => s.GetComponent<AudioSource>().isPlaying));
            Session.Do("call GameManager.OnBtnClick 1", "wait 4");
            AudioSource artillery = Assert.Single(Sounds).GetComponent<AudioSource>();
            Assert.True(artillery.clip == sound.ArtillarySound && !artillery.isPlaying);
            Session.Do("call GameManager.OnBtnClick 5");
            Step(2.1f);
            Assert.Empty(Sounds);

            var rocket = new GameObject("Rocket") { tag = "enemymissile" };
            rocket.transform.position = Heli.position + new Vector3(8f, 0f, -40f);
            rocket.AddComponent<BoxCollider>();
            Rigidbody body = rocket.AddComponent<Rigidbody>();
            body.useGravity = false;
            body.velocity = new Vector3(0f, 0f, 40f);
            Step(0.5f);
            Assert.Empty(Sounds);
            Step(0.3f);
            Assert.Equal(sound.MissilePassingSound, Assert.Single(Sounds).GetComponent<AudioSource>().clip);
            Step(1f);
            Assert.Equal(100f, ValuesSettingScript.instance.GetHealthPercentage());
        }

        // At rest force 0.35, under 0.4 so the gain is force x 0.15; the stick adds 0.2 to the
        // gain and 0.5 to the pitch. With "sound" 1 nothing plays.
        [Fact]
        public void HeliSoundFollowsForceAndStickAndSoundOffSilencesAll()
        {
            Assert.Contains("sound Heli0: HeliEngine volume 0.05 pitch 0.45\n", Session.Run(Level(20), "wait 1", "show"));

            Session.Run(Level(20), "touch 300 400", "touch 300 480", "wait 2");
            AudioSource engine = GameplayScene.Heli.GetComponent<AudioSource>();
            HeliController heli = GameplayScene.Heli.GetComponent<HeliController>();
            float force = heli.GetEngineForceValue();
            Assert.InRange(force, 0.5f, 1f);
            Assert.Equal(force * 0.5f, engine.volume, 3);
            Assert.Equal(0.6f + force + heli.accelerationSpeed, engine.pitch, 3);

            Session.Run(Level(20, "isTutorial=1 sound=1 control=1"), "call GameManager.OnBtnClick 11", "call GameManager.IsForward 1", "wait 4");
            GameplayScene.Sound.PlayBlastSound(Heli);
            GameplayScene.Sound.PlayEmptyGunSound(Heli);
            // An effect sound made with sound off (the scene's sound source, as each Play* makes one)
            // goes without an exception.
            Object.Instantiate(GameplayScene.Sound.audioSource);
            Assert.DoesNotContain("Exception", Session.Do("wait 0.1"));
            Assert.Empty(Sounds);
            Assert.DoesNotContain(Object.FindObjectsOfType<AudioSource>(), a => a.isPlaying);
        }

        // The chase camera: 20 behind the heli, its height eased each frame from the heli's own
        // (where Update puts it) a 30th of the way to 8.46 above, so 0.28; a shake jolts it a while.
        // The rigs asleep in play, woken by the host's call, follow, orbit, shake and turn; each is a
        // camera, as are the main one and the path demo's.
        [Fact]
        public void CameraRigsFollowOrbitShakeAndTurn()
        {
            string output = Session.Run(Level(20, "isTutorial=1 control=1"), "call GameManager.OnBtnClick 11", "call EffectsRig.Show Cameras", "wait 0.2", "show");
            Assert.Equal(10, output.Split("\ncamera ").Length - 1);
            Transform main = GameplayScene.MainCamera.transform, shaken = Live("ShakeCam");
            Assert.NotEqual(new Vector3(0f, 5f, 0f), shaken.localPosition);
            Step(0.4f);
            Assert.False(Live("CameraShake").gameObject.activeSelf);
            Assert.Equal(new Vector3(0f, 5f, 0f), shaken.localPosition);
            Assert.InRange(Jolt(main, 10), 0f, 0.01f);
            main.GetComponent<CameraSmoothFollow>().StartShakingCam(0.5f, 1f);
            Assert.InRange(Jolt(main, 10), 0.5f, 5f);
            Step(0.4f);
            Assert.InRange(Jolt(main, 10), 0f, 0.01f);

            // In 0.2 s: 4 degrees round the cube (rotateAround), 10 (tempscript), the main rotor 40,
            // the tail rotor 10 a frame, the radar 2 a frame (RotateItself).
            Transform[] spun = new[] { "OrbitCam", "TempCam", "MainRotor", "TailRotor", "Radar" }.Select(Live).ToArray();
            Quaternion[] from = spun.Select(t => t.localRotation).ToArray();
            Step(0.2f);
            Assert.Equal(new[] { 4, 10, 40, 120, 24 }, spun.Select((t, i) => Mathf.RoundToInt(Quaternion.Angle(from[i], t.localRotation))));

            // Both SmoothFollows and the missile camera 10 behind and 5 above, Cam2 and Cam2old 20
            // away and 4 above (their height cap, 1 lower only while slow); Cam2 drifts round the
            // heli until a first drag is let go. The field of view widens with the heli's speed
            // (its body's velocity): 50 at rest, 62 at 30 a second.
            Camera[] views = new[] { main, Live("Cam2"), Live("Cam2old") }.Select(t => t.GetComponent<Camera>()).ToArray();
            Assert.All(views, c => Assert.Equal(50f, c.fieldOfView));
            Session.Do("call GameManager.IsForward 1");
            Step(3f);
            Assert.All(views, c => Assert.Equal(62f, c.fieldOfView, 1));
            Near(new Vector3(20f, 0.28f, 20f), Behind(main));
            Near(new Vector3(10f, 5f, 10f), Behind(Live("SmoothFollow")));
            Near(new Vector3(10f, 5f, 10f), Behind(Live("StdSmoothFollow")));
            Near(new Vector3(10f, 5f, 10f), Behind(Live("MissileCam")));
            Near(new Vector3(20f, 4f, 20f), Behind(Live("Cam2old")));
            Near(new Vector3(0f, 4f, 20f), Vector3.Scale(Behind(Live("Cam2")), new Vector3(0f, 1f, 1f)));

            // A drag right and up turns Cam2 by 0.15 of half its pixels (7.5 degrees) and lowers it
            // by a tenth of half the rise (3), to 1 above; let go, its turn eases out (about 140
            // degrees more in 0.5 s). Cam2old leaves the sideways drag unused and drops to its
            // floor of 2.
            Transform cam2 = Live("Cam2");
            Session.Do("touch 960 540");
            float yaw = cam2.eulerAngles.y;
            Session.Do("touch 1060 600");
            Assert.InRange(cam2.eulerAngles.y - yaw, 7.3f, 7.9f);
            Session.Do("release");
            yaw = cam2.eulerAngles.y;
            Step(0.5f);
            Assert.InRange((cam2.eulerAngles.y - yaw + 360f) % 360f, 120f, 160f);
            Step(1.5f);
            Assert.InRange(Behind(cam2).y, 0.8f, 1.2f);
            Assert.InRange(Behind(Live("Cam2old")).y, 1.8f, 2.2f);
        }

        // aim2 while HeliWeapons' sphere cast finds something, aim1 otherwise, none outside play.
        // Level 9 gets the sky, fog and water of set 6, as changeskyBox maps it.
        [Fact]
        public void CrosshairShowsWhatIsUnderTheSightsAndTheLevelGetsItsSky()
        {
            Session.Run(Level(20), "wait 0.5");
            Assert.Contains("aim1", GUI.Drawn);
            Transform cam = GameplayScene.MainCamera.transform;
            var block = new GameObject("Block") { layer = LayerMask.NameToLayer("enemy") };
            block.transform.position = cam.position + cam.forward * 80f;
            block.AddComponent<BoxCollider>().size = new Vector3(10f, 10f, 10f);
            Step(0.05f);
            Assert.Contains("aim2", GUI.Drawn);
            Object.Destroy(block);
            Step(0.05f);
            Assert.Contains("aim1", GUI.Drawn);
            Session.Do("call GameManager.OnBtnClick 1", "wait 0.05");
            Assert.DoesNotContain("aim1", GUI.Drawn);

            Session.Run(Level(9), "wait 0.1");
            Assert.Equal("Sky6", RenderSettings.skybox.name);
            Assert.Equal(new Color(0.6f, 0.5f, 0.8f), RenderSettings.fogColor);
            Assert.Equal("Water6", Live("DayWater").GetComponent<Renderer>().material.name);
        }

        // An arrow per enemy heli, 2 above the player, pointing at it, hidden outside play, gone
        // with its heli destroyed or removed.
        [Fact]
        public void EnemyArrowsRideAboveThePlayerAndPointAtTheirHelis()
        {
            Session.Run(Level(1), "wait 0.5");
            LookAtEnemyArrow[] arrows = Object.FindObjectsOfType<LookAtEnemyArrow>();
            Assert.Equal(2, arrows.Length);
            foreach (LookAtEnemyArrow a in arrows)
            {
                Assert.Equal(Heli.position + Vector3.up * 2f, a.transform.position);
                Assert.InRange(Vector3.Angle(a.transform.forward, a.TargetGameObject.transform.position - a.transform.position), 0f, 1f);
                Assert.True(a.transform.GetChild(0).gameObject.activeSelf);
            }
            Session.Do("call GameManager.OnBtnClick 1", "wait 0.05");
            Assert.All(arrows, a => Assert.False(a.transform.GetChild(0).gameObject.activeSelf));
            Session.Do("call GameManager.OnBtnClick 5");
            arrows[0].TargetGameObject.GetComponent<EnemyTankAI>().isDestroyed = true;
            Object.Destroy(arrows[1].TargetGameObject);
            Step(0.05f);
            Assert.Empty(Object.FindObjectsOfType<LookAtEnemyArrow>());
        }

        // A drag moves the walker a hundredth of its pixels along x, as the cameras circling the
        // range see; the star reached goes and the arrow points at the nearest left. The panel's
        // button closes it. The decal goes at 5 s.
        [Fact]
        public void DragsWalkTheWalkerToItsStarsAndTheRangeShowsItsAids()
        {
            string[] shows = Session.Shows(Session.Run(Level(20), "call EffectsRig.Show Aids", "call EffectsRig.Show Cameras", "wait 0.1", "touch 900 500",
                "touch 1300 500", "release", "wait 1", "show", "call PanelDeactive.Exit", "wait 3.5", "show"));
            Assert.Contains("seen Walker: at 4,0,-3000 heading 0\n", shows[0]);
            Assert.Equal(2, Live("Stars").childCount);
            Assert.InRange(Vector3.Angle(Live("Arrow").forward, Vector3.right), 0f, 1f);
            Assert.Contains("panels: GamePlayePanel, InfoPanel\n", shows[0]);
            Assert.Contains("InfoPanel, CloseBtn\n", shows[0]);
            Assert.Contains("gui: FPS: 60", shows[0]);
            Assert.DoesNotContain("InfoPanel", shows[1]);
            Assert.NotNull(Live("Scorch"));
            Step(0.5f);
            Assert.Null(Live("Scorch"));
        }

        // The car reaches its attack point in 5 s (40 at 8) and fires each second at the turret,
        // whose sphere cast finds the car and fires 70-speed bullets at it. Hits of 30 start the
        // smoke at 40 health (gone in 3 s) and kill the car at 0: its explosion's light flickers
        // and goes with its particles; the car's bullets go 2 s after their shot.
        [Fact]
        public void EnemyCarAndTurretFightAndTheirEffectsGoOnTime()
        {
            Session.Run(Level(20), "call EffectsRig.Show Aids", "call EffectsRig.Show Cameras", "wait 4.9");
            enemycar car = Object.FindObjectOfType<enemycar>();
            Vector3 point = Live("AttackPoint").position;
            Assert.InRange(Vector3.Distance(car.transform.position, point), 0.5f, 2f);
            Assert.Null(Live("CarBullet(Clone)"));
            Step(1.3f);
            Assert.Equal(point, car.transform.position);
            Assert.NotNull(Live("CarBullet(Clone)"));
            Assert.InRange(Vector3.Angle(Live("Gun").forward, point - Live("Gun").position), 0f, 1f);
            Assert.Equal(70f, Live("TurretBullet(Clone)").GetComponent<BulletScript>().BulletOrBombSpeed);

            car.bulethit(Vector3.zero, 30f);
            car.bulethit(Vector3.zero, 30f);
            car.bulethit(Vector3.zero, 30f);
            Assert.True(Live("EngineSmoke").gameObject.activeSelf);
            Step(3.1f);
            Assert.Null(Live("EngineSmoke"));
            car.bulethit(Vector3.zero, 30f);
            Step(0.5f);
            Assert.Null(Live("EnemyCar"));
            string output = Session.Do("show", "wait 0.03", "show", "wait 0.03", "show");
            Assert.Contains("seen CarExplosion(Clone): at 40,0,-2980 heading 0 particles playing\n", output);
            Assert.Contains("seen Flash: at 40,0,-2980 heading 0 light 1\n", output);
            Assert.Contains("seen Flash: at 40,0,-2980 heading 0 light off\n", output);
            Step(1.6f);
            Assert.Null(Live("CarExplosion(Clone)"));
            Assert.Null(Live("CarBullet(Clone)"));
        }
    }
}
