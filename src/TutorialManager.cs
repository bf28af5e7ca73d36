/*
 * Drives the tutorial as a numbered sequence of steps held in IndexToActivePanel: each call to
 * OnPannelCloseBtnClick advances one step and shows or hides the panels, buttons, arrows and
 * objectives for it. Button handlers and Update both advance the sequence; for gameplay steps,
 * Update polls counts from ValuesSettingScript against GameManager totals and schedules the next
 * step with Invoke. IsFunctionCalledWating keeps a polled step from scheduling more than once, and
 * is cleared whenever a step starts that polls again. LateUpdate keeps the player's Crosshair
 * enabled only while the gameplay panel shows, and the last steps record completion in PlayerPrefs
 * and load another scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class TutorialManager : MonoBehaviour
{
    public GameManager gameManager;
    public Transform PositionToCheckPosts;
    public ValuesSettingScript valuesSettingScript;
   /// <summary>
   /// Found in Start; its RocketsMedium is both set by the missile step and watched by Update.
   /// </summary>
   HeliWeapons heliWeapons;
    public Text GeneralMessageTxt;
    public GameObject CalibrationPanel;
    public GameObject gamePlaypanel;
    public GameObject GeneralMessagePanel;
    public GameObject loadingPanel;
    public GameObject ButtonHelpPanel1;
    public GameObject ButtonHelpPanel2;
    public GameObject buyMoreMissilesPanel;
    public GameObject ClickToCompleteBox;
    public GameObject bulletFireButton;
    public GameObject BombFireButton;
    public GameObject MissileFireButton;
    public GameObject ForwardBtnObj;
    public GameObject NitroBtnObj;
    public GameObject boostBtn;
    public GameObject TiltIconAniObj;
    public GameObject RingObj;
    public GameObject BulletFireArrow;
    public GameObject BombFireArrow;
    public GameObject missileFireArrow;
    public GameObject forwardBtnArrow;
    public GameObject NitroBtnArrow;
    public GameObject buyMissileArrow;
    public GameObject HeliDirectionArrow;
    public GameObject objective1;
    public GameObject Objective2;
    public GameObject Objective3;
    public GameObject Objective4;
    GameObject player;
    /// <summary>
    /// Current step; it starts at 0, so the first OnPannelCloseBtnClick call opens step 1. Update
    /// only acts on steps 2, 5, 9, 11 and 12.
    /// </summary>
    int IndexToActivePanel;
    /// <summary>
    /// Set once a delayed Invoke has been scheduled from Update, so the same check, still true on
    /// later frames, does not queue another call before the step changes.
    /// </summary>
    private bool IsFunctionCalledWating;

    /// <summary>
    /// Text for the general message panel; it is written to GeneralMessageTxt at the end of every
    /// step change, so a step that sets no text shows the last one set.
    /// </summary>
    private string MessageString;

    /// <summary>
    /// Hides every tutorial panel, arrow and objective except the calibration panel, and looks up
    /// the player by tag and the first HeliWeapons in the scene; the rest of the class assumes both
    /// are found.
    /// </summary>
    void Start()
    {
        CalibrationPanel.SetActive(true);
        gamePlaypanel.SetActive(false);
        GeneralMessagePanel.SetActive(false);
        ButtonHelpPanel1.SetActive(false);
        ButtonHelpPanel2.SetActive(false);
        ClickToCompleteBox.SetActive(false);
        objective1.SetActive(false);
        Objective2.SetActive(false);
        Objective4.SetActive(false);
        player = GameObject.FindGameObjectWithTag("Player");
        heliWeapons = FindObjectOfType<HeliWeapons>();
        boostBtn.SetActive(false);
        forwardBtnArrow.SetActive(false);
        NitroBtnArrow.SetActive(false);
        BulletFireArrow.SetActive(false);
        BombFireArrow.SetActive(false);
        missileFireArrow.SetActive(false);
        IsFunctionCalledWating = false;
        HeliDirectionArrow.SetActive(false);

    }
    /// <summary>
    /// Toggles Crosshair only when its state differs from whether gamePlaypanel is active, so the
    /// crosshair follows every step's panel changes without each step touching it.
    /// </summary>
    void LateUpdate()
    {
        if (gamePlaypanel.activeSelf)
        {
            if (!player.GetComponent<Crosshair>().enabled)
            {
                player.GetComponent<Crosshair>().enabled = true;
            }
        }
        else
        {
            if (player.GetComponent<Crosshair>().enabled)
            {
                player.GetComponent<Crosshair>().enabled = false;
            }
        }
    }
    /// <summary>
    /// Invoked from Update when the missile step runs out of rockets: if the last rockets have
    /// brought every tank down by then, the next step follows; else it opens the purchase panel
    /// once, halts the helicopter and hides gameplay controls until buyMoreMissiles is called.
    /// </summary>
    void buyMissielPnlActive()
    {
        if (valuesSettingScript.getNumberOfTanks() >= gameManager.totalTanks)
        {
            OnPannelCloseBtnClick();
        }
        else if (!buyMoreMissilesPanel.activeSelf)
        {
            buyMoreMissilesPanel.SetActive(true);
            stopTheHeli();
            gamePlaypanel.SetActive(false);
        }
    }
    void Update()
    {
        switch (IndexToActivePanel)
        {
            case 2:
                // The ring step ends when RingObj has no children left; the step is advanced
                // first, then the player is moved to PositionToCheckPosts so the check-post step
                // starts from that spot.
                if (RingObj.transform.childCount <= 0)
                {
                    OnPannelCloseBtnClick();
                    player.transform.position = PositionToCheckPosts.position;
                    player.transform.rotation = PositionToCheckPosts.rotation;
                }
                break;
            case 5:
                // Watchtower step: once the check-post count reaches GameManager's total, the next
                // step follows after 1.5 seconds.
                if (valuesSettingScript.getNumberOfCheckPosts() >= gameManager.totalCheckPosts && !IsFunctionCalledWating)
                {
                    Invoke("OnPannelCloseBtnClick", 1.5f);
                    IsFunctionCalledWating = true;
                    print("there");
                }
                break;
            case 9:
                print("waiting for missile to finish");
                // With zero rockets and the flag clear, the purchase panel is scheduled, because
                // the tank check sits in the else branch; it looks at the tanks again before it
                // opens, and after buyMoreMissiles clears the flag, the tank count is checked again.
                if (heliWeapons.RocketsMedium <= 0 && !IsFunctionCalledWating)
                {
                    Invoke("buyMissielPnlActive", 2f);
                    IsFunctionCalledWating = true;
                }
                else
                if (valuesSettingScript.getNumberOfTanks() >= gameManager.totalTanks && !IsFunctionCalledWating)
                {
                    IsFunctionCalledWating = true;
                    Invoke("OnPannelCloseBtnClick", 2f);
                }
                break;
            case 11:
                // Supply step ends when GameManager reports no required supplies left.
                if (gameManager.RequiredSupples <= 0 && !IsFunctionCalledWating)
                {
                    IsFunctionCalledWating = true;
                    Invoke("OnPannelCloseBtnClick", 1f);
                }
                break;
            case 12:
                // The last combat step needs both the warship count and the enemy helicopter count
                // to reach their totals.
                if (valuesSettingScript.getNumberOfWarships() >= gameManager.TotalWarships
                  && valuesSettingScript.GetNumberOfEnemyHeli() >= gameManager.TotalEnemiesHeli
                  && !IsFunctionCalledWating)
                {
                    Invoke("OnPannelCloseBtnClick", 1.5f);
                    IsFunctionCalledWating = true;
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Advances to the next step and applies it. Steps 6 and 7 call this method again, so one call
    /// from step 5 runs through 6 and 7 and stops at 8; since every nested call assigns the text
    /// after its switch, the step 8 message is the one left showing.
    /// </summary>
    public void OnPannelCloseBtnClick()
    {
        IndexToActivePanel++;
        print("index    " + IndexToActivePanel);
        switch (IndexToActivePanel)
        {
            case 1:
                GeneralMessagePanel.SetActive(true);
                MessageString = "Try to move and get all stars, Arrow will help you.";
                bulletFireButton.SetActive(false);
                BombFireButton.SetActive(false);
                break;
            case 2:
                GeneralMessagePanel.SetActive(false);
                forwardBtnArrow.SetActive(false);
                TiltIconAniObj.SetActive(true);
                NitroBtnObj.SetActive(false);
                // Switching GameManager to GamePlay starts play; after 7 seconds
                // TiltIconAnimDisable hides the tilt hint and shows the forward button and its
                // arrow.
                gameManager.CurrentGameState = GameManager.GameState.GamePlay;
                ButtonHelpPanel1.SetActive(false);
                gamePlaypanel.SetActive(true);
                Invoke("TiltIconAnimDisable", 7);
                break;
            case 3:
                NitroBtnArrow.SetActive(false);
                ButtonHelpPanel2.SetActive(true);
                gamePlaypanel.SetActive(false);
                ForwardBtnObj.SetActive(true);
                NitroBtnObj.SetActive(true);
                stopTheHeli();
                break;
            case 4:
                MessageString = "Tapping the attack button to destroy targeted enemy. Try destroying watchtowers";
                GeneralMessagePanel.SetActive(true);
                ButtonHelpPanel2.SetActive(false);
                bulletFireButton.SetActive(true);
                break;
            case 5:
                objective1.SetActive(true);
                GeneralMessagePanel.SetActive(false);
                gamePlaypanel.SetActive(true);
                BulletFireArrow.SetActive(true);
                BombFireButton.SetActive(false);
                break;
            case 6:
                GeneralMessagePanel.SetActive(false);
                BombFireArrow.SetActive(false);
                stopTheHeli();
                MessageString = "Outstanding! \n Looks like you're a natural when it comes to flying helicopters. Looking forward to your performance.";
                GeneralMessagePanel.SetActive(true);
                gamePlaypanel.SetActive(false);
                objective1.SetActive(false);
                stopTheHeli();
                OnPannelCloseBtnClick();
                break;
            case 7:
                GeneralMessagePanel.SetActive(false);
                ClickToCompleteBox.SetActive(true);
                OnPannelCloseBtnClick();
                break;
            case 8:
                ClickToCompleteBox.SetActive(false);
                GeneralMessagePanel.SetActive(true);
                MessageString = "Lets go to the battle field to test the equipped missiles. \n Try to distroy the tanks with guided missiles.";
                break;
            case 9:
                missileFireArrow.SetActive(true);
                bulletFireButton.SetActive(false);
                BombFireButton.SetActive(false);
                MissileFireButton.SetActive(true);
                heliWeapons.IsMidiumMissile = true;
                // The missile step hands out exactly three medium rockets, so running out with
                // tanks still up 2 s later brings up the purchase panel from Update.
                heliWeapons.RocketsMedium = 3;
                GeneralMessagePanel.SetActive(false);
                gamePlaypanel.SetActive(true);
                Objective2.SetActive(true);
                // Cleared on entering each polled step so the flag left set by the previous step
                // does not block it.
                IsFunctionCalledWating = false;
                break;
            case 10:
                GeneralMessagePanel.SetActive(false);
                stopTheHeli();
                Objective2.SetActive(false);
                gamePlaypanel.SetActive(false);
                stopTheHeli();
                GeneralMessagePanel.SetActive(true);
                MessageString = "Excellent!. Now attack the enemy base with missiles, bombs and machine gun. \n Destroy them and collect the mission plan.";
                break;
            case 11:
                GeneralMessagePanel.SetActive(false);
                gamePlaypanel.SetActive(true);
                bulletFireButton.SetActive(true);
                BombFireButton.SetActive(true);
                MissileFireButton.SetActive(true);
                Objective3.SetActive(true);
                IsFunctionCalledWating = false;
                break;
            case 12:
                GeneralMessagePanel.SetActive(false);
                Objective3.SetActive(false);
                gamePlaypanel.SetActive(true);
                GeneralMessagePanel.SetActive(false);
                CalibrationPanel.SetActive(false);
                Objective4.SetActive(true);
                IsFunctionCalledWating = false;
                break;
            case 13:
                GeneralMessagePanel.SetActive(false);
                gamePlaypanel.SetActive(false);
                GeneralMessagePanel.SetActive(true);
                Objective4.SetActive(false);
                MessageString = "Your training is complete. Lets get back to game.";
                stopTheHeli();
                // Completion is saved at step 13, before the player's last click leads to the
                // scene load.
                PlayerPrefs.SetInt("tutorial", 1);
                PlayerPrefs.Save();
                break;
            case 14:
                GeneralMessagePanel.SetActive(false);
                loadingPanel.SetActive(true);
                // Loads the scene two places before this one in the build order, so it depends on
                // the build list keeping that order.
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 2);
                break;
        }

        GeneralMessageTxt.text = MessageString;

    }

    public void buyMoreMissiles()
    {
        // Refills to eight rockets and clears the flag so Update's missile step can check tanks
        // again, or offer the panel again if these run out.
        heliWeapons.RocketsMedium = 8;
        buyMoreMissilesPanel.SetActive(false);
        gamePlaypanel.SetActive(true);
        IsFunctionCalledWating = false;
        buyMissileArrow.SetActive(false);
    }


    /// <summary>
    /// Clears the nitro, forward and backward flags on the player's HeliController and forwards
    /// three button codes to GameManager.OnBtnClick; steps call it whenever they pause play for a
    /// message.
    /// </summary>
    void stopTheHeli()
    {
        player.GetComponent<HeliController>().IsNitro = false;
        player.GetComponent<HeliController>().IsForward = false;
        player.GetComponent<HeliController>().isBackword = false;
        gameManager.OnBtnClick(18);
        gameManager.OnBtnClick(8);
        gameManager.OnBtnClick(21);
    }
    /// <summary>
    /// Takes a button number and hides that button's hint arrow; 1 also shows the direction arrow.
    /// </summary>
    public void OnHideBtn(int btnNumber)
    {
        switch (btnNumber)
        {
            case 1:
                forwardBtnArrow.SetActive(false);
                HeliDirectionArrow.SetActive(true);
                break;
            case 2:
                NitroBtnArrow.SetActive(false);
                break;
            case 3:
                // Only a press while the bullet arrow shows queues the bomb hint, and the arrow is
                // hidden right after, so repeated presses queue nothing more; BombFireArrowTrue
                // follows 8 seconds later.
                if (BulletFireArrow.activeSelf)
                {
                    Invoke("BombFireArrowTrue", 8);
                }
                BulletFireArrow.SetActive(false);
                break;
            case 4:
                BombFireArrow.SetActive(false);
                break;
            case 5:
                missileFireArrow.SetActive(false);
                break;
        }
    }

    void TiltIconAnimDisable()
    {
        TiltIconAniObj.SetActive(false);
        forwardBtnArrow.SetActive(true);
        ForwardBtnObj.SetActive(true);
    }

    /// <summary>
    /// Halts the helicopter and swaps the forward button for the nitro button with its arrow.
    /// </summary>
    void nitroBtnArrowTrue()
    {
        stopTheHeli();
        NitroBtnObj.SetActive(true);
        ForwardBtnObj.SetActive(false);
        NitroBtnArrow.SetActive(true);
    }

    /// <summary>
    /// Swaps the bullet button for the bomb button and its arrow, and sends button code 8 to
    /// GameManager. Eight seconds later bulletFireButtonTrue brings the bullet button back, so both
    /// fire buttons end up shown.
    /// </summary>
    void BombFireArrowTrue()
    {
        bulletFireButton.SetActive(false);
        gameManager.OnBtnClick(8);
        BombFireButton.SetActive(true);
        BombFireArrow.SetActive(true);
        Invoke("bulletFireButtonTrue", 8);
    }

    void bulletFireButtonTrue()
    {
        bulletFireButton.SetActive(true);
    }
}
