/*
 * Flies the player's helicopter by setting its Rigidbody's velocity (a body without gravity), so
 * the body reports the heli's motion; outside play it holds still. Each Update in GamePlay, while
 * EnableControls is on:
 * - Speed eases toward a target: full forward while IsForward, backward while isBackword,
 *   otherwise the joystick's Vertical in joystick mode (ControlIndex 2). IsNitro raises the target
 *   and doubles the acceleration; GameManager drains and refills the nitro bar and clears IsNitro
 *   when the bar is empty.
 * - Heading: the chase camera (CameraSmoothFollow) turns itself by the joystick's Horizontal or
 *   the device tilt, and the heli eases toward the camera's heading. isLeft and isRight, and in
 *   tilt mode LeftRight (the tilt times LeftRightSens), turn the camera, and a heading set on the
 *   heli from outside turns the camera with it. Without a chase
 *   camera on this heli, the heli turns itself from the same inputs.
 * - Height: in tilt mode (ControlIndex 1) UpDown, the tilt against the neutral that calibration()
 *   stores, climbs or descends; in joystick mode JoyStickVerticalVal 0.5 holds and 1 climbs;
 *   holding ChangeHeight descends. The height stays between the selected heli's entry in
 *   ValuesSettingScript.HeliMinMaxHeight and HeliMaxHeight. While PlayerHeightSetting reports
 *   ground close ahead (IsChangingHeightDuringLowerCollider), the heli climbs to MaxHeight.
 * Enemy bullets (EnemyBulletHitToPlayer) and rockets tagged "enemymissile" damage the player
 * through ValuesSettingScript; dropped supplies are collected on touch (GameManager.RequiredSupples). GameManager calls ExplodeTheHeli when health reaches 0.
 */
using UnityEngine;

public class HeliController : MonoBehaviour
{
    public bool IsNitro, IsForward, isBackword, isLeft, isRight, ChangeHeight;
    public bool EnableControls = true;
    public bool HaveNitroBtn = true;
    public bool IsChangingHeightDuringLowerCollider;
    public int ControlIndex = 2;
    public int bulletShootSoundIndex;
    public float HeliMaxHeight = 100f, MaxHeight = 100f;
    public float JoyStickVerticalVal = 0.5f;
    public float UpDown, LeftRight;
    public float upDownSens = 13f, LeftRightSens = 1.15f;
    public float MainCameraDistance = 20f;
    public float ud, CameraUD;
    public float NitroBoostTime = 5f, NitroRefillTime = 10f;
    public float accelerationSpeed;
    public float SpeedOfFighter, AltitudeOfFighter;
    public GameObject HeightChangeSlider;
    public GameObject Explosion;

    // Speeds in units per second, turning in degrees per second.
    const float ForwardSpeed = 30f, BackSpeed = 12f, NitroSpeed = 60f, Acceleration = 15f;
    const float ClimbSpeed = 8f, TurnSpeed = 70f, TurnFollow = 6f;

    GameManager gameManager;
    ValuesSettingScript valuesSettingScript;
    SoundManager soundManager;
    CustomJoyStick joyStick;
    CameraSmoothFollow chaseCamera;
    Rigidbody body;
    GameObject lastRocket;
    Vector3 tiltZero;
    float speed, minHeight, lastYaw;

    void Start()
    {
        gameManager = FindObjectOfType<GameManager>();
        valuesSettingScript = FindObjectOfType<ValuesSettingScript>();
        soundManager = FindObjectOfType<SoundManager>();
        joyStick = gameManager.GetComponent<CustomJoyStick>();
        chaseCamera = FindObjectOfType<CameraSmoothFollow>();
        body = GetComponent<Rigidbody>();
        EnableControls = true;
        ControlIndex = MainMenuManagerNew.ControlIndex == 1 ? 1 : 2;
        upDownSens = PlayerPrefs.GetFloat("udsens", 13f);
        LeftRightSens = PlayerPrefs.GetFloat("lrsens", 1.15f);

        // The same entry PlayerHeightSetting eases the ceiling back to.
        int heli = MainMenuManagerNew.currentSelectedheli;
        if (heli < valuesSettingScript.HeliMinMaxHeight.Count)
        {
            minHeight = valuesSettingScript.HeliMinMaxHeight[heli].MinHeliHeight;
            HeliMaxHeight = valuesSettingScript.HeliMinMaxHeight[heli].maxHeliHeight;
            MaxHeight = HeliMaxHeight;
        }
        if (HeightChangeSlider)
        {
            HeightChangeSlider.SetActive(ControlIndex == 2);
        }
        lastYaw = transform.eulerAngles.y;
    }

