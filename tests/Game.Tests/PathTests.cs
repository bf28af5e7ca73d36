// Paths in the gameplay scene (scene 2): waves, spawners, vehicles on paths and their outcomes,
// the path demos, and the rules they rest on.
using System.Collections.Generic;
using System.Linq;
using SWS;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class PathTests
    {
        static string[] Level(int level) => Session.Saved(new[] { "--scene", "2", "--level", level.ToString(), "--heli", "0" }, "isTutorial=1", "unlockLevels=" + level);

        // The host, for commands between the frames a test steps itself.
        internal static readonly Play.Host Host = new Play.Host();


        static GameManager Game() => Object.FindObjectOfType<GameManager>();

        static int Active(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

        // Frames of play; when the overlay's package check stops time in play, the game's pause and
        // resume set it going again, as Session's "play" does.
        internal static void Steps(float seconds)
        {
            for (int i = 0; i < Mathf.RoundToInt(seconds * 60f); i++)
            {
                if (Time.timeScale == 0f && Game().CurrentGameState == GameManager.GameState.GamePlay)
                {
                    Host.Exec("call GameManager.OnBtnClick 1");
                    Host.Exec("wait 0.02");
                    Host.Exec("call GameManager.OnBtnClick 5");
                }
                EngineHost.Step();
            }
        }

        // Level 2: wave 1 (2 helis) comes at once, wave 2 (3) when 2 are down; each shows 2 s.
        // After the last wave the script turns itself off.
        [Fact]
        public void WaveIsReleasedWhenTheKillsReachItsThreshold()
        {
            string kill = "call ValuesSettingScript.setNumberOfHelis";
            string output = Session.Run(Level(2), "wait 0.1", "show", "wait 2", kill, "wait 0.5", "show");
            string[] shows = Session.Shows(output);
            Assert.Contains("text WaveTextObj: Wave 1", shows[0]);
            Assert.DoesNotContain("WaveTextObj", shows[1]);
            Assert.Equal(2, Active("enemyheli"));

            Host.Exec(kill);
            Steps(0.1f);
            Assert.Equal(5, Active("enemyheli"));
            Assert.Equal("Wave 2", Game().WaveTextObj.GetComponent<UnityEngine.UI.Text>().text);
            Steps(1.8f);
            Assert.True(Game().WaveTextObj.activeSelf);
            Steps(0.2f);
            Assert.False(Game().WaveTextObj.activeSelf);

            output = Session.Run(Level(2), kill, kill, kill, kill, kill, "wait 0.5");
            Assert.DoesNotContain("Exception", output);
            Assert.False(GameObject.Find("Waves").GetComponent<NextWaveForLevel>().enabled);
        }

        // Level 7 counts tanks from 1 (one tank stands alone until then) and adds 2 a wave; level 9
        // holds its waves back while the warships killed are neither 0 nor 1.
        [Fact]
        public void EachLevelCountsItsOwnKillsForTheNextWave()
        {
            string tank = "call ValuesSettingScript.setNumberOfTanks";
            string output = Session.Run(Level(7), "wait 0.5", "show", tank, "wait 0.1", "show", tank, "wait 0.1");
            string[] shows = Session.Shows(output);
            NextWaveForLevel waves = GameObject.Find("Waves").GetComponent<NextWaveForLevel>();
            Assert.DoesNotContain("WaveTextObj", shows[0]);
            Assert.Contains("text WaveTextObj: Wave 1", shows[1]);
            Assert.Equal(1, waves.WaveIndex);
            Host.Exec(tank);
            Steps(0.1f);
            Assert.Equal(2, waves.WaveIndex);

            string heli = "call ValuesSettingScript.setNumberOfHelis", warship = "call ValuesSettingScript.setNumberOfWarships";
            Session.Run(Level(9), "wait 0.1", warship, warship, heli, heli, "wait 0.5");
            Assert.Equal(1, GameObject.Find("Waves").GetComponent<NextWaveForLevel>().WaveIndex);
            Assert.Equal(2, Active("enemyheli"));

            // Level 12: two helis down in one frame past its threshold of 3 release one wave only.
            Session.Run(Level(12), "wait 0.1", heli, heli, "wait 0.1", heli, heli, "wait 0.5");
            Assert.Equal(2, GameObject.Find("Waves").GetComponent<NextWaveForLevel>().WaveIndex);
        }

        static GameObject[] Tanks() => Object.FindObjectsOfType<EnemyTankAI>().Where(t => t.name == "EnemyTank(Clone)").Select(t => t.gameObject).ToArray();

        // True when the point lies on the path's straight segments.
        static bool OnPath(Vector3 point, PathManager path)
        {
            Vector3[] p = path.GetPathPoints();
            for (int i = 1; i < p.Length; i++)
            {
                Vector3 d = p[i] - p[i - 1];
                float t = Mathf.Clamp(Vector3.Dot(point - p[i - 1], d) / d.sqrMagnitude, 0f, 1f);
                if (Vector3.Distance(point, p[i - 1] + d * t) < 0.01f)
                {
                    return true;
                }
            }
            return false;
        }

        // Level 7: the first tank comes 1 to 4 s into play, the next ones 9 to 13 s apart, each at
        // a spawn point, driving its road; a paused game spawns none.
        [Fact]
        public void TanksSpawnOnARoadEveryNineToThirteenSecondsOfPlay()
        {
            Session.Run(Level(7), "wait 0");
            var times = new List<float>();
            for (int frame = 1; frame <= 31 * 60; frame++)
            {
                Steps(1f / 60f);
                if (Tanks().Length > times.Count)
                {
                    times.Add(Time.time);
                }
            }
            Assert.InRange(times.Count, 3, 4);
            Assert.InRange(times[0], 1f, 4.05f);
            for (int i = 1; i < times.Count; i++)
            {
                Assert.InRange(times[i] - times[i - 1], 8.95f, 13.05f);
            }
            foreach (GameObject tank in Tanks())
            {
                Assert.Equal("tank", tank.tag);
                PathManager road = tank.GetComponent<MovementScript>().WayPointsparent.GetComponent<PathManager>();
                Assert.Same(road, tank.GetComponent<splineMove>().pathContainer);
                Assert.True(OnPath(tank.transform.position, road));
            }
            GameObject first = Tanks()[0];
            Assert.InRange(Vector3.Distance(first.transform.position, first.GetComponent<MovementScript>().WayPointsparent.transform.position), 20f, 150f);

            Host.Exec("call GameManager.OnBtnClick 1");
            Steps(15f);
            Assert.Equal(times.Count, Tanks().Length);
        }

        // Level 17: one tank at a time comes down its road; when one is destroyed (gone 5 s later)
        // the next comes 3 s after, three in all.
        [Fact]
        public void CustomSpawnerSendsTheNextEnemyOnceTheLastIsGone()
        {
            Session.Run(Level(17), "wait 1");
            PathManager road = GameObject.Find("EnemyRoad").GetComponent<PathManager>();
            for (int n = 0; n < 3; n++)
            {
                GameObject tank = Tanks().Single();
                Assert.Same(road, tank.GetComponent<splineMove>().pathContainer);
                Steps(2f);
                Assert.True(OnPath(tank.transform.position, road));
                Assert.NotEqual(road.transform.position, tank.transform.position);

                EnemyTankAI ai = tank.GetComponent<EnemyTankAI>();
                ai.ApplyDamage(1e6f);
                ai.OnHit();
                Steps(4.9f);
                Assert.True(tank != null);
                Steps(0.2f);
                Assert.True(tank == null);
                Assert.Empty(Tanks());
                Steps(3f);
            }
            Steps(5f);
            Assert.Empty(Tanks());
        }

        // Level 11: the ally truck drives its road, holds while the game is paused, stops 2 to 5 s at
        // each waypoint between the ends and, at the end, brings up the complete button. (The heli
        // is made hard to kill, so the enemy helis' fire does not end play first.) A stop that the
        // overlay's pause falls in ends when play resumes, as MovementScript resumes its path then;
        // each pause and resume also holds the truck a frame.
        [Fact]
        public void AllyStopsAtEachWaypointHoldsWhilePausedAndCompletesAtTheEnd()
        {
            Session.Run(Level(11), "wait 1", "call GameManager.OnBtnClick 1", "wait 0.1");
            ValuesSettingScript.instance.PlayerHealth = 1e9f;
            GameObject ally = GameObject.Find("AllyTruck1");
            splineMove move = ally.GetComponent<splineMove>();
            Vector3 held = ally.transform.position;
            Steps(3f);
            Assert.False(move.tween.IsPlaying());
            Assert.Equal(held, ally.transform.position);
            Host.Exec("call GameManager.OnBtnClick 5");
            Steps(0.1f);
            Assert.True(move.tween.IsPlaying());
            Assert.NotEqual(held, ally.transform.position);

            Transform road = ally.GetComponent<MovementScript>().WayPointsparent.transform;
            var stops = new List<(Vector3 at, float seconds, float end)>();
            float still = 0f;
            for (int frame = 0; frame < 40 * 60 && move.tween != null; frame++)
            {
                Vector3 before = ally.transform.position;
                Steps(1f / 60f);
                if (ally.transform.position == before && move.tween != null)
                {
                    still += 1f / 60f;
                }
                else
                {
                    if (still > 0.1f)
                    {
                        stops.Add((before, still, Time.time));
                    }
                    still = 0f;
                }
            }
            Assert.Null(move.tween);
            Assert.Equal(2, stops.Count);
            Assert.Contains(stops, s => s.seconds >= 1.95f);
            for (int i = 0; i < 2; i++)
            {
                Assert.InRange(Vector3.Distance(stops[i].at, road.GetChild(i + 1).position), 0f, 2f);
                Assert.InRange(stops[i].seconds, stops[i].end % 5f < 0.1f ? 0.1f : 1.95f, 5.05f);
            }
            Assert.InRange(Vector3.Distance(ally.transform.position, road.GetChild(3).position), 0f, 2f);
            Steps(0.1f);
            Assert.True(Game().GameCompleteButton.activeSelf);

            // A dead ally stays where it died when play resumes after a pause.
            Session.Run(Level(11), "wait 1", "call AlliesScript.EnemyBulletHitToPlayer 100000 @AllyTruck1", "wait 0.1");
            ally = GameObject.Find("AllyTruck1");
            held = ally.transform.position;
            Session.Do("call GameManager.OnBtnClick 1", "wait 0.1", "call GameManager.OnBtnClick 5");
            Steps(1f);
            Assert.Equal(held, ally.transform.position);
        }

        // The other ends of a road: on 17 each ally that gets through lowers the allies still
        // needed once; on 16 the first truck through fails the mission.
        [Fact]
        public void RoadsEndInTheirLevelsOutcomes()
        {
            Session.Run(Level(17), "wait 1");
            GameManager game = Game();
            Assert.Equal(4, game.MinimumAlliesReachTarget);
            Assert.Equal(4, Object.FindObjectsOfType<MovementScript>().Count(m => m.IsAlly));
            Steps(30f);
            Assert.True(game.MinimumAlliesReachTarget < 4);
            Assert.Equal(4, game.MinimumAlliesReachTarget + Object.FindObjectsOfType<splineMove>().Count(m => m.name.StartsWith("AllyTruck") && m.tween == null));

            string[] shows = Session.Shows(Session.Run(Level(16), "wait 1", "show", "play 35", "show"));
            Vector3 end = GameObject.Find("TruckRoad").transform.GetChild(2).position;
            Assert.Contains("text Target1Txt: Trucks: 0/5", shows[0]);
            Assert.Contains("state: GameFail", shows[1]);
            Assert.Contains("GameFailPanel", shows[1]);
            Assert.Contains(GameObject.FindGameObjectsWithTag("truck"), t => Vector3.Distance(t.transform.position, end) < 2f);
        }

        // Level 20's camera rig starts paused on its path with its info box; Up sets it going.
        [Fact]
        public void CameraDemoWaitsForUp()
        {
            string output = Session.Run(Level(20), "wait 1", "show", "key up", "wait 1", "show");
            string[] shows = Session.Shows(output);
            Assert.Contains("camera CameraDemo: at 9500,20,60 heading 0", shows[0]);
            Assert.Contains("gui: Welcome to this customized input example", shows[0]);
            Assert.DoesNotContain("Welcome", shows[1]);
            Assert.Contains("camera CameraDemo: at 9500,20,70.17 heading 0", shows[1]);
        }

        // Level 20's walker moves along its path while right is held and back while left is held,
        // within the path's 2 s, its animator's Speed the move's speed only while it moves.
        [Fact]
        public void WalkerDemoScrubsItsPathWithLeftAndRight()
        {
            Session.Run(Level(20), "wait 0.1", "key right", "key right");
            GameObject walker = GameObject.Find("WalkerDemo");
            PathInputDemo demo = walker.GetComponent<PathInputDemo>();
            Animator animator = walker.GetComponent<Animator>();
            Vector3 start = GameObject.Find("WalkerDemoPath").transform.position;
            Assert.Equal(2f / 60f, demo.progress, 4);
            Assert.Equal(0f, animator.GetFloat("Speed"));

            Hold("right", 58);
            Assert.Equal(1f, demo.progress, 3);
            Assert.Equal(5f, animator.GetFloat("Speed"));
            Assert.Equal(5f, Vector3.Distance(start, walker.transform.position), 2);
            Hold("left", 30);
            Assert.Equal(0.5f, demo.progress, 3);
            Hold("right", 200);
            Assert.Equal(2f, demo.progress);
            Assert.Equal(0f, animator.GetFloat("Speed"));
            Hold("left", 200);
            Assert.Equal(0f, demo.progress);
            Assert.Equal(start, walker.transform.position);
        }

        static void Hold(string key, int frames)
        {
            for (int i = 0; i < frames; i++)
            {
                Input.PressKey(key);
                Steps(1f / 60f);
            }
        }
    }
}
