// The fighting in the gameplay scene (scene 2): weapons, enemies, mission complete and failed,
// missiles bought, repair and flares, allies, checkpoints, supplies, a trial gunship's end, and the
// rules they rest on.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    public class CombatTests
    {
        // Past the first play, the level unlocked (or as extra saves it), with 1000 dollars (or the
        // given amount) and the given heli.
        static string[] Level(int level, int dollars = 1000, int heli = 0, params string[] extra)
        {
            return Session.Saved(new[] { "--scene", "2", "--level", level.ToString(), "--heli", heli.ToString() },
                new[] { "isTutorial=1", "dollor=" + dollars, "unlockLevels=" + level }.Concat(extra).ToArray());
        }

        static GameManager Game => Object.FindObjectOfType<GameManager>();
        static HeliWeapons Weapons => Game.heliWeapons;
        static float Cost => ValuesSettingScript.instance.GetTotalAmmoCost();
        static float Health => ValuesSettingScript.instance.GetPlayerHealth();
        static Slider Bar => Game.targetWaitTimerbar.transform.GetChild(0).GetComponent<Slider>();

        static EnemyTankAI Enemy(string name) => Object.FindObjectsOfType<EnemyTankAI>().FirstOrDefault(e => e.name == name);

        const string Hurt = "call ValuesSettingScript.SetPlayerDamage ";

        // A button press, as the button's onClick makes it.
        static string B(int number) => "call GameManager.OnBtnClick " + number;

        // Level 1's second heli flies into the gun's sights: each shot is two bullets, one bullet's
        // price, and the refill bar shows what is left of the clip.
        [Fact]
        public void MachineGunFiresAtTheEnemyAheadAndRefillsWhenEmpty()
        {
            string output = Session.Run(Level(1), B(7), "wait 1.2", B(8), "wait 0.1", "show");
            int left = Weapons.Bullets;
            Assert.InRange(left, 35, 45);
            Assert.Contains("text CurrentBulletsTxt: " + left + "\n", output);
            Assert.Equal(left / 50f, Weapons.BulletRefillImage.fillAmount, 4);
            Assert.Equal(50 - left, Cost);
            Assert.InRange(Enemy("Enemy Heli 2").health, 1f, 170f);

            // Held on, the clip runs out and the gun stops; it refills to 50 before it fires again.
            output = Session.Run(Level(1), B(7), "play 7", B(8), "show", "play 3", "show");
            string[] shows = Session.Shows(output);
            Assert.Equal(50f, Cost);
            Assert.DoesNotContain("CurrentBulletsTxt: 50\n", shows[0]);
            Assert.Contains("text CurrentBulletsTxt: 50\n", shows[1]);
            Assert.Equal(1f, Weapons.BulletRefillImage.fillAmount);
        }

        // Two bombs (6 each), then a pair of each missile (15, 23, 30 each), one type after
        // another's reload: counts fall, the bars empty and refill, and the heli ahead goes down.
        [Fact]
        public void BombsAndMissilesFireAndCost()
        {
            string output = Session.Run(Level(1), B(17), "wait 1.2", B(18), B(9), "wait 1.5", B(20), "wait 1.5", B(22), "wait 0.5", "show");
            Assert.Contains("text RemainingBombsTxt: 8\n", output);
            Assert.Contains("text RemainingFastMissilesTxt: 29\n", output);
            Assert.Contains("text RemainingMediumMissilesTxt: 24\n", output);
            Assert.Contains("text RemainingSlowMissilesTxt: 19\n", output);
            Assert.Equal(2 * 6 + 2 * 15 + 2 * 23 + 2 * 30, Cost);
            Assert.Equal(0.8f, Weapons.BombRefillImage.fillAmount, 4);
            Assert.True(Enemy("Enemy Heli 2").isDestroyed);
            Assert.Contains("text Target1Txt: 歼敌: 1/2\n", output);
            Assert.Contains("text destroyRewardTxt: 36\n", output);

            // The hits' explosions: the flash flickers, and each goes with its particles (2 s).
            GameObject blast = GameObject.Find("Explosion(Clone)");
            Light flash = blast.GetComponentInChildren<Light>();
            bool[] seen = Enumerable.Range(0, 6).Select(i => { Session.Frames(1); return flash.enabled; }).ToArray();
            Assert.Contains(true, seen);
            Assert.Contains(false, seen);
            PathTests.Steps(2.5f);
            Assert.False(blast);
        }

        // Level 1's helis shoot bursts of bullets (10 each) that home on the heli; level 7's tanks
        // fire rockets (100), the guided ones raising the missile alert, each rocket's loop sounding
        // (it plays on awake once EnemyRocket enables it). A tank destroyed counts as a tank, pays
        // 180 / 5 and falls as a wreck.
        [Fact]
        public void EnemiesInRangeFireAtTheHeliAndDestroyedOnesCount()
        {
            Session.Run(Level(1), "wait 2");
            Assert.InRange(Health, 500f, 990f);
            Assert.Equal(0f, Health % 10f);
            Assert.Equal(Health, Game.playerHealthSlider.value);

            // An enemy heli with an untagged block ahead steers for a waypoint 10 above the block
            // and keeps it while the block is in its way.
            Session.Run(Level(1), "wait 0.5");
            Transform heli = Enemy("Enemy Heli 1").transform;
            var block = new GameObject("Block");
            block.transform.position = heli.position + heli.forward * 20f;
            block.AddComponent<BoxCollider>().size = new Vector3(10f, 10f, 10f);
            PathTests.Steps(0.1f);
            Assert.Contains(Object.FindObjectsOfType<Transform>(), t => t.name.StartsWith("EnemyWaypoint")
                && t.position.z == block.transform.position.z && t.position.y > heli.position.y + 5f);

            Session.Run(Level(7), "play 6");
            GameObject[] rockets = GameObject.FindGameObjectsWithTag("enemymissile");
            Assert.Contains(rockets, r => r.GetComponent<EnemyRocket>().IsGuidedMissile);
            Assert.All(rockets, r => Assert.True(r.GetComponent<AudioSource>().isPlaying));
            Assert.True(Game.MissileAlertImg.activeSelf);
            Session.Run(Level(7), "play 10");
            Assert.InRange(Health, 100f, 900f);
            Assert.Equal(0f, Health % 100f);

            // Level 2's rocket helis fire from under their belly: the rocket leaves its shooter
            // and ends at the heli.
            Session.Run(Level(2), "play 10");
            EnemyRocket rocket = null;
            for (int i = 0; i < 300 && !rocket; i++, PathTests.Steps(1f / 60f))
            {
                rocket = Object.FindObjectOfType<EnemyRocket>();
            }
            Vector3 end = rocket.transform.position;
            for (int i = 0; i < 300 && rocket; i++, PathTests.Steps(1f / 60f))
            {
                end = rocket.transform.position;
            }
            Assert.InRange(Vector3.Distance(end, Game.MyPlayer.transform.position), 0f, 10f);

            string output = Session.Run(Level(7), "wait 0.5", "call EnemyTankAI.ApplyDamage 180", "call EnemyTankAI.OnHit", "wait 1.5", "show");
            EnemyTankAI tank = Enemy("Heavy Tank 1");
            Assert.True(tank.isDestroyed);
            Assert.Contains("text Target1Txt: Tanks: 1/7\n", output);
            Assert.Contains("text destroyRewardTxt: 36\n", output);
            Assert.False(tank.GetComponent<Rigidbody>().isKinematic);
            Assert.True(tank.transform.position.y < -1f);
        }

        // Level 1 won: the gun held on both helis, then the complete button.
        static readonly string[] Win = { B(7), "play 16", B(8), "wait 0.1", "show", B(19), "wait 0.5", "show", "prefs" };

        // Both of level 1's helis shot down: the complete button shows, and "19" pays level reward
        // + destroy reward - ammo cost and unlocks level 2. Replaying an older level unlocks nothing.
        [Fact]
        public void DestroyingLevelOnesHelisCompletesTheMission()
        {
            string output = Session.Run(Level(1), Win);
            string[] shows = Session.Shows(output);
            int cost = (int)Cost;
            Assert.Contains("text Target1Txt: 歼敌: 2/2\n", shows[0]);
            Assert.True(Game.GameCompleteButton.activeSelf);
            Assert.Contains("state: GameComplete\npanels: GameCompletePanel", shows[1]);
            Assert.Contains("text DestroyRewardTxtLevComp: +72\n", shows[1]);
            Assert.Contains("text TotalLevelRewardCompleteTxt: " + (600 + 72 - cost) + "\n", shows[1]);
            Assert.Contains("dollor=" + (1000 + 600 + 72 - cost) + "\n", output);
            Assert.Contains("unlockLevels=2\n", output);

            output = Session.Run(Level(1, 1000, 0, "unlockLevels=3"), Win);
            Assert.Contains("unlockLevels=3\n", output);
            Assert.Contains("dollor=" + (1000 + 600 + 72 - (int)Cost) + "\n", output);
        }

        // Health run to 0 (no video ever ready): the heli explodes, dollars change by reward - cost,
        // never below 0, and the fail panel shows 2 s later; its skip "35" finds no video.
        [Fact]
        public void HealthRunToZeroFailsTheMission()
        {
            string output = Session.Run(Level(1), B(7), "wait 1", B(8),
                Hurt + "990", "wait 1", "show", "wait 2.5", "show", B(35), "prefs");
            string[] shows = Session.Shows(output);
            int cost = (int)Cost;
            Assert.Contains("state: GameFail\n", shows[0]);
            Assert.DoesNotContain("GameFailPanel", shows[0]);
            Assert.Contains("state: GameFail\npanels: GameFailPanel", shows[1]);
            Assert.Contains("text AmmoCostGameOvrTxt: -" + cost + "\n", shows[1]);
            Assert.Contains("dollor=" + (1000 - cost) + "\n", output);
            Assert.Contains("Toast Created: Video Not Ready", shows[1]);
            Assert.NotNull(GameObject.Find("HeliExplosion(Clone)"));

            output = Session.Run(Level(1, 5), B(7), "wait 1", B(8),
                Hurt + "990", "wait 3.5", "prefs");
            Assert.Contains("dollor=0\n", output);
        }

        // "24" adds two fast missiles for 200; "25" restores the starting counts for 400; "26"
        // without 600 opens the watch-video panel and pauses; no video is ever ready ("28", "14");
        // "27" closes the panel and "5" resumes. (Skip "13" is on the rewarded-ad panel, shown only
        // with a video ready.)
        [Fact]
        public void BuyingMissilesAndVideos()
        {
            string output = Session.Run(Level(1), B(24), "wait 0.1", "show", B(9), "wait 0.1", B(25), "wait 0.1", "show",
                B(26), "wait 0.1", "show", B(28), B(14), B(27), B(5), "wait 0.1", "show", "prefs");
            string[] shows = Session.Shows(output);
            Assert.Contains("text RemainingFastMissilesTxt: 32\n", shows[0]);
            Assert.Contains("text RemainingFastMissilesTxt: 30\n", shows[1]);
            Assert.Contains("timeScale: 0\nstate: GamePause\npanels: GamePausePanel, Watch_Video_Panel", shows[2]);
            Assert.Equal(2, output.Split("Toast Created: Video Not Ready").Length - 1);
            Assert.Contains("timeScale: 1\nstate: GamePlay", shows[3]);
            Assert.DoesNotContain("Watch_Video_Panel", shows[3]);
            Assert.Contains("dollor=400\n", output);
        }

        // "29" repairs only below half health and while repairs are left. "12" drops a flare: every
        // enemy rocket in flight is blown up, the alert goes, the flare bar reloads; a second waits.
        [Fact]
        public void EmergencyRepairAndFlare()
        {
            string output = Session.Run(Level(1), Hurt + "400", B(29), "wait 0.1", "prefs", Hurt + "200", B(29), "wait 0.1", "show", "prefs");
            string[] parts = output.Split("scene: ");
            Assert.Contains("repair=15\n", parts[0]);
            Assert.Contains("text EmergencyRepairTxt: 14\n", parts[1]);
            Assert.Contains("repair=14\n", parts[1]);
            Assert.Equal(1000f, Health);
            Assert.False(Game.RepairArrow.activeSelf);

            Session.Run(Level(1, 1000, 0, "repair=0"), Hurt + "900", B(29), "wait 0.1");
            Assert.Equal(100f, Health);
            Assert.True(Game.RepairArrow.activeSelf);

            Session.Run(Level(7), "play 6", B(12), B(12), "wait 0.3");
            GameObject[] rockets = GameObject.FindGameObjectsWithTag("enemymissile");
            Assert.Contains(rockets, r => r.GetComponent<EnemyRocket>().FireToPlayer);
            Assert.DoesNotContain(rockets, r => r.GetComponent<BoxCollider>().enabled);
            Assert.False(Game.MissileAlertImg.activeSelf);
            Assert.True(Game.IsFlareLoading);
            Assert.InRange(Game.FlareLoadingImg.fillAmount, 0.01f, 0.5f);
            Assert.Single(Object.FindObjectsOfType<SelfDestroy>(), s => s.name == "Flares(Clone)");
        }

        // Level 17's guards fire at the turret in range; the turrets, out of the heli's reach, fire
        // at the first guard until it dies, and the allies text counts it off.
        [Fact]
        public void AlliesFireTakeDamageAndDie()
        {
            string output = Session.Run(Level(17), "play 7", "show");
            int total = Game.GrandTotalAllies;
            Assert.Contains("text Target1Txt: Allies: " + (total - 1) + "/" + total + "\n", output);
            Assert.Null(Object.FindObjectsOfType<AlliesScript>().FirstOrDefault(a => a.name == "Guard1" && a.IsAlive));
            Assert.InRange(Enemy("Turret 1").health, 1f, 95f);
            Assert.Equal(100f, Enemy("Turret 2").health);

            // Once dead, the guard fires no more shots until it is gone (4 s on).
            Session.Run(Level(17), "play 4.5");
            Transform guard = Object.FindObjectsOfType<AlliesScript>().Single(a => a.name == "Guard1" && !a.IsAlive).transform;
            bool fired = false;
            for (int i = 0; i < 180; i++, PathTests.Steps(1f / 60f))
            {
                fired |= GameObject.FindGameObjectsWithTag("bullet").Any(b => Vector3.Distance(b.transform.position, guard.position) < 8f);
            }
            Assert.False(fired);
        }

        // Level 4's first checkpoint is ahead of the start (the joystick pushed up flies there): 5 s
        // inside lowers TargetsCounter as its bar fills; flying through it sooner resets the bar.
        [Fact]
        public void StayingFiveSecondsInACheckpointCountsIt()
        {
            string[] fly = { "touch 300 400", "touch 300 460", "wait 3", "release" };
            Session.Run(Level(4), fly.Append("wait 1").ToArray());
            Assert.Equal(2, Game.TargetsCounter);
            Assert.True(Bar.gameObject.activeSelf);
            Assert.InRange(Bar.value, 0.1f, 0.5f);

            Session.Run(Level(4), fly.Append("play 6").ToArray());
            Assert.Equal(1, Game.TargetsCounter);
            Assert.False(Bar.gameObject.activeSelf);
            Assert.Equal(0f, Bar.value);

            Session.Run(Level(4), "touch 300 400", "touch 300 460", "play 6");
            Assert.Equal(2, Game.TargetsCounter);
            Assert.False(Bar.gameObject.activeSelf);
            Assert.Equal(0f, Bar.value);
        }

        // Level 19's first oil rig carries supplies: destroyed, it drops them a little above itself,
        // and the heli collects them by flying into them: held down to their height (the height
        // slider), turned left to face them, then the joystick pushed up.
        [Fact]
        public void DestroyedEnemyWithSuppliesDropsThemForTheHeliToCollect()
        {
            string[] drop = { "wait 0.1", "call EnemyTankAI.ApplyDamage 500", "call EnemyTankAI.OnHit", "wait 0.1", "show" };
            string output = Session.Run(Level(19), drop);
            Assert.Contains("text Target1Txt: Oil Rig: 1/4\n", output);
            Assert.Equal(1, Game.RequiredSupples);
            GameObject supplies = GameObject.Find("Supplies(Clone)");
            Vector3 rig = Enemy("OilRig1").transform.position;
            Assert.Equal(new Vector3(rig.x, 14f, rig.z), supplies.transform.position);

            Session.Run(Level(19), drop.Concat(new[] { "call GameManager.IsHeightChange 1", "wait 2", "call GameManager.IsHeightChange 0",
                "call GameManager.IsLeft 1", "wait 0.17", "call GameManager.IsLeft 0", "touch 300 400", "touch 300 460", "play 7" }).ToArray());
            Assert.Equal(0, Game.RequiredSupples);
            Assert.Null(GameObject.Find("Supplies(Clone)"));
        }

        // Trial heli 8 (unlocked on trial): each completed mission counts in trial8; the third locks
        // it again and selects heli 0; a spent trial (the heli bought since) counts no more.
        [Fact]
        public void TrialHeliIsRelockedAfterItsThirdMission()
        {
            foreach (int trial in new[] { 1, 2, 3 })
            {
                string output = Session.Run(Level(1, 1000, 8, "trial8=" + trial, "8isLocked=no"), Win);
                Assert.Equal("Heli8", GameObject.FindGameObjectWithTag("Player").name);
                Assert.Contains("trial8=" + System.Math.Min(trial + 1, 3) + "\n", output);
                Assert.Equal(trial == 2, output.Contains("8isLocked=yes\n") && output.Contains("currentheli=0\n"));
            }
        }
    }
}
