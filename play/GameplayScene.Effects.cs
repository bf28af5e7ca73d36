// Scene 2, sounds, camera rigs, aids and effects: the heli's engine sound, near-miss detector and
// rotors; the level's sky, fog, water and radar. Under the Demos object, asleep in ordinary play
// until `call EffectsRig.Show Cameras` (or Aids) wakes a group: the second camera rigs, and a small
// range where a drag moves a walker to its stars, a turret and an enemy car fight, and a decal,
// an FPS meter and a closable panel stand.
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;

namespace Play
{
    // Wakes one of the demo groups; the host's `call` reaches it.
    public class EffectsRig : MonoBehaviour
    {
        public GameObject Cameras, Aids;

        public void Show(string group)
        {
            (group == "Cameras" ? Cameras : Aids).SetActive(true);
        }
    }

    public static partial class GameplayScene
    {
        public static EffectsRig Rig;

        // The sky set of each level, as GeneraliseMaterials.changeskyBox maps them.
        static readonly int[] SkyOfLevel = { 0, 1, 2, 3, 4, 5, 6, 7, 6, 1, 2, 4, 0, 2, 1, 4, 2, 4, 1, 0 };

        static void BuildEffects()
        {
            HeliEffects();
            LevelEffects();
            GameObject demos = SceneKit.Obj("Demos");
            demos.transform.position = new Vector3(0f, 0f, -3000f);
            Rig = demos.AddComponent<EffectsRig>();
            Rig.Cameras = CameraRigs(demos.transform);
            Rig.Aids = Aids(demos.transform);
        }

        static void HeliEffects()
        {
            if (Heli == null)
            {
                return;
            }
            AudioSource engine = Heli.AddComponent<AudioSource>();
            engine.clip = SceneKit.Clip("HeliEngine", 3f);
            engine.loop = true;
            Heli.AddComponent<HeliSounds>();

            // The near-miss sphere has a body of its own, so what enters it is not told to the heli;
            // its tag is the one trigger an EnemyRocket flies through, its layer keeps it out of
            // the aiming rays.
            GameObject ears = SceneKit.Obj("AmmoDetection", Heli.transform);
            ears.tag = "targettimer";
            ears.layer = LayerMask.NameToLayer("Ignore Raycast");
            ears.AddComponent<Rigidbody>().isKinematic = true;
            SphereCollider zone = ears.AddComponent<SphereCollider>();
            zone.isTrigger = true;
            zone.radius = 15f;
            ears.AddComponent<AmmoDetectionSound>();

            Transform model = Heli.transform.GetChild(0);
            SceneKit.Add<rotateAround>("MainRotor", model).currentObj = rotateAround.Objct.HeliRoter;
            SceneKit.Add<rotateAround>("TailRotor", model).currentObj = rotateAround.Objct.HeliTailRotor;
        }

        static void LevelEffects()
        {
            Transform env = Manager.Environment.transform;
            GeneraliseMaterials sky = Manager.Environment.AddComponent<GeneraliseMaterials>();
            sky.EnterMaterialNumberAsBelow = SkyOfLevel;
            sky.skyboxesAndValues = new GeneraliseMaterials.SkyboxesAndValues[8];
            for (int i = 0; i < 8; i++)
            {
                sky.skyboxesAndValues[i] = new GeneraliseMaterials.SkyboxesAndValues
                {
                    SkyboxMaterial = new Material { name = "Sky" + i },
                    FogColor = new Color(0.1f * i, 0.5f, 0.8f),
                    Watermaterial = new Material { name = "Water" + i },
                };
            }
            sky.DayWater = SceneKit.Add<MeshRenderer>("DayWater", env).gameObject;
            RotateItself radar = SceneKit.Add<RotateItself>("Radar", env);
            radar.RotationAxis = new Vector3(0f, 2f, 0f);
            radar.transform.localPosition = new Vector3(20f, 20f, 80f); // ahead of level 1's start
        }

