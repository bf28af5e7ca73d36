// Scene 2, the first-play tutorial (TutorialNew): its hints on the panel GameManager calls
// TutorialGUIPnl, each hint's button dismissing its step, and the real buttons it hides.
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Play
{
    public static partial class GameplayScene
    {
        static void BuildTutorial()
        {
            // Scene 3 runs its own tutorial (TutorialScene).
            if (SceneManager.GetActiveScene().buildIndex != 2)
            {
                return;
            }
            GameManager m = Manager;
            // On an object of its own: GameManager, made first, starts first and hides TutorialObj
            // and TutorialGUIPnl on a first play (isTutorial still 0), so TutorialNew cannot sit
            // under them; it shows its canvas again itself.
            TutorialNew t = SceneKit.Add<TutorialNew>("Tutorial");
            t.TutorialCnvs = m.TutorialGUIPnl;
            Transform c = t.TutorialCnvs.transform;
            t.FireBtn = m.BulletFireBtnObject;
            t.bombfireBtn = m.BombFireBtnObject;
            t.MissileBtn = m.FastMissileBtn;
            t.ForwardBtn = m.forwardBtnObj;
            t.backWordBtn = m.BackWardBtnObj;
            t.SliderForSpeed = heightSlider;
            t.ArrowSlider = SceneKit.Obj("ArrowSlider", c);
            // The joystick hint's button also starts the target steps (IndexCount).
            t.joystickArea = SceneKit.Button("joystickArea", c, () => t.onBtnClick(1), () => t.IndexCount()).gameObject;
            t.ArrowMissileBtn = SceneKit.Button("ArrowMissileBtn", c, () => t.onBtnClick(2)).gameObject;
            t.ArrowFireBtn = SceneKit.Button("ArrowFireBtn", c, () => t.onBtnClick(3)).gameObject;
            t.MissileDoudgeImg = SceneKit.Button("MissileDoudgeImg", c, () => t.onBtnClick(4)).gameObject;
        }
    }
}
