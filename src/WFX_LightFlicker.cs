/*
 * Toggles the light on and off, holding each state for at least the configured number of seconds
 * by counting down frame time.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(Light))]
public class WFX_LightFlicker : MonoBehaviour {
    public float time = 0.05f;

    private float timer;
    void Start () {
        timer = time;
        StartCoroutine ("Flicker");
    }

    IEnumerator Flicker() {
        while (true) {
            GetComponent<Light>().enabled = !GetComponent<Light>().enabled;
            do {
                timer -= Time.deltaTime;
                yield return null;
            } while (timer>0);
            // The countdown restarts from full, so any overshoot from the last frame is not
            // carried over.
            timer = time;    
        }
    }
}