    void Update()
    {
        if (gameManager.CurrentGameState != GameManager.GameState.GamePlay || !EnableControls)
        {
            body.velocity = Vector3.zero;
            return;
        }
        float dt = Time.deltaTime;
        if (ControlIndex == 1)
        {
            Vector3 tilt = Input.acceleration - tiltZero;
            LeftRight = tilt.x * LeftRightSens;
            UpDown = tilt.y * upDownSens;
        }

        // Speed: the buttons win over the joystick.
        float throttle = 0f;
        if (IsForward)
        {
            throttle = 1f;
        }
        else if (isBackword)
        {
            throttle = -1f;
        }
        else if (ControlIndex == 2 && joyStick)
        {
            throttle = Mathf.Clamp(joyStick.Vertical, -1f, 1f);
        }
        bool boost = IsNitro && throttle > 0f;
        float targetSpeed = throttle > 0f ? throttle * (boost ? NitroSpeed : ForwardSpeed) : throttle * BackSpeed;
        float before = speed;
        speed = Approach(speed, targetSpeed, Acceleration * (boost ? 2f : 1f) * dt);
        // Engine spool-up for HeliSounds' pitch: up to 0.3 while gaining speed.
        accelerationSpeed = Approach(accelerationSpeed, Mathf.Abs(speed) > Mathf.Abs(before) ? 0.3f : 0f, dt);

        // Heading
        float turn = ((isRight ? 1f : 0f) - (isLeft ? 1f : 0f)) * TurnSpeed * dt;
        Vector3 euler = transform.eulerAngles;
        float yaw = euler.y;
        if (chaseCamera && chaseCamera.enabled && chaseCamera.playerCar == transform)
        {
            Vector3 camEuler = chaseCamera.transform.eulerAngles;
            if (Mathf.Abs(AngleDiff(yaw, lastYaw)) > 0.5f)
            {
                camEuler.y = yaw;
            }
            camEuler.y += turn + (ControlIndex == 1 ? Mathf.Clamp(LeftRight, -1f, 1f) * TurnSpeed * dt : 0f);
            chaseCamera.transform.eulerAngles = camEuler;
            yaw = Mathf.LerpAngle(yaw, camEuler.y, TurnFollow * dt);
        }
        else
        {
            float steer = ControlIndex == 2 ? (joyStick ? joyStick.Horizontal : 0f) : Mathf.Clamp(LeftRight, -1f, 1f);
            yaw += turn + steer * TurnSpeed * dt;
        }
        transform.eulerAngles = new Vector3(euler.x, yaw, euler.z);
        lastYaw = transform.eulerAngles.y;

        // Height
        float climb = ControlIndex == 1 ? Mathf.Clamp(UpDown, -1f, 1f) : Mathf.Clamp((JoyStickVerticalVal - 0.5f) * 2f, -1f, 1f);
        if (ChangeHeight)
        {
            climb = -1f;
        }
        ud = climb;
        float y = transform.position.y;
        if (IsChangingHeightDuringLowerCollider)
        {
            if (y < MaxHeight)
            {
                climb = 1f;
            }
            else
            {
                IsChangingHeightDuringLowerCollider = false;
            }
        }
        float step = ClimbSpeed * dt;
        float newY = y + climb * step;
        if (newY > HeliMaxHeight)
        {
            newY = System.Math.Max(HeliMaxHeight, y - step);
        }
        if (newY < minHeight)
        {
            newY = System.Math.Min(minHeight, y + step);
        }
        // Positive while descending, so the camera noses the model down on a descent.
        CameraUD = step > 0f ? (y - newY) / step : 0f;

        Vector3 velocity = Quaternion.Euler(0f, yaw, 0f) * Vector3.forward * speed;
        velocity.y = dt > 0f ? (newY - y) / dt : 0f;
        body.velocity = velocity;
        SpeedOfFighter = Mathf.RoundToInt(Mathf.Abs(speed) * 3.6f);
        AltitudeOfFighter = Mathf.RoundToInt(newY);
    }

    public float GetEngineForceValue()
    {
        if (!EnableControls)
        {
            return 0f;
        }
        return Mathf.Clamp(0.35f + 0.45f * Mathf.Abs(speed) / ForwardSpeed + 0.2f * Mathf.Abs(CameraUD), 0f, 1f);
    }

    public Vector3 ForRay(float distance)
    {
        return transform.position + transform.forward * distance;
    }

    public void calibration()
    {
        tiltZero = Input.acceleration;
        UpDown = 0f;
        LeftRight = 0f;
    }

    public void EnemyBulletHitToPlayer(float power)
    {
        if (!EnableControls)
        {
            return;
        }
        valuesSettingScript.SetPlayerDamage(power);
        // PlayHeliAlarmSound(true) stops an alarm that is already playing, so it is called only
        // when the alarm is silent.
        if (valuesSettingScript.GetHealthPercentage() <= 20f && soundManager && !soundManager.HeliAlarmSound.isPlaying)
        {
            soundManager.PlayHeliAlarmSound(true);
        }
    }

    public void ExplodeTheHeli()
    {
        if (!EnableControls)
        {
            return;
        }
        EnableControls = false;
        IsNitro = IsForward = isBackword = isLeft = isRight = ChangeHeight = false;
        speed = 0f;
        accelerationSpeed = 0f;
        ud = 0f;
        CameraUD = 0f;
        if (Explosion)
        {
            Instantiate(Explosion, transform.position, transform.rotation);
        }
        if (soundManager)
        {
            soundManager.PlayBlastSound(transform);
        }
        if (chaseCamera)
        {
            chaseCamera.StartShakingCam(0.5f, 1f);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        RocketHit(other.gameObject);
        // Supplies an enemy dropped (tag "supplies") are collected by flying into them.
        if (other.CompareTag("supplies"))
        {
            gameManager.RequiredSupples--;
            Destroy(other.gameObject);
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        RocketHit(collision.gameObject);
    }

    void RocketHit(GameObject other)
    {
        // One hit per rocket, even when it touches several of the heli's colliders.
        if (other.CompareTag("enemymissile") && other != lastRocket)
        {
            lastRocket = other;
            EnemyBulletHitToPlayer(valuesSettingScript.EnemyMissilePower);
        }
    }

    static float Approach(float from, float to, float maxStep)
    {
        if (from < to)
        {
            return System.Math.Min(from + maxStep, to);
        }
        return System.Math.Max(from - maxStep, to);
    }

    static float AngleDiff(float a, float b)
    {
        return ((a - b) % 360f + 540f) % 360f - 180f;
    }
}
