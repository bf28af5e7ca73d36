/*
 * Flies an enemy missile forward each frame, optionally turning it toward the object tagged
 * "Player", and detonates it on contact or after a timer. Start aims it at the player, schedules
 * DestroyMissile after 6 seconds and caches the managers that Update and DestroyMissile use. A
 * guided missile raises a shared alert sound and image, which DestroyMissile clears only when no
 * tagged missile is still guided.
 */
using UnityEngine;

public partial class EnemyRocket : MonoBehaviour
{

    bool isMoving;
    bool playOnce;
    private float speed, power, radius;

    private float homingSensitivity; //Homing sensitivity.

    

    public bool IsGuidedMissile;

    SoundManager soundManager;

    GameManager gameManager;

    public bool FireToPlayer;

    public float MissileSpeedOffSet;

    public GameObject Explosion;

    GameObject Myplayer;

    // Use this for initialization
    void Start()
    {

        isMoving = true;
        // Base speed is 35 units per second plus the inspector offset, so an offset of 5 gives 40.
        speed = 35f;
        speed += MissileSpeedOffSet;
        power = 400;
        radius = 15f;

        Myplayer = GameObject.FindGameObjectWithTag("Player");
        transform.LookAt(Myplayer.transform.position);

        Invoke("DestroyMissile", 6f);

        homingSensitivity = 15;

        soundManager = FindObjectOfType<SoundManager>();

        gameManager = FindObjectOfType<GameManager>();

        playOnce = true;

        // A stored "sound" of 0, which is also what a missing key reads as, enables this missile's
        // AudioSource; any other value disables it.
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            if (gameObject.GetComponent<AudioSource>())
            {
                gameObject.GetComponent<AudioSource>().enabled = true;
            }
        }
        else
        {
            if (gameObject.GetComponent<AudioSource>())
            {
                gameObject.GetComponent<AudioSource>().enabled = false;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

        if (isMoving)
        {
            if (IsGuidedMissile)
            {
                Vector3 dir = Myplayer.transform.position - transform.position;
                Quaternion lookRot = Quaternion.LookRotation(dir);
                // The Slerp fraction scales with frame time: at 60 fps, 15 × 1/60 = 0.25 of the
                // remaining turn per frame.
                transform.rotation = Quaternion.Slerp(transform.rotation, lookRot, homingSensitivity * Time.deltaTime);

                // playOnce limits the alert to the first guided frame.
                if (playOnce)
                {
                    playOnce = false;
                    soundManager.PlayMissileAlertSound(1);
                    gameManager.MissileAlertImg.SetActive(true);
                }
            }
            else if (FireToPlayer)
            {
                Vector3 dir = Myplayer.transform.position - transform.position;
                Quaternion lookRot = Quaternion.LookRotation(dir);
                // At 60 fps this turns only about 0.8/60 ≈ 1.3% of the angle per frame, a far
                // gentler pursuit.
                transform.rotation = Quaternion.Slerp(transform.rotation, lookRot, 0.8f * Time.deltaTime);
            }

            // Translate uses the missile's own forward axis, so the rotation above steers it.
            transform.Translate(Vector3.forward * Time.deltaTime * speed);
        }
    }

    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag != "targettimer")
            DestroyMissile();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag != "targettimer")
            DestroyMissile();
    }

    public void DestroyMissile()
    {
        isMoving = false;

        gameObject.GetComponent<AudioSource>().Stop();

        FindObjectOfType<SoundManager>().PlayBlastSound(gameObject.transform);

        Vector3 pos = transform.position;
        // Removal waits half a second while the steps below sleep the body, disable the collider
        // and hide the first two children.
        Destroy(gameObject, 0.5f);

        Instantiate(Explosion, transform.position, Quaternion.identity);
        gameObject.GetComponent<Rigidbody>().Sleep();

        gameObject.GetComponent<BoxCollider>().enabled = false;
        gameObject.transform.GetChild(0).transform.gameObject.SetActive(false);
        gameObject.transform.GetChild(1).transform.gameObject.SetActive(false);

        GameObject[] enemyMissiles = GameObject.FindGameObjectsWithTag("enemymissile");

        // Cleared first so this missile cannot count itself in the scan below.
        IsGuidedMissile = false;

        bool anyGuidedMissile = false;

        for (var i = 0; i < enemyMissiles.Length; i++)
        {

            if (enemyMissiles[i].GetComponent<EnemyRocket>().IsGuidedMissile)
            {
                anyGuidedMissile = true;
            }
        }

        if (!anyGuidedMissile)
        {
            soundManager.PlayMissileAlertSound(0);
            gameManager.MissileAlertImg.SetActive(false);
        }
    }
}
