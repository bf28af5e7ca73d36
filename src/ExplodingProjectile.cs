/*
 * Moves the player's shots, bombs and missiles and damages enemy tanks with them. Each FixedUpdate
 * casts a ray from the previous physics-step position to the current one, so a fast projectile
 * still registers a hit it would otherwise skip between steps. A hit on a tank is reported to that
 * tank with the projectile's tag. Any other hit damages every tank within a small sphere around
 * the hit point. Start schedules Explode after three seconds, and OnCollisionEnter spawns an
 * impact effect on a physical contact.
 */
using UnityEngine;

public partial class ExplodingProjectile : MonoBehaviour
{


    public float thrust;
    public Rigidbody thisRigidbody;
    Collider thisCollider;
    public bool IsAutoFired;
    public bool Missile;
    public Transform missileTarget;
    public float projectileSpeed;
    public float projectileSpeedMultiplier;
    public bool ignorePrevRotation;
    public bool explodeOnTimer;
    public float explosionTimer;
    public GameObject impactPrefab;
    public GameObject explosionPrefab;
    public GameObject particleKillGroup;
    float timer;

    /// <summary>
    /// Position at the end of the last FixedUpdate, which is the start of the swept ray; Start
    /// seeds it so the first step casts from the spawn point.
    /// </summary>
    Vector3 previousPosition;


    void Start()
    {
        thisRigidbody = GetComponent<Rigidbody>();
        thisCollider = GetComponent<Collider>();
        previousPosition = transform.position;
        Invoke("Explode", 3);
    }

    public bool LookRotation = true;
    void FixedUpdate()
    {
        if (LookRotation && timer >= 0.05f)
            transform.rotation = Quaternion.LookRotation(thisRigidbody.velocity);        
        

        CheckCollision(previousPosition);
        previousPosition = transform.position;
    }

    void CheckCollision(Vector3 prevPos)
    {
        RaycastHit hit;
        Vector3 dir = transform.position - prevPos;
        Ray ray = new Ray(prevPos, dir);
        float dist = Vector3.Distance(transform.position, prevPos);

        // CHECK FOR COLLISION:
        if (Physics.Raycast(ray, out hit, dist))
        {
            // Snapping to the hit point also centres the OverlapSphere below on the impact.
            transform.position = hit.point;
            Quaternion rot = Quaternion.FromToRotation(Vector3.forward, hit.normal);
            Vector3 pos = hit.point;

            // Unity's Destroy takes effect at the end of the frame, so the damage code below still
            // runs for plain shots.
            if (!explodeOnTimer && !Missile)
                Destroy(gameObject);
            // A direct tank hit bypasses area damage and passes the projectile tag to the tank,
            // choosing the auto-fire or manual method.
            if (hit.collider.GetComponent<EnemyTankAI>())
            {
                if (gameObject.GetComponent<BulletScript>())
                    gameObject.GetComponent<BulletScript>().IsMoving = false;
                if (IsAutoFired)
                    hit.collider.GetComponent<EnemyTankAI>().AutoBulletToEnemy(gameObject.tag);
                else
                    hit.collider.GetComponent<EnemyTankAI>().BulletHitToEnemy(gameObject.tag);
                
            }
            else
            {
                if (gameObject.GetComponent<BulletScript>())
                    gameObject.GetComponent<BulletScript>().IsMoving = false;
                float areaEffect;
                // Splash radius is 0.5 units for the "bullet" tag and 1 unit for anything else,
                // such as "bomb".
                if (gameObject.CompareTag("bullet"))
                    areaEffect = 0.5f;
                else
                    areaEffect = 1f;

                Collider[] colliders = Physics.OverlapSphere(gameObject.transform.position, areaEffect);
                for (int k = 0; k < colliders.Length; k++)
                {
                    if (colliders[k].GetComponent<EnemyTankAI>())
                    {
                        // Damage comes from the currently selected helicopter's parameters:
                        // BombPower for "bomb", Bulletpower for every other tag.
                        if (gameObject.CompareTag("bomb"))
                            colliders[k].GetComponent<EnemyTankAI>().ApplyDamage(ValuesSettingScript.instance.playerParameters[MainMenuManagerNew.currentSelectedheli].BombPower);
                        else
                            colliders[k].GetComponent<EnemyTankAI>().ApplyDamage(ValuesSettingScript.instance.playerParameters[MainMenuManagerNew.currentSelectedheli].Bulletpower);
                        colliders[k].GetComponent<EnemyTankAI>().OnHit();
                    }

                }
            }
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        // particle FX:
        if (!collision.gameObject.CompareTag("FX") && !collision.gameObject.CompareTag("bullet") && !collision.gameObject.CompareTag("bomb") && !collision.gameObject.CompareTag("missile") )
        {
            // Only the first contact point sets the effect's position and facing.
            ContactPoint contact = collision.contacts[0];
            Quaternion rot = Quaternion.FromToRotation(Vector3.forward, contact.normal);
            // With ignorePrevRotation set, the impact effect spawns with identity rotation instead
            // of facing along the surface normal.
            if (ignorePrevRotation)
                rot = Quaternion.Euler(0, 0, 0);
            Vector3 pos = contact.point;

            // FX:
            Instantiate(impactPrefab, pos, rot);
            // remove projectile:     
            if (!explodeOnTimer && !Missile)
                Destroy(gameObject);
            else if (Missile)
            {
                // A missile is not destroyed at once: it stops colliding, hides its particle
                // group, halts, and is removed five seconds later.
                thisCollider.enabled = false;
                particleKillGroup.SetActive(false);
                thisRigidbody.velocity = Vector3.zero;
                Destroy(gameObject, 5);
            }
        }
    }

    void Explode()
    {

        // The explosion is spawned only when a prefab is assigned, while the projectile is
        // destroyed in either case.
        if (explosionPrefab)
        {
            Instantiate(explosionPrefab, gameObject.transform.position, Quaternion.Euler(0, 0, 0));
        }

        Destroy(gameObject);
    }
}
