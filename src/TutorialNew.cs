/*
 * Runs a one-time first-play tutorial. On first launch it saves the PlayerPrefs flag, hides every
 * hint, and two seconds later freezes time to show the joystick hint. After IndexCount is called,
 * Update moves Index forward as the helicopter acquires a target and then a hit object, and
 * freezes time at each step. onBtnClick, called from the hint buttons, resumes time and changes
 * which hints are shown; step 4 closes the tutorial.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class TutorialNew : MonoBehaviour
{
    private GameManager gameManager;
    private bool isDone;

    /// <summary>
    /// Stays at 0 until IndexCount runs, so no Update case matches and heliWeapons is never read
    /// while it is still unset.
    /// </summary>
    public int Index;
    HeliWeapons heliWeapons;
    public GameObject TutorialCnvs;
    public GameObject joystickArea;
    public GameObject SliderForSpeed;
    public GameObject ForwardBtn;
    public GameObject backWordBtn;
    public GameObject FireBtn;
    public GameObject bombfireBtn;
    public GameObject MissileBtn;
    public GameObject ArrowSlider;
    public GameObject ArrowFireBtn;
    public GameObject ArrowMissileBtn;
    public GameObject MissileDoudgeImg;
    private void Start()
    {
        if (PlayerPrefs.GetInt("isTutorial") == 0)
        {
            // The flag is written at once, so the tutorial never replays, even if the player quits
            // partway through.
            PlayerPrefs.SetInt("isTutorial", 1);

            TutorialCnvs.SetActive(true);
            joystickArea.SetActive(false);
            FireBtn.SetActive(false);
            MissileBtn.SetActive(false);
            SliderForSpeed.SetActive(false);
            ForwardBtn.SetActive(false);
            backWordBtn.SetActive(false);
            ArrowFireBtn.SetActive(false);
            ArrowMissileBtn.SetActive(false);
            ArrowSlider.SetActive(false);
            bombfireBtn.SetActive(false);
            MissileDoudgeImg.SetActive(false);

            // Invoke counts scaled time, so the pause comes about two seconds after the start
            // while time still runs.
            Invoke("timezero", 2);
        }
        else
        {
            TutorialCnvs.SetActive(false);
            this.gameObject.SetActive(false);
            Time.timeScale = 1;
            return;
        }
        // Only reached on first play; for returning players the object is disabled, so Update
        // never runs and needs no gameManager.
        gameManager = FindObjectOfType<GameManager>();
    }
    void timezero()
    {
        Time.timeScale = 0;
        joystickArea.SetActive(true);
    }
    private void Update()
    {
        if (gameManager.CurrentGameState == GameManager.GameState.GamePlay)
        {
            switch (Index)
            {
                case 1:
                    // Step 1 waits until the weapons report a target, then pauses and points at
                    // the missile button.
                    if (heliWeapons.targetEnemy != null)
                    {
                        Index = 2;
                      
                            ArrowMissileBtn.SetActive(true);
                        Time.timeScale = 0;

                    }
                    break;
                case 2:
                    // Step 2 waits for a hit object, then pauses, swaps the missile button for the
                    // fire button and schedules the dodge hint.
                    if (heliWeapons.currentHitObject != null)
                    {
                        Time.timeScale = 0;
                        ArrowFireBtn.SetActive(true);
                        FireBtn.SetActive(true);
                        MissileBtn.SetActive(false);
                        Index = 3;
                        // Invoke uses scaled time and timeScale is 0 here, so the eight seconds
                        // only start counting after button 3 resumes play.
                        Invoke("RotationOfheli", 8);
                    }
                    break;

            }
        }
    }

    public void IndexCount()
    {
        heliWeapons= gameManager.heliWeapons;
        Index = 1;
        print(Index);
    }

    void RotationOfheli()
    {
        Time.timeScale = 0;
        MissileDoudgeImg.SetActive(true);

    }
    /// <summary>
    /// hintIndex names the hint being dismissed: 1 joystick, 2 missile arrow, 3 fire arrow, 4 dodge image,
    /// which ends the tutorial; 5 does nothing.
    /// </summary>
    public void onBtnClick(int hintIndex)
    {
        switch (hintIndex)
        {
            case 1:
                Time.timeScale = 1;
                joystickArea.SetActive(false);
                
                MissileBtn.SetActive(true);
                break;
            case 2:

                Time.timeScale = 1;
                ArrowMissileBtn.SetActive(false);
                break;
            case 3:
              
                Time.timeScale = 1;
                ArrowFireBtn.SetActive(false);
                MissileBtn.SetActive(true);
                break;
            case 4:
           
                MissileDoudgeImg.SetActive(false);

                Time.timeScale = 1;
                TutorialCnvs.SetActive(false);

                // Disabling the object stops Update, so no later step can pause the game again.
                this.gameObject.SetActive(false);
                break;
            case 5:
               
                break;
        }
    }

}
