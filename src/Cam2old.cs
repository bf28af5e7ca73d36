/*
 * Third-person follow camera for the object tagged Player, with a mouse drag that adjusts camera
 * height. Update turns a left-button drag inside a central screen rectangle into offsets h and v,
 * clamps and decays them, and changes height from v. It also smooths a sideways tilt from the
 * target's lateral velocity and widens the field of view with speed. LateUpdate then places the
 * camera distance units behind the target at a damped height, aims it at the target and applies
 * the clamped tilt. If Start finds no Player-tagged object, LateUpdate returns without moving the
 * camera.
 */
using UnityEngine;

public class Cam2old : MonoBehaviour
{
  public Transform playerCar;
  public float distance = 1.3f;
  public float height = 9.46f;
  public float heightOffset = 0.01f;
  public float heightDamping = 2.0f;
  public float rotationDamping = 3.0f;
  public bool useSmoothRotation = true;
  public float minimumFOV = 50;
  public float maximumFOV = 70;
  public float maximumTilt = 15;
  private Rigidbody playerRigid;
  private Camera cam;
  private float tiltAngle;
  private float rotSpeed = 0.2f;	// 旋转速度。
        private Vector2 initialPos;

        private bool bothDir;
        private bool OneDir;
        private bool oneTime;

        private float MouseDistance;

        public Texture bg;
        private bool isRotateLeftOrRight;


        private float h;
        private float v;

        private float HorizontalSpeed;
        private float tempH;
        private float tempV;

        void Start()
  {
    // The null-conditional keeps Start from throwing when nothing is tagged Player; the early
    // return then leaves playerRigid and cam unset.
    playerCar = GameObject.FindGameObjectWithTag("Player")?.transform;
    if (!playerCar)
      return;

    HorizontalSpeed = 0.5f;

    playerRigid = playerCar.GetComponent<Rigidbody>();
    cam = GetComponent<Camera>();
    bothDir = true;
    OneDir = false;

    oneTime = true;


  }

  void OnGUI()
  {
  }

