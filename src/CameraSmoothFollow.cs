/*
 * Drives a chase camera and the visible attitude of the craft's first child model. Each frame,
 * Update reads steering from device tilt or a joystick into lr and turns the camera by it. It
 * keeps a hysteresis flag for the aim angle, eases the model's pitch and roll toward targets with
 * a sine sway, widens the field of view with speed, and places the camera on the craft plus any
 * shake offset. LateUpdate then pulls the camera back along its own heading, eases its height and
 * aims it at the craft, so Update must run first every frame.
 */
using UnityEngine;
using UnityEngine.UI;
public class CameraSmoothFollow : MonoBehaviour
{
    public Transform playerCar;
    private Rigidbody playerRigid;
    private Camera cam;
    private float tiltAngle;
    private Vector2 initialPos;
    [HideInInspector]
    public bool bothDir;
    [HideInInspector]
    public bool OneDir;
    [HideInInspector]
    public bool oneTime;
    [HideInInspector]
    public bool IsFireAngleOk;
    [HideInInspector]
    public bool ShouldCalculateAngle;
    [HideInInspector]
    public bool ShouldShakeCam;
    private float MouseDistance;
    private float rotValueOnYOfCamera;
    private float zRotationOfPlayerChild;
    [HideInInspector]
    public float LeftRight;
    [HideInInspector]
    public float lr;
    [HideInInspector]
    public float zAxis;
    [HideInInspector]
    public float xAxis;
    [HideInInspector]
    public float ZOffsetOfCamera;
    [HideInInspector]
    public float velocityOfPlayer;
    public Text Valuess;
    HeliController heliController;
    [HideInInspector]
    public int controlIndex = 0;
    private bool Rotate;
    public float distance = 1.3f;
    public float height = 9.46f;
    public float heightOffset = 0.01f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;
    public bool useSmoothRotation = true;
    public float minimumFOV = 50;
    public float maximumFOV = 70;
    public float maximumTilt = 15;
    private float rotSpeed = 0.2f;

    [HideInInspector]
    public float LeftRightSens = 2.0f;
    public CustomJoyStick customJoyStick;
    public Slider slider;
    private float daltaTimeTemp;
    private float daltaTimeTemp2;
    /// <summary>
    /// Countdown length for one shake. Because Start turns shaking on, one shake of this length
    /// also runs when the scene begins.
    /// </summary>
    public float ShakeDuration = 0.5f;
    private float ShakeAmountX;
    private float ShakeAmountY;
    private float ShakeAmountZ;
    public float ShakeAmount = 1f;
    private float TempShakeDuration;
    private float h;
    private float v;
    private float HorizontalSpeed;
    private float tempH;
    private float tempV;


