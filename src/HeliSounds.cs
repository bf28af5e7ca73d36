/*
 * Drives the helicopter's AudioSource from engine force: Update starts or stops playback each
 * frame and sets volume and pitch. LateUpdate sets the joystick boosts that Update reads, so a
 * boost shows up one frame after the stick moves. The sound setting is read only once, in Start.
 */
using UnityEngine;

public class HeliSounds : MonoBehaviour
{
    float _heliEngineForceValue;
    float heliSpeed;
    HeliController heliController;
    bool isHeliSound;
    bool changeVolPich;
    GameManager gameManager;
    float PitchValue;
    float VolumeVal;
    CustomJoyStick customJoyStick;
    // Use this for initialization
    void Awake()
    {
        gameManager = FindObjectOfType<GameManager>();

    }
    void Start()
    {
        // A stored value of 0 turns sound on; any other value disables the AudioSource for the
        // rest of the scene.
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            isHeliSound = true;
        }
        else
        {
            isHeliSound = false;
            gameObject.GetComponent<AudioSource>().enabled = false;
        }

        heliController = FindObjectOfType<HeliController>();
        customJoyStick=FindObjectOfType<CustomJoyStick>();
    }

    // Update is called once per frame
    void Update()
    {
        if (isHeliSound && gameManager.CurrentGameState==GameManager.GameState.GamePlay)
        {
            if (!gameObject.GetComponent<AudioSource>().isPlaying)
            {
                gameObject.GetComponent<AudioSource>().Play();
            }
            _heliEngineForceValue = heliController.GetEngineForceValue();
            // Below force 0.4 the gain base is 0.15 instead of 0.3. For example, force 0.5 with
            // the stick moved gives 0.5 * (0.3 + 0.2) = 0.25.
            if (_heliEngineForceValue < 0.4f)
            {
                gameObject.GetComponent<AudioSource>().volume = _heliEngineForceValue * (0.15f + VolumeVal);
            }
            else
            {
                gameObject.GetComponent<AudioSource>().volume = _heliEngineForceValue * (0.3f + VolumeVal);
            }
            // With force 0.5, acceleration 0 and the stick moved, pitch is 0.1 + 0.5 + 0.5 = 1.1.
            gameObject.GetComponent<AudioSource>().pitch = 0.1f + (_heliEngineForceValue * 1.0f + heliController.accelerationSpeed + PitchValue);
        }
        else
        {
            // Stop runs on every frame outside gameplay.
            gameObject.GetComponent<AudioSource>().Stop();
        }

    }
    private void LateUpdate()
    {
        if (isHeliSound && gameManager.CurrentGameState == GameManager.GameState.GamePlay)
        {
            // The stick counts as moved when either axis reaches 0.2 in magnitude.
            if (customJoyStick.Horizontal >= 0.2f || customJoyStick.Horizontal <= -0.2f || customJoyStick.Vertical >= 0.2f || customJoyStick.Vertical <= -0.2f)
            {
                PitchValue = 0.5f;
                VolumeVal = 0.2f;
            }
            else
            {
                PitchValue = 0.0f;
                VolumeVal = 0.0f;
            }
        }
    }
}