  void Update()
  {
    // Central drag zone starting a quarter of the way in on each axis, half the screen wide and
    // 0.6 of it tall; presses outside it are ignored.
    Rect rect2 = new Rect(Screen.width * 0.25f, Screen.height * 0.25f, Screen.width * 0.5f, Screen.height * 0.6f);


    if (Input.GetMouseButtonDown(0) && rect2.Contains(Input.mousePosition) == true)
    {
      // Stores the scaled press position so that h and v below are measured from it.
      tempH = (HorizontalSpeed * Input.mousePosition.x);
      tempV = (HorizontalSpeed * Input.mousePosition.y);
      initialPos = Input.mousePosition;
    }


    // On release only one axis is zeroed: after a mostly horizontal drag (OneDir true) v is
    // cleared and h kept, otherwise h is cleared; resetting oneTime re-arms the direction check
    // for the next drag.
    if (Input.GetMouseButtonUp(0))
    {
      isRotateLeftOrRight = true;
      if (OneDir == true)
      {
        v = 0;
      }
      else
      {
        h = 0f;
      }

      bothDir = true;
      OneDir = false;
      oneTime = true;

    }
    if (Input.GetMouseButton(0) && rect2.Contains(Input.mousePosition) == true)
    {


      // These are offsets since the previous frame, because tempH and tempV are refreshed at the
      // end of every held frame; with HorizontalSpeed 0.5, a 20-pixel vertical move gives v = 10.
      h = (HorizontalSpeed * Input.mousePosition.x) - tempH;
      v = (HorizontalSpeed * Input.mousePosition.y) - tempV;


      // Caps v at ±30, so with the 0.1 factor below one frame can move height by at most 3 units.
      if (v > 30)
      {
        v = 30;
      }
      else if (v < -30)
      {
        v = -30;
      }

      h *= 0.15f;


      MouseDistance = Vector2.Distance(initialPos, Input.mousePosition);

      bothDir = true;


      // Once the pointer is at least 5 pixels from where the press began, the dominant axis is
      // decided a single time per drag by comparing horizontal and vertical travel.
      if (MouseDistance >= 5 && oneTime == true)
      {

        oneTime = false;


        float xdd = Mathf.Abs(initialPos.x - Input.mousePosition.x);
        float ydd = Mathf.Abs(initialPos.y - Input.mousePosition.y);

        if (xdd > ydd)
        {
          bothDir = true;
          OneDir = true;

        }
        else
        {
          bothDir = true;
          OneDir = false;

        }


      }
    }
    else
    {
      // For Vertical
      v = Mathf.Lerp(v, 0, Time.deltaTime * 0.5f);
      if (isRotateLeftOrRight == true)
      {
        isRotateLeftOrRight = false;
        if (h < 0)
        {
          rotSpeed = -(0);
        }
        else if (h > 0)
        {
          rotSpeed = (0);
        }

      }
      h = Mathf.Lerp(h, rotSpeed, Time.deltaTime * 1f);
    }


    #region Adjustment

    // The clamp runs before this frame's v is applied, so height can end a frame slightly outside
    // 2 to 4 and is pulled back on the next one.
    if (height < 2)
    {
      height = 2;
    }
    else if (height > 4)
    {
      height = 4;
    }

    // Dragging upward (positive v) lowers the camera; for example, v = 10 lowers height by 1.
    if (bothDir == true)
    {
      height -= v * 0.1f;
    }

    else
    {
      height -= v * 0.06f;
    }

    #endregion


    if (!playerCar)
      return;

    // Re-reads the Rigidbody in case the component on the target has changed.
    if (playerRigid != playerCar.GetComponent<Rigidbody>())
    {
      playerRigid = playerCar.GetComponent<Rigidbody>();
    }

    //tilt

    tiltAngle = Mathf.Lerp(tiltAngle, Mathf.Clamp(-playerCar.InverseTransformDirection(playerRigid.velocity).x, -35, 35), Time.deltaTime * 2.0f);

    if (!cam)
    {
      cam = GetComponent<Camera>();
    }

    // Field of view follows speed through the factor magnitude × 3 / 150, which Lerp clamps to
    // 0..1; with the defaults, magnitude 25 gives 60 and magnitude 50 or more gives the maximum of
    // 70.
    cam.fieldOfView = Mathf.Lerp(minimumFOV, maximumFOV, (playerRigid.velocity.magnitude * 3) / 150.0f);

    // Refreshing the reference after the offsets are computed makes h and v per-frame deltas
    // rather than totals since the press.
    if (Input.GetMouseButton(0))
    {
      tempH = (HorizontalSpeed * Input.mousePosition.x);
      tempV = (HorizontalSpeed * Input.mousePosition.y);
    }

  }

  void LateUpdate()
  {
    if (!playerCar || !playerRigid)
    {
      return;
    }

    var ForwardSpeed = playerRigid.transform.InverseTransformDirection(playerRigid.velocity).z * 3;
    float targetRotationAngle = playerCar.eulerAngles.y;
    float targetHeight = playerCar.position.y + height;
    float currentRotationAngle = transform.eulerAngles.y;
    float currentHeight = transform.position.y;

    if (useSmoothRotation)
    {
      rotationDamping = Mathf.Lerp(0.0f, 5.0f, (playerRigid.velocity.magnitude * 3.0f) / 40.0f);
    }



    // The target height dips by up to 1 unit at low speed, and the dip fades out by magnitude
    // about 6.7 (6.7 × 3 / 20 ≈ 1); the camera's height then eases toward it at heightDamping per
    // second.
    currentHeight = Mathf.Lerp(currentHeight, targetHeight + (Mathf.Lerp(-1, 0.0f, (playerRigid.velocity.magnitude * 3.0f) / 20.0f)), heightDamping * Time.deltaTime);

    // The offset is built from the camera's own current yaw rather than the target's, so the
    // camera trails along its existing bearing and LookAt then re-aims it at the target.
    Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
    //camera
    transform.position = playerCar.position;
    transform.position -= currentRotation * Vector3.forward * distance;
    // Only y is replaced with the damped height; the horizontal offset behind the target is kept.
    transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
    transform.LookAt(new Vector3(playerCar.position.x, playerCar.position.y + heightOffset, playerCar.position.z));

    //tilt
    transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, Mathf.Clamp(tiltAngle, -10, 10));

  }
}
