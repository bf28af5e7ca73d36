// Scene 2, path movement: waves, spawners, vehicles and allies on paths, the path demos.
using SWS;
using UnityEngine;

namespace Play
{
    public static partial class GameplayScene
    {
        // Levels 2 to 15 release their enemies in waves (level 1 shows both at once). Per level: how
        // many stand from the start, then each wave's size, sized so that each wave's enemies are
        // the kills NextWaveForLevel waits for before the next (level 7 waits for 1 tank first).
        static readonly int[][] WavePlans =
        {
            new[] { 0, 2, 3 }, new[] { 0, 2, 2 }, new[] { 0, 2, 2 }, new[] { 0, 2, 2 }, new[] { 0, 2, 2 },
            new[] { 1, 2, 2, 2 }, new[] { 0, 2, 4 }, new[] { 0, 2, 2, 2 }, new[] { 0, 2, 2, 1 }, new[] { 0, 3, 3, 3 },
            new[] { 0, 3, 4, 4, 4 }, new[] { 0, 3, 3, 3 }, new[] { 0, 3, 3, 4 }, new[] { 0, 4, 4, 4, 4 },
        };

        static void BuildPaths()
        {
            for (int l = 2; l <= 15; l++)
            {
                BuildWaves(l, WavePlans[l - 2]);
            }
            BuildSpawning(Levels[6].transform);
            foreach (int l in new[] { 11, 12, 15 })
            {
                BuildConvoy(Levels[l - 1].transform, 1);
            }
            BuildConvoy(Levels[16].transform, 4);
            BuildCustomSpawning(Levels[16].transform);
            BuildTrucks(Levels[15].transform);
            BuildDemos(Levels[19].transform);
        }

        // The level's enemies go, in order, into waves (inactive) under the NextWaveForLevel object.
        static void BuildWaves(int level, int[] plan)
        {
            Transform t = Levels[level - 1].transform;
            var enemies = new System.Collections.Generic.List<Transform>();
            for (int i = 0; i < t.childCount; i++)
            {
                if (t.GetChild(i).CompareTag(LevelEnemies[level - 1].tag))
                {
                    enemies.Add(t.GetChild(i));
                }
            }
            NextWaveForLevel next = SceneKit.Add<NextWaveForLevel>("Waves", t);
            next.AllWaves = new GameObject[plan.Length - 1];
            int e = plan[0];
            for (int w = 1; w < plan.Length; w++)
            {
                GameObject wave = SceneKit.Obj("Wave" + w, next.transform, false);
                for (int k = 0; k < plan[w] && e < enemies.Count; k++)
                {
                    enemies[e++].SetParent(wave.transform, true);
                }
                next.AllWaves[w - 1] = wave;
            }
        }

        // A path: its waypoints are its children, at these places from the path's own place.
        static PathManager Path(string name, Transform parent, Vector3 at, params Vector3[] points)
        {
            GameObject go = SceneKit.Obj(name, parent);
            go.transform.localPosition = at;
            for (int i = 0; i < points.Length; i++)
            {
                SceneKit.Obj("Waypoint" + (i + 1), go.transform).transform.localPosition = points[i];
            }
            return go.AddComponent<PathManager>();
        }

        // A plain tank, as the spawners copy it: tag, collider, EnemyTankAI (unarmed, with its health
        // bar art) and a splineMove that starts along whatever path the spawner gives it.
        static GameObject TankPrefab()
        {
            return SceneKit.Prefab("EnemyTank", p =>
            {
                p.tag = "tank";
                p.AddComponent<BoxCollider>().size = new Vector3(8f, 4f, 12f);
                p.AddComponent<EnemyTankAI>().healthBar = new Texture2D(2, 2) { name = "HealthBar" };
                splineMove move = p.AddComponent<splineMove>();
                move.onStart = true;
            });
        }

        // Level 7: tanks come down one of two roads.
        static void BuildSpawning(Transform level)
        {
            EnemiesSpawning spawning = SceneKit.Add<EnemiesSpawning>("EnemiesSpawning", level);
            spawning.targetTag = "tank";
            spawning.tempEnemy = "tempenemy";
            spawning.EnemyTank = TankPrefab();
            // The soldier as SpawnSlodier would take it (nothing calls that): its model's Animator as child 0.
            spawning.EnemySoldier = SceneKit.Prefab("EnemySoldier", p =>
            {
                p.AddComponent<BoxCollider>();
                p.AddComponent<EnemyTankAI>();
                SceneKit.Obj("Model", p.transform).AddComponent<Animator>();
            });
            Vector3[] road = { Vector3.zero, new Vector3(0f, 0f, -40f), new Vector3(30f, 0f, -80f), new Vector3(30f, 0f, -140f) };
            spawning.SpawnPoints = new[]
            {
                Path("SpawnPoint1", level, new Vector3(-120f, 0f, 320f), road).gameObject,
                Path("SpawnPoint2", level, new Vector3(90f, 0f, 320f), road).gameObject,
            };
        }

