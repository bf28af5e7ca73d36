// Scene 3, "GamePlayTutorial": the gameplay scene at level 1 (GameManager counts the tutorial's
// targets there by the scene's name) with TutorialManager's panels, arrows and objectives, and
// its course ahead of the start: rings to fly through (taken by DirForPlayer on the heli's
// direction arrow), the spot the check-post step starts from, three watchtowers, five tanks (the
// first carrying the mission plan), and a warship carrying the enemy heli.
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    public static class TutorialScene
    {
        public static void Build(Host host)
        {
            MainMenuManagerNew.SelectedLevel = 1;
            GameplayScene.Build(host);
            GameManager m = GameplayScene.Manager;
            Transform level = GameplayScene.Levels[0].transform;
            Transform ui = SceneKit.Obj("Tutorial", GameplayScene.Canvas).transform;
            TutorialManager t = SceneKit.Add<TutorialManager>("TutorialManager");
            t.gameManager = m;
            t.valuesSettingScript = m.GetComponent<ValuesSettingScript>();

            // The player's crosshair, which TutorialManager shows with the gameplay panel.
            if (GameplayScene.Heli != null)
            {
                GameplayScene.MainCamera.GetComponent<Crosshair>().enabled = false;
                GameplayScene.Heli.AddComponent<Crosshair>();
            }

            // Panels, each with the button that takes the next step; GameManager's own panel,
            // buttons and arrow where it has them.
            t.CalibrationPanel = SceneKit.Obj("CalibrationPanel", ui);
            SceneKit.Button("OkBtn", t.CalibrationPanel.transform, () => t.CalibrationPanel.SetActive(false), () => m.OnBtnClick(11),
                () => t.OnPannelCloseBtnClick());
            t.GeneralMessagePanel = Panel("GeneralMessagePanel", ui, true, () => t.OnPannelCloseBtnClick());
            t.GeneralMessageTxt = SceneKit.Text("GeneralMessageTxt", t.GeneralMessagePanel.transform);
            t.ButtonHelpPanel1 = Panel("ButtonHelpPanel1", ui, true, () => t.OnPannelCloseBtnClick());
            t.ButtonHelpPanel2 = Panel("ButtonHelpPanel2", ui, true, () => t.OnPannelCloseBtnClick());
            t.buyMoreMissilesPanel = Panel("buyMoreMissilesPanel", ui, false, () => t.buyMoreMissiles());
            t.ClickToCompleteBox = SceneKit.Obj("ClickToCompleteBox", ui);
            t.gamePlaypanel = m.GamePlayePanel;
            t.loadingPanel = m.LoadingImg;
            t.bulletFireButton = m.BulletFireBtnObject;
            t.BombFireButton = m.BombFireBtnObject;
            t.MissileFireButton = m.MediumMissileBtn;
            t.ForwardBtnObj = m.forwardBtnObj;
            t.NitroBtnObj = m.NitroButton;
            t.buyMissileArrow = m.BuyMissileArrow;
            // A press of the forward, nitro, gun, bomb or missile button also hides its hint's arrow.
            GameObject[] hinted = { m.forwardBtnObj, m.NitroButton, m.BulletFireBtnObject, m.BombFireBtnObject, m.MediumMissileBtn };
            for (int i = 0; i < hinted.Length; i++)
            {
                int n = i + 1;
                SceneKit.Down(hinted[i], () => t.OnHideBtn(n));
            }
            t.TiltIconAniObj = SceneKit.Obj("TiltIconAniObj", ui, false);
            t.Objective3 = SceneKit.Obj("Objective3", ui, false);

            // The course, along the start's heading: rings, then the spot ahead of the towers.
            // The heli's direction arrow (shown with the forward button's press) points its
            // child at the nearest ring and takes each one the heli passes within 2 of.
            t.RingObj = SceneKit.Obj("Rings", level);
            for (int i = 0; i < 3; i++)
            {
                SceneKit.Obj("Ring" + (i + 1), t.RingObj.transform).transform.localPosition = new Vector3(0f, 30f, 50f + 50f * i);
            }
            if (GameplayScene.Heli != null)
            {
                t.HeliDirectionArrow = SceneKit.Obj("HeliDirectionArrow", GameplayScene.Heli.transform, false);
                SceneKit.Obj("Arrow", t.HeliDirectionArrow.transform);
                t.HeliDirectionArrow.AddComponent<DirForPlayer>().ParentObj = t.RingObj;
            }
            t.PositionToCheckPosts = SceneKit.Obj("PositionToCheckPosts", level).transform;
            t.PositionToCheckPosts.localPosition = new Vector3(0f, 30f, 600f);

            // Each zone is out of the last one's firing range. A tower's child 0 is the top its
            // fall hides.
            for (int i = 0; i < 3; i++)
            {
                GameObject tower = GameplayScene.Enemy(level, "WatchTower", "watchtower", new Vector3(40f * i - 40f, 10f, 700f));
                tower.GetComponent<BoxCollider>().size = new Vector3(6f, 20f, 6f);
                SceneKit.Obj("Top", tower.transform);
                GameplayScene.Arm(tower, "WatchTower " + (i + 1), EnemyTankAI.Weapon.bullets, false);
            }
            for (int i = 0; i < 5; i++)
            {
                GameObject tank = GameplayScene.Enemy(level, "Tank", "tank", new Vector3(40f * i - 80f, 0f, 1000f));
                // The first tank carries the mission plan that step 11 asks the heli to collect.
                GameplayScene.Arm(tank, "Heavy Tank " + (i + 1), EnemyTankAI.Weapon.Rocket, false).GetComponent<EnemyTankAI>().isHaveSupplies = i == 0;
            }

            // Level 1's first heli waits on the warship until the ship is hit (IsHaveHeli); the
            // tutorial counts one heli, so the second stays out.
            GameObject ship = GameplayScene.Enemy(level, "Warship", "warship", new Vector3(0f, 0f, 1400f));
            GameplayScene.Arm(ship, "Warship Aircraft 1", EnemyTankAI.Weapon.bullets, false).GetComponent<EnemyTankAI>().IsHaveHeli = true;
            GameObject heli = level.Find("Enemy Heli 1").gameObject;
            heli.transform.SetParent(ship.transform, false);
            heli.transform.localPosition = new Vector3(0f, 12f, 0f);
            heli.GetComponent<EnemyTankAI>().enabled = false;
            heli.GetComponent<EnemyAircraftMovement>().enabled = false;
            heli.GetComponent<BoxCollider>().enabled = false;
            level.Find("Enemy Heli 2").gameObject.SetActive(false);
            SceneKit.Wire(t, ui); // the arrows, objectives and boost button
        }

        static GameObject Panel(string name, Transform parent, bool active, System.Linq.Expressions.Expression<System.Action> onClick)
        {
            GameObject panel = SceneKit.Obj(name, parent, active);
            SceneKit.Button("OkBtn", panel.transform, onClick);
            return panel;
        }
    }
}
