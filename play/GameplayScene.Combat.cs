// Scene 2, the fighting content: weapon prefabs, enemies' weapons and physics, allies, checkpoints, supplies.
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    public static partial class GameplayScene
    {
        // Projectiles sit on "Ignore Raycast" so the scripts' own rays (aim, sweeps) pass them by.
        const int IgnoreRaycast = 2;

        static GameObject explosionPrefab, impactPrefab;

        static void BuildCombat()
        {
            // Enemy flight, fire delays and the like draw random numbers: the same each load.
            Random.InitState(7);
            SceneKit.Resource("HealthBar", new Texture2D(2, 2));
            SceneKit.Resource("arrowdown", new Texture2D(2, 2));
            SceneKit.Resource("BlackMaterial", new Material());
            explosionPrefab = Explosion("Explosion", 2f);
            impactPrefab = Effect("Impact", 1f);

            // The shots' prefabs (the plain ones the scene made get their parts; children made here
            // stay prefab parts): the player's bullet (also the allies' shot), bombs and missiles; the
            // enemies' bullet, which homes on the player, and GameManager's rocket.
            EngineHost.BuildingPrefab = true;
            GameObject bullet = Shot(Resources.Load("Bullets/EnemyBullet1") as GameObject, "bullet", null);
            foreach (string bomb in new[] { "BBlue1", "BGreen2", "BPink3", "BRedish4", "BBlueO5", "BGreenO6", "BPinkO7", "BRedishO8" })
            {
                Shot(Resources.Load("Bullets/EnemyBullet" + bomb) as GameObject, "bomb", explosionPrefab);
            }
            if (Weapons != null)
            {
                for (int i = 0; i < Weapons.AllMissiles.Length; i++)
                {
                    Missile(Weapons.AllMissiles[i], (MissileScript.MissileTypes)i);
                }
            }
            SceneKit.Resource("Bullets/BulletForEnemy", SceneKit.Prefab("BulletForEnemy", p =>
            {
                p.layer = IgnoreRaycast;
                p.AddComponent<Rigidbody>().isKinematic = true;
                p.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.6f);
                ExplodingProjectileEnemy e = p.AddComponent<ExplodingProjectileEnemy>();
                e.mask = 1 << 0;
            }));
            Rocket(Manager.EnemyRocket);
            Manager.flares.AddComponent<SelfDestroy>().timeDelay = 3f;
            EngineHost.BuildingPrefab = false;
            // Supplies on "Ignore Raycast" too: no obstacle the heli's height rays climb over.
            SceneKit.Resource("Supplies", SceneKit.Prefab("Supplies", p =>
            {
                p.tag = "supplies";
                p.layer = IgnoreRaycast;
                p.AddComponent<BoxCollider>().isTrigger = true;
            }));

            // TargetCountScript fills the checkpoint timer bar's child 0 slider.
            Manager.targetWaitTimerbar.transform.GetChild(0).gameObject.AddComponent<Slider>();

            for (int l = 0; l < LevelCount; l++)
            {
                ArmLevel(l, bullet);
            }
        }

        // A short-lived effect (a shot's impact).
        static GameObject Effect(string name, float life)
        {
            return SceneKit.Prefab(name, p => p.AddComponent<SelfDestroy>().timeDelay = life);
        }

        // An explosion: its particles live for life seconds, its flash flickers, and it is gone
        // once the particles are (CFX_AutoDestructShuriken).
        internal static GameObject Explosion(string name, float life)
        {
            return SceneKit.Prefab(name, p =>
            {
                p.AddComponent<ParticleSystem>().duration = life;
                p.AddComponent<CFX_AutoDestructShuriken>();
                SceneKit.Add<Light>("Flash", p.transform).gameObject.AddComponent<WFX_LightFlicker>();
            });
        }

        // A bullet or bomb: flies ahead (BulletScript), sweeps for hits (ExplodingProjectile).
        static GameObject Shot(GameObject p, string tag, GameObject explosion)
        {
            p.tag = tag;
            p.layer = IgnoreRaycast;
            Rigidbody body = p.AddComponent<Rigidbody>();
            body.isKinematic = true;
            body.useGravity = false;
            p.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.6f);
            p.AddComponent<BulletScript>();
            ExplodingProjectile e = p.AddComponent<ExplodingProjectile>();
            e.impactPrefab = impactPrefab;
            e.explosionPrefab = explosion;
            return p;
        }

        // A missile: a trigger until 0.4 s after launch, then it strikes what it meets; two
        // children (flame, trail) that its end hides.
        static void Missile(GameObject p, MissileScript.MissileTypes type)
        {
            p.tag = "missile";
            p.layer = IgnoreRaycast;
            p.AddComponent<Rigidbody>().useGravity = false;
            BoxCollider box = p.AddComponent<BoxCollider>();
            box.size = new Vector3(0.5f, 0.5f, 2f);
            box.isTrigger = true;
            MissileScript m = p.AddComponent<MissileScript>();
            m.CurrentMissile = type;
            m.layerMask = 1 << LayerMask.NameToLayer("enemy");
            m.Explosion = explosionPrefab;
            SceneKit.Obj("Flame", p.transform);
            SceneKit.Obj("Trail", p.transform);
        }

        static void Rocket(GameObject p)
        {
            p.tag = "enemymissile";
            p.layer = IgnoreRaycast;
            p.AddComponent<Rigidbody>().useGravity = false;
            p.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 1.5f);
            AudioSource sound = p.AddComponent<AudioSource>();
            sound.clip = SceneKit.Clip("RocketLoop", 2f);
            sound.loop = true;
            sound.enabled = false; // EnemyRocket enables it (so it plays on awake) when sound is on
            p.AddComponent<EnemyRocket>().Explosion = explosionPrefab;
            SceneKit.Obj("Flame", p.transform);
            SceneKit.Obj("Trail", p.transform);
        }

        // The level's enemies get their weapons under the names EnemyTankAI.SetValues reads; some
        // levels also hold checkpoints, allies and an enemy carrying supplies.
        static void ArmLevel(int l, GameObject bullet)
        {
            Transform level = Levels[l].transform;
            int n = 0;
            foreach (Transform child in level.GetComponentsInChildren<Transform>(true))
            {
                GameObject e = child.gameObject;
                switch (e.tag)
                {
                    case "enemyheli":
                        // Level 1's two helis shoot bullets; elsewhere every second one fires guided rockets.
                        n++;
                        bool rockets = l > 0 && n % 2 == 0;
                        Arm(e, "Enemy Heli " + n, rockets ? EnemyTankAI.Weapon.Rocket : EnemyTankAI.Weapon.bullets, rockets).AddComponent<EnemyAircraftMovement>();
                        break;
                    case "tank":
                        // Level 7's tanks fire rockets, every second one guided.
                        n++;
                        Arm(e, "Heavy Tank " + n, EnemyTankAI.Weapon.Rocket, n % 2 == 1);
                        break;
                    case "warship":
                        // Level 18: SetValues arms "HighPower" ships with bullets, "Mediam" ones with rockets.
                        n++;
                        Arm(e, n % 2 == 1 ? "Warship HighPower " + n : "Warship Mediam " + n, EnemyTankAI.Weapon.Rocket, false);
                        break;
                    case "truck":
                        // Level 16's trucks and level 19's oil rigs are unarmed; the first rig carries supplies.
                        n++;
                        Arm(e, "Truck " + n, EnemyTankAI.Weapon.bullets, false).GetComponent<EnemyTankAI>().IsFire = false;
                        break;
                    case "enemy":
                        n++;
                        EnemyTankAI rig = Arm(e, e.name, EnemyTankAI.Weapon.bullets, false).GetComponent<EnemyTankAI>();
                        rig.IsFire = false;
                        rig.isHaveSupplies = n == 1;
                        break;
                }
            }

            // Level 4 (stay 5 s in each checkpoint): two checkpoints ahead of the start.
            if (l == 3)
            {
                Checkpoint(level, new Vector3(0f, 30f, 80f));
                Checkpoint(level, new Vector3(-120f, 30f, 60f));
            }

            // Level 17 (bring the allies through): two armed guards, counted with the convoy, and
            // two turrets behind them in line with the start, out of its reach, that fire at them.
            if (l == 16)
            {
                Ally(level, "Guard1", new Vector3(0f, 4f, 300f), bullet);
                Ally(level, "Guard2", new Vector3(12f, 4f, 300f), bullet);
                for (int i = 0; i < 2; i++)
                {
                    GameObject turret = Enemy(level, "Turret " + (i + 1), "turret", new Vector3(0f, 0f, 340f + 30f * i));
                    Arm(turret, turret.name, EnemyTankAI.Weapon.bullets, false);
                }
            }
        }

        // EnemyTankAI with its fire points (outside its box, so a rocket leaves it: a heli's two
        // under its belly, clear of its box whichever way it aims), a wreck's explosion and smoke
        // (shown on death), a kinematic body (50) until destroyed, the "enemy" layer.
        internal static GameObject Arm(GameObject e, string name, EnemyTankAI.Weapon weapon, bool guided)
        {
            e.name = name;
            e.layer = LayerMask.NameToLayer("enemy");
            Rigidbody body = e.AddComponent<Rigidbody>();
            body.isKinematic = true;
            body.mass = 50f;
            EnemyTankAI ai = e.AddComponent<EnemyTankAI>();
            ai.IsFire = true;
            ai.currentWeapon = weapon;
            ai.IsHasGuidedMissile = guided;
            Vector3 size = e.GetComponent<BoxCollider>().size;
            ai.Firepoints = e.CompareTag("enemyheli")
                ? Pivots(e.transform, "FirePoint", new Vector3(2f, -size.y / 2f - 2f, 0f), new Vector3(-2f, -size.y / 2f - 2f, 0f))
                : Pivots(e.transform, "FirePoint", new Vector3(0f, size.y / 2f + 1f, 0f));
            ai.Explosion = SceneKit.Obj("Explosion", e.transform, false);
            ai.SmokeEffect = SceneKit.Obj("Smoke", e.transform, false);
            return e;
        }

        static void Checkpoint(Transform level, Vector3 localPosition)
        {
            GameObject go = SceneKit.Obj("Checkpoint", level);
            go.tag = "target";
            go.layer = IgnoreRaycast;
            go.transform.localPosition = localPosition;
            BoxCollider box = go.AddComponent<BoxCollider>();
            box.size = new Vector3(30f, 30f, 30f);
            box.isTrigger = true;
            go.AddComponent<TargetCountScript>();
        }

        static void Ally(Transform level, string name, Vector3 localPosition, GameObject bullet)
        {
            GameObject go = SceneKit.Obj(name, level);
            go.tag = "allies";
            go.transform.localPosition = localPosition;
            go.AddComponent<BoxCollider>().size = new Vector3(6f, 10f, 8f);
            AlliesScript ally = go.AddComponent<AlliesScript>();
            ally.ProtectMe = true;
            ally.TotalHealth = 20f;
            ally.AlliesBullet = bullet;
            ally.Blastparticle = SceneKit.Obj("Blast", go.transform, false);
            ally.firePivot = Pivots(go.transform, "FirePivot", new Vector3(0f, 5f, 5f));
        }
    }
}
