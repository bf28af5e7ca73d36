using UnityEngine;

public class missileFollowCamera : MonoBehaviour
{

    public Transform target;
    public float distance = 10.0f;
    public float height = 5.0f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;
    public float prevDistance;
    bool camSwitch;
    // Use this for initialization
    void Start()
    {
        prevDistance = distance;
    }

    // Update is called once per frame
    void Update()
    {
        if (!target)
        {
            return;
        }
        // Calculate the current rotation angles
        float wantedRotationAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        // Damp the height
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        // Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        transform.position = Vector3.Lerp(transform.position, target.transform.position, 2000f * Time.deltaTime);

        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target

        transform.position -= currentRotation * Vector3.forward * distance;

        // Set the height of the camera
        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

        transform.rotation = Quaternion.RotateTowards(transform.rotation, target.transform.rotation, Time.deltaTime * 2000f);
    }
}
