/*
 * A NavMesh car drives at speed 8 to attackpoint and switches to firing once it is within 1 unit.
 * It then turns its gun toward the object tagged "Enemy" and fires a bullet every firingrate
 * seconds, with a random spread of up to accuracy degrees on two axes. bulethit subtracts damage,
 * turns on engine smoke at 40 health or less, and at 0 or below spawns an explosion and destroys
 * the car.
 */
using UnityEngine;

public partial class enemycar : MonoBehaviour
{ 
    private bool dead;
    public enum CurrentState { firing, moving}
    private CurrentState state = CurrentState.moving;
    public float health = 100f;
    public float accuracy , firingrate = 1 , timer;
    public GameObject attackpoint, bullet, cargun, enginesmoke, explosion, firingposition, firingpositionmain;
    private GameObject player;

    // Start is called before the first frame update
    void Start()
    {
        // The target is looked up once here; fireray looks up the "Enemy" tag again for each shot.
        player = GameObject.FindGameObjectWithTag("Enemy");
        state = CurrentState.moving;

        gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().SetDestination(attackpoint.transform.position);
        gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 8f;
    }

    // Update is called once per frame
    void Update()
    {
        if (!dead)
        {
            // The switch happens only one way; the car never goes back to moving.
            if(state == CurrentState.moving && Vector3.Distance(transform.position, attackpoint.transform.position) < 1f)
            {
                state = CurrentState.firing;
            }
            if(state == CurrentState.firing)
            {
                Vector3 dist = player.transform.position - transform.position;
                dist.y = 0;

                // The turn goes on from the gun's own rotation, and the largest step allowed,
                // Time.time times 2 degrees, grows with the time since startup.
                cargun.transform.rotation = Quaternion.RotateTowards(cargun.transform.rotation, Quaternion.LookRotation(dist), Time.time * 2);
                timer += Time.deltaTime;

                if (timer > firingrate)
                {
                    timer = 0;
                    fireray();
                }
            }
        }
    }

    public void fireray()
    {
        firingpositionmain.transform.LookAt(GameObject.FindWithTag("Enemy").transform);
        firingposition.transform.Rotate(Random.Range(-accuracy, accuracy), Random.Range(-accuracy, accuracy), 0);
        Instantiate(bullet, firingposition.transform.position, firingposition.transform.rotation);
        // The local rotation is reset after each shot, so random offsets do not build up across
        // shots.
        firingposition.transform.localEulerAngles = new Vector3(0, 0, 0);
    }

    public void bulethit(Vector3 hit,float damage)
    {
        health -= damage;
        // From 100 health, three hits of 30 leave 70, then 40 (smoke on), then 10; a fourth hit
        // brings it to -20 and destroys the car.
        if(health <= 40f)
        {
            enginesmoke.SetActive(true);
        }
        if(health <= 0 && !dead)
        {
            GameObject newexplosion = Instantiate(explosion, transform.position, Quaternion.identity);
            newexplosion.transform.parent = null;
            dead = true;
            Destroy(gameObject);
        }
    }
}
