/*
 * Moves a projectile forward each frame while IsMoving is set, turning it toward target until that
 * target is gone or its tank is destroyed. The projectile is destroyed 3.5 seconds after creation.
 */
using UnityEngine;

public partial class BulletScript : MonoBehaviour
{
    public bool IsMoving;

    public float BulletOrBombSpeed;

    public GameObject target;

	// Use this for initialization
	void Awake () {
	    IsMoving = true;
	    Destroy(gameObject, 3.5f);

        if (gameObject.CompareTag("bomb"))
        {
            BulletOrBombSpeed = 500f;
        }
        else
        {
            BulletOrBombSpeed = 500f;
        }
        
	}

    // Update is called once per frame
    void Update()
    {
        if (IsMoving == true)
        {
            if (target)
            {
                gameObject.transform.LookAt(target.transform);

                if (target.GetComponent<EnemyTankAI>())
                {
                    if (target.GetComponent<EnemyTankAI>().isDestroyed)
                    {
                        // Dropping the target makes the projectile fly straight on its last
                        // heading instead of chasing a wreck.
                        target = null;
                    }
                }
            }
            transform.Translate(0, 0, BulletOrBombSpeed * Time.deltaTime,Space.Self);

        }
       
    }

   

}