        // Second cameras on the heli (none tagged MainCamera), a shaking one, and two circling a cube.
        static GameObject CameraRigs(Transform demos)
        {
            Transform g = SceneKit.Obj("Cameras", demos, false).transform;
            Transform target = Heli != null ? Heli.transform : null;
            SceneKit.Add<Camera>("Cam2", g).gameObject.AddComponent<Cam2>().distance = 20f;
            SceneKit.Add<Camera>("Cam2old", g).gameObject.AddComponent<Cam2old>().distance = 20f;
            SceneKit.Add<Camera>("SmoothFollow", g).gameObject.AddComponent<SmoothFollow>().target = target;
            var follow = SceneKit.Add<Camera>("StdSmoothFollow", g).gameObject.AddComponent<UnityStandardAssets.Utility.SmoothFollow>();
            Set(follow, "target", target);
            Set(follow, "rotationDamping", 3f);
            Set(follow, "heightDamping", 2f);
            SceneKit.Add<Camera>("MissileCam", g).gameObject.AddComponent<missileFollowCamera>().target = target;

            Transform shaken = SceneKit.Add<Camera>("ShakeCam", g).transform;
            shaken.localPosition = new Vector3(0f, 5f, 0f);
            SceneKit.Add<CameraShake2>("CameraShake", g).camTransform = shaken;

            GameObject cube = SceneKit.Obj("Cube", g);
            rotateAround orbit = SceneKit.Add<Camera>("OrbitCam", g).gameObject.AddComponent<rotateAround>();
            orbit.currentObj = rotateAround.Objct.Cameraa;
            orbit.Obj = cube;
            orbit.transform.localPosition = new Vector3(0f, 5f, -20f);
            tempscript circler = SceneKit.Add<Camera>("TempCam", g).gameObject.AddComponent<tempscript>();
            circler.cube = cube;
            circler.transform.localPosition = new Vector3(15f, 2f, 0f);
            return g.gameObject;
        }

        static GameObject Aids(Transform demos)
        {
            Transform g = SceneKit.Obj("Aids", demos, false).transform;

            // A drag moves the walker along x; its arrow points at the nearest star, reached ones go.
            GameObject walker = SceneKit.Obj("Walker", g);
            walker.AddComponent<ObjectMovement>().player = walker;
            Transform stars = SceneKit.Obj("Stars", g).transform;
            foreach (float x in new[] { 4f, 9f, -8f })
            {
                SceneKit.Obj("Star", stars).transform.localPosition = new Vector3(x, 0f, 0f);
            }
            DirForPlayer dir = SceneKit.Add<DirForPlayer>("Dir", walker.transform);
            SceneKit.Obj("Arrow", dir.transform);
            dir.ParentObj = stars.gameObject;

            // The car drives to its attack point and fires at the turret ("Enemy"); the turret's
            // sphere cast finds the car and fires back.
            GameObject turret = SceneKit.Obj("Turret", g);
            turret.tag = "Enemy";
            turret.transform.localPosition = new Vector3(40f, 0f, 0f);
            PlayerAutoShooting gun = turret.AddComponent<PlayerAutoShooting>();
            gun.RayOriginobj = turret;
            gun.GunMeshParentObj = SceneKit.Obj("Gun", turret.transform);
            gun.FirePointPiviotObj = SceneKit.Obj("FirePoint", gun.GunMeshParentObj.transform);
            gun.FirePointPiviotObj.transform.localPosition = new Vector3(0f, 0f, 2f);
            gun.layerMask = 1 << LayerMask.NameToLayer("enemy");
            gun.BulletPrefab = SceneKit.Prefab("TurretBullet", p =>
            {
                p.AddComponent<BulletScript>();
                SceneKit.Obj("Tracer", p.transform);
            });

            GameObject car = SceneKit.Obj("EnemyCar", g);
            car.layer = LayerMask.NameToLayer("enemy");
            car.transform.localPosition = new Vector3(40f, 0f, 60f);
            car.AddComponent<BoxCollider>().size = new Vector3(2f, 1.5f, 4f);
            car.AddComponent<NavMeshAgent>();
            enemycar e = car.AddComponent<enemycar>();
            e.accuracy = 2f;
            e.attackpoint = SceneKit.Obj("AttackPoint", g);
            e.attackpoint.transform.localPosition = new Vector3(40f, 0f, 20f);
            e.cargun = SceneKit.Obj("CarGun", car.transform);
            e.firingpositionmain = SceneKit.Obj("FirePointMain", e.cargun.transform);
            e.firingposition = SceneKit.Obj("FirePoint", e.firingpositionmain.transform);
            e.enginesmoke = SceneKit.Obj("EngineSmoke", car.transform, false);
            e.enginesmoke.AddComponent<SelfDestroy>();
            e.bullet = SceneKit.Prefab("CarBullet", p =>
            {
                p.AddComponent<BulletScript>();
                p.AddComponent<destroyMe>().deathtimer = 2f;
            });
            e.explosion = Explosion("CarExplosion", 1f);

            SceneKit.Add<DecalDestroyer>("Scorch", e.attackpoint.transform);
            SceneKit.Add<MobileUtilsScript>("FpsMeter", g);
            PanelDeactive panel = SceneKit.Add<PanelDeactive>("InfoPanel", SceneKit.Add<Canvas>("RangeCanvas", g).transform);
            SceneKit.Button("CloseBtn", panel.transform, () => panel.Exit());
            return g.gameObject;
        }

        static void Set(object script, string field, object value)
        {
            script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
        }
    }
}
