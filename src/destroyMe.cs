/*
 * Destroys its GameObject once deathtimer seconds of scaled game time have passed.
 */
using UnityEngine;

public class destroyMe : MonoBehaviour
{
    float timer;
    public float deathtimer = 10f;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        // A deathtimer of zero or less destroys the object on its first Update.
        if (timer >= deathtimer)
        {
            Destroy(gameObject);
        }
    }
}