    private void Start()
    {
        ShouldShakeCam = true;
        TempShakeDuration = ShakeDuration;
        controlIndex = MainMenuManagerNew.ControlIndex;
        IsFireAngleOk = true;
        if (!customJoyStick)
        {
            customJoyStick = GameObject.FindObjectOfType<CustomJoyStick>();
        }

        if (!this.playerCar)
        {
            return;
        }

        Rotate = false;
        HorizontalSpeed = 1;
        this.playerRigid = this.playerCar.GetComponent<Rigidbody>();
        this.cam = this.GetComponent<Camera>();
        bothDir = true;
        OneDir = false;
        oneTime = true;
        // The stored preference is overwritten on the next line, so the sensitivity is always 15
        // here.
        LeftRightSens = PlayerPrefs.GetFloat("lrsens", 1.15f);
        LeftRightSens = 15;
        if (controlIndex == 1)
        {
            // Stores the current sideways tilt as the neutral point, so holding the device at this
            // angle gives zero steering.
            LeftRight = Input.acceleration.x;
        }
        Invoke("RotateTrue", .5f);

        if (playerCar)
            distance = playerCar.GetComponent<HeliController>().MainCameraDistance;
    }
    public void calibration()
    {

        // Re-zeroes tilt steering to however the device is held now. It only has an effect in tilt
        // mode.
        if (controlIndex == 1)
        {
            LeftRight = Input.acceleration.x;
        }
    }
    void RotateTrue()
    {
        Rotate = true;
    }
    private void OnGUI()
    {
    }
    private void Update()
    {
        if (controlIndex == 1)
        {
            lr = Input.acceleration.x - LeftRight;
        }
        if (controlIndex == 2)
        {
            // Cubing keeps the sign but softens small stick movements. For example, 0.5 becomes
            // 0.125, then 0.05625, and after the ×30 below about 1.69.
            float joystickCubed = Mathf.Pow(customJoyStick.Horizontal, 3f);
            lr = joystickCubed * 0.45f;
        }
        if (lr >= 0)
        {
            lr *= LeftRightSens * 2f;
        }
        else
        {
            lr *= LeftRightSens * 2f;
        }
        // Turns the camera's heading by lr each frame. LateUpdate keeps this heading when it pulls
        // the camera back, so the turn swings the camera around the craft.
        transform.Rotate(0, lr, 0);
        if (playerCar == null)
        {
            // Finds the craft by tag whenever no reference is set, and reloads the follow distance
            // from its HeliController.
            playerCar = GameObject.FindGameObjectWithTag("Player").transform;
            distance = playerCar.GetComponent<HeliController>().MainCameraDistance;
        }
        if (ShouldCalculateAngle)
        {
            Vector3 playerForward = new Vector3(playerCar.transform.forward.x, transform.forward.y, playerCar.transform.forward.z);
            Vector3 CameraDirec = (transform.position - playerCar.transform.position).normalized;
            // Measures how far the camera is from sitting straight behind the craft. Directly
            // behind gives about 0, and directly beside gives about 90.
            float Angle = 180 - Vector3.Angle(playerForward, CameraDirec);
            if (IsFireAngleOk)
            {
                // Firing turns off past height −10 or 18, or past an angle of 85. It turns back on
                // only inside the tighter −9.8 to 17.7 band and below 83, so the flag does not
                // flicker at a boundary.
                if ((height < -10) || (height > 18) || (Angle > 85f))
                {
                    IsFireAngleOk = false;
                }
            }
            else
            {
                if ((height > -9.8f) && (height < 17.7f) && (Angle < 83f))
                {
                    IsFireAngleOk = true;
                }
            }
        }
        // Maps steering to a roll target. For example, lr = 1.5 gives −22.5 degrees, leaning the
        // model into the turn.
        zRotationOfPlayerChild = -(lr / 3 * 45);

        float rfh = playerCar.gameObject.GetComponent<HeliController>().ud;
        float MagnitudeOfCameraUD = playerCar.gameObject.GetComponent<HeliController>().CameraUD;
        // The size comes from both inputs and is capped at 1.7, but the sign follows only
        // CameraUD. For example, ud = 0.5 and CameraUD = −0.3 give 1.05, which becomes −1.05.
        float rfHelicprUDInCam = (Mathf.Abs(rfh * MagnitudeOfCameraUD)) * 7f;
        if (MagnitudeOfCameraUD < 0)
        {
            if (rfHelicprUDInCam > 1.7f)
            {
                rfHelicprUDInCam = 1.7f;
            }
            rfHelicprUDInCam = -rfHelicprUDInCam;
        }
        else
        {
            if (rfHelicprUDInCam > 1.7f)
            {
                rfHelicprUDInCam = 1.7f;
            }
        }
        // Turns camera height into a pitch target along a straight line. The default 9.46 gives
        // about 16.5 degrees.
        float HeliZ = (65 * height - 335) / 17;
        // Wrapping near 2π keeps the phase small. At 2 radians per second the roll sway of ±12
        // degrees repeats about every 3.1 seconds.
        if (daltaTimeTemp > 6.28f)
        {
            daltaTimeTemp = 0;
        }
        daltaTimeTemp += Time.deltaTime * 2f;
        float rfSineZ = Mathf.Sin(daltaTimeTemp) * 12;
        if (daltaTimeTemp2 > 6.28f)
        {
            daltaTimeTemp2 = 0;
        }

        // A slower phase for the vertical bob, with a period of about 5 seconds.
        daltaTimeTemp2 += Time.deltaTime * 1.25f;
        float rfSineY = Mathf.Sin(daltaTimeTemp2);

        Transform heliModel = playerCar.transform.GetChild(0).transform;
        if (controlIndex == 1)
        {
            // localEulerAngles returns 0 to 360. Angles above 60 are shifted down by 360, so 350
            // becomes −10 and the Lerp moves the short way toward small signed targets.
            if (heliModel.localEulerAngles.x >= -60 && heliModel.localEulerAngles.x <= 60)
            {
                xAxis = Mathf.Lerp(heliModel.localEulerAngles.x, rfHelicprUDInCam * 10, Time.deltaTime * 1.5f);
            }
            else
            {
                xAxis = Mathf.Lerp(heliModel.localEulerAngles.x - 360, rfHelicprUDInCam * 10, Time.deltaTime * 1.5f);
            }

            if (heliModel.localEulerAngles.z >= -60 && heliModel.localEulerAngles.z <= 60)
            {
                zAxis = Mathf.Lerp(heliModel.localEulerAngles.z, zRotationOfPlayerChild * .7f + rfSineZ, Time.deltaTime * 1.5f);
            }
            else
            {
                zAxis = Mathf.Lerp(heliModel.localEulerAngles.z - 360, zRotationOfPlayerChild * .7f + rfSineZ, Time.deltaTime * 1.5f);
            }
        }
        else if (controlIndex == 2)
        {
            // In joystick mode the pitch follows camera height rather than ud input. It also eases
            // much faster, at 15 against 1.5.
            if (heliModel.localEulerAngles.x >= -60 && heliModel.localEulerAngles.x <= 60)
            {
                xAxis = Mathf.Lerp(heliModel.localEulerAngles.x, HeliZ, Time.deltaTime * 15f);
            }
            else
            {
                xAxis = Mathf.Lerp(heliModel.localEulerAngles.x - 360, HeliZ, Time.deltaTime * 15f);
            }
            if (heliModel.localEulerAngles.z >= -75 && heliModel.localEulerAngles.z <= 75)
            {
                zAxis = Mathf.Lerp(heliModel.localEulerAngles.z, zRotationOfPlayerChild * 2 + rfSineZ, Time.deltaTime * 3f);
            }
            else
            {
                zAxis = Mathf.Lerp(heliModel.localEulerAngles.z - 360, zRotationOfPlayerChild * 2 + rfSineZ, Time.deltaTime * 3f);
            }
        }
        heliModel.localEulerAngles = new Vector3(xAxis, 0, zAxis);
        // Adds a small sine step every frame. The model's height therefore follows the running sum
        // of the sine, which swings up and down instead of drifting.
        heliModel.localPosition = new Vector3(heliModel.localPosition.x, heliModel.localPosition.y - (rfSineY * 0.025f), heliModel.localPosition.z);
        if (!this.playerCar)
        {
            return;
        }
        if (playerRigid != playerCar.GetComponent<Rigidbody>())
            playerRigid = this.playerCar.GetComponent<Rigidbody>();
        if (!cam)
        {
            cam = this.GetComponent<Camera>();
        }
        // Lerp clamps its blend to 0..1, so the widest view is reached at 50 units per second. For
        // example, 25 units per second gives a field of view of 60.
        cam.fieldOfView = Mathf.Lerp(minimumFOV, maximumFOV, playerRigid.velocity.magnitude * 3.0f / 150.0f);
        if (Input.GetMouseButton(0))
        {
            tempH = HorizontalSpeed * Input.mousePosition.x;
            tempV = HorizontalSpeed * Input.mousePosition.y;
        }

        if (ShouldShakeCam)
        {
            cameraShake();
        }
        // Puts the camera on the craft itself. LateUpdate moves it back from this point, so the
        // pull-back does not build up across frames.
        transform.position = new Vector3(this.playerCar.position.x + ShakeAmountX, this.playerCar.position.y + ShakeAmountY, this.playerCar.position.z + ShakeAmountZ);
    }
    void cameraShake()
    {
        TempShakeDuration -= Time.deltaTime;
        // Each component comes from a separate random point and so lies in −1..1. The vertical
        // offset is scaled 1.5 times larger.
        ShakeAmountX = Random.insideUnitSphere.x * ShakeAmount;
        ShakeAmountY = Random.insideUnitSphere.y * ShakeAmount * 1.5f;
        ShakeAmountZ = Random.insideUnitSphere.z * ShakeAmount;
        // When the countdown ends, the offsets return to zero, the timer resets for the next
        // shake, and shaking stops until StartShakingCam is called.
        if (TempShakeDuration <= 0)
        {
            ShakeAmountX = 0;
            ShakeAmountY = 0;
            ShakeAmountZ = 0;
            TempShakeDuration = ShakeDuration;
            ShouldShakeCam = false;

        }
    }
    public void StartShakingCam(float ShakeeDuration, float ShakeeAmount)
    {

        // Replaces the duration and strength for later shakes too, and restarts the countdown even
        // if a shake is already running.
        ShakeDuration = ShakeeDuration;
        TempShakeDuration = ShakeDuration;
        ShakeAmount = ShakeeAmount;
        ShouldShakeCam = true;
    }
    private void LateUpdate()
    {
        if (!this.playerCar || !this.playerRigid)
        {
            return;
        }
        float playerVelocity = this.playerRigid.transform.InverseTransformDirection(this.playerRigid.velocity).z * 3f;
        float wantedRotationAngle = this.playerCar.eulerAngles.y;
        // The target height lies a fixed height above the craft.
        float wantedHeight = this.playerCar.position.y + this.height;
        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;
        // Height eases toward the target. The target sits 1 unit lower at rest and reaches full
        // height from about 6.7 units per second, because of the ×3/20 scale.
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight + Mathf.Lerp(-1f, 0f, playerRigid.velocity.magnitude * 3.0f / 20.0f), this.heightDamping * Time.deltaTime);
        Quaternion currentRotation = Quaternion.Euler(0f, currentRotationAngle, 0f);
        // Moves the camera back by distance along its current heading only, ignoring pitch. The
        // camera then sits behind the craft as Update's turning sets it.
        transform.position -= currentRotation * Vector3.forward * this.distance;
        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
        transform.LookAt(new Vector3(this.playerCar.position.x, this.playerCar.position.y + this.heightOffset, this.playerCar.position.z + ZOffsetOfCamera));
        // Keeps the pitch and heading from LookAt and sets roll to tiltAngle, held within ±10
        // degrees.
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, Mathf.Clamp(tiltAngle, -10, 10));
    }
}
