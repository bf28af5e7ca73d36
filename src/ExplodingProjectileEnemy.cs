/*
 * Flies an enemy projectile at the object tagged "Player" and damages the player or an ally it
 * strikes. Update pushes it forward at a fixed speed and turns it toward the player. FixedUpdate
 * casts a ray along the distance just travelled, against the layers in mask, and can switch homing
 * off for good. Start must find a "Player" object; without one the distance checks throw.
 */
using UnityEngine;

public partial class ExplodingProjectileEnemy : MonoBehaviour
{
    public LayerMask mask;
    public float thrust;
    public Rigidbody thisRigidbody;
    Collider thisCollider;

    public bool Missile;
    public Transform missileTarget;
    public float projectileSpeed;
    public float projectileSpeedMultiplier;
    public bool ignorePrevRotation;
    public bool explodeOnTimer;
    public GameObject explosionPrefab;
    public GameObject particleKillGroup;
    /// <summary>
    /// Start overwrites this with 10, so a value set in the inspector has no effect.
    /// </summary>
    public float homingSensitivity;
    float timer;
    /// <summary>
    /// Distance to the player at the previous FixedUpdate, used to tell whether the projectile is
    /// still closing in.
    /// </summary>
    float PrevDistance;
    bool Ismoving;
    GameObject player;

    public bool LookRotation = true;

    Vector3 previousPosition;
    int Bulletpower;
    float dist;


    void Start()
    {

        thisRigidbody = GetComponent<Rigidbody>();
        thisCollider = GetComponent<Collider>();
        previousPosition = transform.position;
        Invoke("Explode", 3);
        Ismoving = true;
        player = GameObject.FindGameObjectWithTag("Player");
        Bulletpower = 10;
        homingSensitivity = 10f;
        PrevDistance = Vector3.Distance(transform.position, player.transform.position);
    }

    private void Update()
    {
        timer += Time.deltaTime;
        if (Ismoving)
        {
            // Moves 150 units per second along local forward by transform, not through the
            // rigidbody.
            transform.Translate(0, 0, 150 * Time.deltaTime, Space.Self);
            var targetRotation = Quaternion.LookRotation(player.transform.position - transform.position);

            // Smoothly rotate towards the target point.
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, homingSensitivity * Time.deltaTime);

        }
    }

    void FixedUpdate()
    {
        if (LookRotation && timer >= 0.05f)        
            transform.rotation = Quaternion.LookRotation(transform.position - previousPosition);

        CheckCollision(previousPosition);
        float currentDistance = Vector3.Distance(transform.position, player.transform.position);
        // Homing stops for good once the distance grows or drops below 4 units, because nothing
        // sets homingSensitivity back. Example: 30 then 31 units turns it off.
        if (currentDistance > PrevDistance || currentDistance < 4)
        {
            homingSensitivity = 0;
        }
        PrevDistance = currentDistance;

        previousPosition = transform.position;
    }

    void CheckCollision(Vector3 prevPos)
    {
        RaycastHit hit;
        Vector3 dir = transform.position - prevPos;
        Ray ray = new Ray(prevPos, dir);
        dist = Vector3.Distance(transform.position, prevPos);

        // CHECK FOR COLLISION:
        if (Physics.Raycast(ray, out hit, dist, mask))
        {

            transform.position = hit.point;
            Quaternion rot = Quaternion.FromToRotation(Vector3.forward, hit.normal);
            Vector3 pos = hit.point;
            // Clearing Ismoving stops the forward translation and turning in Update.
            Ismoving = false;

            if (!explodeOnTimer && !Missile)
                Destroy(gameObject);
            else if (Missile)
            {
                thisCollider.enabled = false;
                particleKillGroup.SetActive(false);
                thisRigidbody.velocity = Vector3.zero;
                Destroy(gameObject, 5);
            }


            // The damage target is chosen from the hit collider's tag. The power is read from a
            // ValuesSettingScript found by a scene search on every hit.
            if (hit.collider.CompareTag("Player"))
            {
                player.GetComponent<HeliController>().EnemyBulletHitToPlayer(FindObjectOfType<ValuesSettingScript>().EnemyBulletPower);
            }
            else if (hit.collider.CompareTag("allies"))
            {
                hit.collider.gameObject.GetComponent<AlliesScript>().EnemyBulletHitToPlayer(FindObjectOfType<ValuesSettingScript>().EnemyBulletPower);
            }
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        // Only the "FX" and "bullet" tags are ignored here, and no impact effect is spawned.
        if (collision.gameObject.tag != "FX" && collision.gameObject.tag != "bullet")
        {
            ContactPoint contact = collision.contacts[0];
            Quaternion rot = Quaternion.FromToRotation(Vector3.forward, contact.normal);
            if (ignorePrevRotation)
                rot = Quaternion.Euler(0, 0, 0);
            Vector3 pos = contact.point;

            // remove projectile:     
            if (!explodeOnTimer && !Missile)
                Destroy(gameObject);
            else if (Missile)
            {
                thisCollider.enabled = false;
                particleKillGroup.SetActive(false);
                thisRigidbody.velocity = Vector3.zero;
                Destroy(gameObject, 5);
            }
        }
    }

    void Explode()
    {

        if (explosionPrefab)
        {
            Instantiate(explosionPrefab, gameObject.transform.position, Quaternion.Euler(0, 0, 0));
        }

        Destroy(gameObject);
    }
}