        // A vehicle that drives the path from where it stands, stopping at the waypoints.
        static MovementScript Drive(GameObject go, PathManager path, float speed)
        {
            splineMove move = go.AddComponent<splineMove>();
            move.pathContainer = path;
            move.onStart = true;
            move.moveToPath = true;
            move.speed = speed;
            MovementScript movement = go.AddComponent<MovementScript>();
            movement.WayPointsparent = path.gameObject;
            return movement;
        }

        // Allies to escort (11, 12, 15: one; 17: four), unarmed trucks in a line behind the road's start.
        static void BuildConvoy(Transform level, int count)
        {
            Vector3 start = new Vector3(-100f, 0f, 40f);
            PathManager road = Path("ConvoyRoad", level, start, Vector3.zero, new Vector3(0f, 0f, 40f), new Vector3(30f, 0f, 80f), new Vector3(30f, 0f, 120f));
            for (int i = 0; i < count; i++)
            {
                GameObject ally = SceneKit.Obj("AllyTruck" + (i + 1), level);
                ally.tag = "allies";
                ally.transform.localPosition = start - new Vector3(0f, 0f, 15f * i);
                ally.AddComponent<BoxCollider>().size = new Vector3(4f, 4f, 8f);
                AlliesScript allies = ally.AddComponent<AlliesScript>();
                allies.ProtectMe = true;
                allies.shouldFire = false;
                allies.TotalHealth = 500f;
                Drive(ally, road, 8f).IsAlly = true;
            }
        }

        // Level 17: a tank at a time comes down a road toward the convoy, the next once the last is gone.
        static void BuildCustomSpawning(Transform level)
        {
            CustomEnemySpawning spawning = SceneKit.Add<CustomEnemySpawning>("CustomEnemySpawning", level);
            spawning.EnemyPrefab = TankPrefab();
            spawning.TotalEnemiesToSpawn = 3;
            spawning.TimeDelayToSpawn = 3f;
            spawning.WayPointOrPointToSpawn = Path("EnemyRoad", level, new Vector3(60f, 0f, 300f), Vector3.zero, new Vector3(0f, 0f, -60f), new Vector3(-40f, 0f, -120f)).gameObject;
        }

        // Level 16: the trucks make for the end of the road; the first to get there fails the mission.
        static void BuildTrucks(Transform level)
        {
            PathManager road = Path("TruckRoad", level, new Vector3(0f, 0f, 250f), Vector3.zero, new Vector3(0f, 0f, 60f), new Vector3(0f, 0f, 120f));
            for (int i = 0; i < level.childCount; i++)
            {
                GameObject truck = level.GetChild(i).gameObject;
                if (!truck.CompareTag("truck"))
                {
                    continue;
                }
                if (!truck.GetComponent<EnemyTankAI>())
                {
                    truck.AddComponent<EnemyTankAI>().healthBar = new Texture2D(2, 2) { name = "HealthBar" };
                }
                Drive(truck, road, 8f);
            }
        }

        // Level 20 holds the two path demos: a camera rig that waits for Up, and a walker scrubbed
        // with left and right.
        static void BuildDemos(Transform level)
        {
            GameObject rig = SceneKit.Add<Camera>("CameraDemo", level).gameObject;
            splineMove move = rig.AddComponent<splineMove>();
            move.pathContainer = Path("CameraDemoPath", level, new Vector3(0f, 20f, 60f), Vector3.zero, new Vector3(0f, 0f, 20f), new Vector3(20f, 0f, 40f));
            move.speed = 10f;
            rig.AddComponent<CameraInputDemo>();

            GameObject walker = SceneKit.Obj("WalkerDemo", level);
            walker.AddComponent<Animator>();
            move = walker.AddComponent<splineMove>();
            move.pathContainer = Path("WalkerDemoPath", level, new Vector3(-20f, 0f, 60f), Vector3.zero, new Vector3(0f, 0f, 10f));
            move.speed = 5f;
            walker.AddComponent<PathInputDemo>();
        }
    }
}
