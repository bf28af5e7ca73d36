/*
 * Sphere-casts forward from RayOriginobj every frame against layerMask. When something is hit, the
 * gun turns toward it and a bullet is spawned each time the fire countdown runs out. The sphere
 * radius for the next cast is rescaled from the last hit distance, or from maxDistance after a
 * miss.
 */
using UnityEngine;

public partial class PlayerAutoShooting : MonoBehaviour
{
    public bool shouldAutoFire = true;
    Vector3 origin, direction, directionForFire;
    private float currentHitDistacne;
    public float SetSphereRadius = 20f;
    private float sphereRadius = 20f;
    public float maxDistance = 30f;
    private float firedaltaTime;
    public float FireDelay = 0.25f;
    public LayerMask layerMask;
    public GameObject BulletPrefab, RayOriginobj, GunMeshParentObj, FirePointPiviotObj;
    GameObject currentHitObject;
    bool isStartFire;
    // Start is called before the first frame update
    void Start()
    {
        // Start replaces the inspector FireDelay with 0.125, which gives at most eight shots a
        // second.
        FireDelay = 0.125f;
        isStartFire = false;
        firedaltaTime = FireDelay;

        if (BulletPrefab == null)
        {
            BulletPrefab = FindObjectOfType<HeliWeapons>().bulletPrefab;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (shouldAutoFire)
        {
            direction = new Vector3(RayOriginobj.transform.forward.x, RayOriginobj.transform.forward.y, RayOriginobj.transform.forward.z);
            origin = RayOriginobj.transform.position;

            RaycastHit hit;
            //          sphere           start   radius         direction   hitinfo    distance   
            if (Physics.SphereCast(RayOriginobj.transform.position, sphereRadius, direction, out hit, maxDistance, layerMask))
            {
                currentHitObject = hit.transform.gameObject;
                currentHitDistacne = hit.distance;
                // With SetSphereRadius at 20, the radius equals the hit distance: a hit at 12
                // makes the next cast 12 wide, and a miss sets it to 30 from maxDistance.
                sphereRadius = (currentHitDistacne / SetSphereRadius) * 20f;

                GunMeshParentObj.transform.LookAt(currentHitObject.transform);
                // The countdown only runs while a target is hit and is not reset on a miss, so a
                // new target can be fired at the moment it is first hit.
                firedaltaTime -= Time.deltaTime;
                if (firedaltaTime <= 0)
                {
                    StartFire();
                }
            }
            else
            {
                currentHitDistacne = maxDistance;
                currentHitObject = null;
                sphereRadius = (maxDistance / SetSphereRadius) * 20f;
            }
        }
    }

    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        // This draws a line along the cast direction to the last hit distance and, at its end, a
        // wire sphere with the current radius.
        Debug.DrawLine(origin, origin + direction * currentHitDistacne, Color.blue);

        Gizmos.DrawWireSphere(origin + (direction * (currentHitDistacne)), sphereRadius);
    }

    void StartFire()
    {
        GameObject bullet = Instantiate(BulletPrefab, FirePointPiviotObj.transform.position, GunMeshParentObj.transform.rotation);
        // Each bullet has its x and y scale halved and its z scale quartered, its speed set to 70,
        // and its first child moved to local z 4.
        bullet.transform.localScale = new Vector3(bullet.transform.localScale.x * .5f, bullet.transform.localScale.y * .5f, bullet.transform.localScale.z * .25f);
        bullet.transform.GetComponent<BulletScript>().BulletOrBombSpeed = 70f;
        bullet.transform.GetChild(0).transform.localPosition = new Vector3(bullet.transform.GetChild(0).transform.localPosition.x, bullet.transform.GetChild(0).transform.localPosition.y, 4f);
        firedaltaTime = FireDelay;
    }
}
