/*
 * Keeps the camera a set distance behind the Player-tagged object at a clamped height, while a
 * drag in the middle of the screen spins it around the player and raises or lowers it. Update
 * turns drag motion into h (yaw per frame) and v (height change), eases both back when released,
 * and sets field of view and tilt from the player's velocity. LateUpdate then places and aims the
 * camera.
 */
using UnityEngine;

public class Cam2 : MonoBehaviour
{
    public enum RotDir
    {
        Horizontal,
        Vertical,
        BothDirections
    }

    public Transform playerCar;
    public RotDir RotationDirection = RotDir.BothDirections;
    public float distance = 1.3f;

    public float height = 9.46f;
    public float MaxHeight = 4f;

    public float heightOffset = 0.01f;
    public float heightDamping = 2f;
    public float rotationDamping = 3f;

    public bool useSmoothRotation = true;

    public float minimumFOV = 50;
    public float maximumFOV = 70;
    public float maximumTilt = 15f;

    /// <summary>
    /// Until the first release, h eases toward 0.2, so the camera drifts slowly; that release then
    /// sets this to 0 for good.
    /// </summary>
    float rotSpeed = 0.2f;

    Rigidbody playerRigid;
	Camera cam;
    public float MinHeight;
    float tiltAngle;

     Vector2 initialPos;
    bool bothDir;
    bool OneDir;
    float MouseDistance;
    bool oneTime;
    public Texture bg;

	bool isRotateLeftOrRight;
	float h;
	float v;
    float HorizontalSpeed; 
    float tempH;
    float tempV;

    void Start()
    {
        playerCar = GameObject.FindGameObjectWithTag("Player")?.transform;
        if (!playerCar)
        {
            return;
        }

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

    
    void Update()  // important.. camera moves only with the help of degrees.
    {
		// Drags count only inside this central rect, measured from the bottom-left; on a 1000x800
		// screen it spans x 250-750 and y 200-680.
		Rect rect1 = new Rect(Screen.width/4f, Screen.height/4f, Screen.width * 0.5f, Screen.height*0.6f);

        if (Input.GetMouseButtonDown(0) && rect1.Contains(Input.mousePosition))
        {
			// These form the drag baseline, and they are reset to the current position at the end
			// of each held frame, so h and v measure movement per frame.
			tempH= HorizontalSpeed*Input.mousePosition.x;
			tempV= HorizontalSpeed*Input.mousePosition.y;
            initialPos = Input.mousePosition; 
        }

		if (Input.GetMouseButtonUp (0)) 
		{
			isRotateLeftOrRight = true;

            // On release only one axis is cleared: v when the drag was mostly horizontal,
            // otherwise h, leaving the other to ease out below.
            if (OneDir)
            {
                v = 0;
            }
            else
            {
                h = 0;
            }

            bothDir = true;
            OneDir = false;
		    oneTime = true;
		}

          if (Input.GetMouseButton(0) && rect1.Contains(Input.mousePosition))
        {
			// h and v are pointer movement since the last frame at half scale; for example, moving
			// 20 pixels right gives h = 10, which becomes 1.5 degrees of yaw after the 0.15
			// factor.
			h=HorizontalSpeed*Input.mousePosition.x-tempH;

            v = HorizontalSpeed * Input.mousePosition.y - tempV;

            // Clamping v to ±30 limits one frame's height change to 3 units.
            if (v > 30)
            {
                v = 30;
            }
            else if(v < -30)
            {
                v = -30;
            }

            h = h  * 0.15f;

            MouseDistance = Vector2.Distance(initialPos, Input.mousePosition);

            bothDir = true;

            if (MouseDistance >= 5)
            {
                if (oneTime)
                {
                    oneTime = false;
                    float distanceOfX = Mathf.Abs(initialPos.x-Input.mousePosition.x);
                    float distanceOfY = Mathf.Abs(initialPos.y - Input.mousePosition.y);

                    if (distanceOfX > distanceOfY)
                    {
                        bothDir = true; //x
                        OneDir = true;
                    }
                    else
                    {
                        bothDir = true; //x
                       OneDir = false;
                    }
                    
                }
            }
        }
        else
        {
            
			// When released or outside the rect, v eases toward zero at half the frame time and h
			// eases toward rotSpeed at twice it.
			v=Mathf.Lerp(v, 0f, Time.deltaTime*0.5f);
			if(isRotateLeftOrRight)
			{
				isRotateLeftOrRight=false;
				rotSpeed=0f;
			}
			h=Mathf.Lerp(h,rotSpeed,Time.deltaTime*2);
			
            
        }

        if (height < MinHeight)
        {
            height = MinHeight;
        }
        else if (height > MaxHeight)
        {
            height = MaxHeight;
        }

        switch (RotationDirection)
        {
			case RotDir.Horizontal:

                transform.Rotate(0, h, 0);
				break;
			case RotDir.Vertical:

				height -= v * 0.1f;
				break;
			case RotDir.BothDirections:

                transform.Rotate(0, h, 0);
                height -= v * 0.1f;
                break;
         }

        if (!playerCar)
        {
            return;
        }

        if (playerRigid != playerCar.GetComponent<Rigidbody>())
        {
            playerRigid = playerCar.GetComponent<Rigidbody>();
        }

        // Sideways velocity in the player's local space is negated, clamped to ±35 and eased in as
        // roll; LateUpdate applies at most ±10 degrees of it.
        tiltAngle = Mathf.Lerp(tiltAngle, Mathf.Clamp(-playerCar.InverseTransformDirection(playerRigid.velocity).x, -35f, 35f), Time.deltaTime * 2);

        if (!cam)
        {
            cam = GetComponent<Camera>();
        }

        // Field of view widens with speed: at 25 units per second the factor is 0.5, giving 60
        // with the defaults, and from 50 units per second it stays at the maximum.
        cam.fieldOfView = Mathf.Lerp(minimumFOV, maximumFOV, (playerRigid.velocity.magnitude * 3f) / (150));

        if (Input.GetMouseButton(0))
        {
            tempH = HorizontalSpeed * Input.mousePosition.x;
            tempV = HorizontalSpeed * Input.mousePosition.y;
        }
    }

    // LateUpdate is called after Update() method..

    void LateUpdate()
    {
        if (!playerCar || !playerRigid)
        {
            return;
        }

        float relVelocity = playerRigid.transform.InverseTransformDirection(playerRigid.velocity).z * 3;
        float wantedRotationAngle = playerCar.eulerAngles.y;
        float wantedHeight = playerCar.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        if (useSmoothRotation)
        {
            rotationDamping = Mathf.Lerp(0f, 5f, (playerRigid.velocity.magnitude * 3f / (40f)));
        }
        // Height eases toward the player's height plus height, lowered by up to 1 unit when the
        // player is nearly still and by nothing from about 6.7 units per second.
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight + Mathf.Lerp(-1, 0f, (playerRigid.velocity.magnitude * 3f) / (20f)), heightDamping * Time.deltaTime * 1);



        // Only the camera's own yaw places it, so the drag rotation from Update decides which side
        // of the player it sits on, distance units back.
        var currentRotation = Quaternion.Euler(0f, currentRotationAngle, 0f);
        transform.position = playerCar.position;
        transform.position -= currentRotation * Vector3.forward * distance;
        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

        transform.LookAt(new Vector3(playerCar.position.x, playerCar.position.y + heightOffset, playerCar.position.z));

        //up down, left right,strafe tilting the camera
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, Mathf.Clamp(tiltAngle, -10f, 10f));
    }
}
