/*
 * Plays near-miss sounds at this object's position: a missile sound when a collider tagged
 * enemymissile enters its trigger, and a bullet sound on any particle trigger callback.
 */
using UnityEngine;

public class AmmoDetectionSound : MonoBehaviour
{
    private SoundManager soundManager;

	// Use this for initialization
	void Start ()
	{
	    soundManager = FindObjectOfType<SoundManager>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("enemymissile"))
        {
            soundManager.PlayMissilePassingSound(gameObject.transform);
        }
    }

    private void OnParticleTrigger()
    {
        soundManager.PlayBulletPassingSound(gameObject.transform);
    }
}
