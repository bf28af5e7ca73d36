/*
 * Shakes the camera's local position each time this object is enabled, then restores the position
 * and deactivates itself. OnEnable records the resting position and restarts a 0.5-second timer.
 * Update jitters the camera within a sphere of radius shakeAmount until the timer runs out; it
 * counts down at decreaseFactor per second.
 */
using System;
using UnityEngine;

public class CameraShake2: MonoBehaviour
{
  public Transform camTransform;

  private Vector3 originalPos;

  public float shakeDuration = 0.5f;
  public float shakeAmount = 0.7f;

  public float decreaseFactor = 1.0f;
  float orgshakeDuration = 0.2f;

  void Awake()
  {
    if (camTransform == null)
    {
      camTransform = GameObject.FindGameObjectWithTag("MainCamera").transform;
    }
    orgshakeDuration = shakeDuration;
  }

  void OnEnable()
  {
    originalPos = camTransform.localPosition;
    shakeDuration =0.5f;
  }

  void Update()
  {
    if (shakeDuration > 0)
    {
      camTransform.localPosition = originalPos + UnityEngine.Random.insideUnitSphere * shakeAmount;
      shakeDuration -= Time.deltaTime * decreaseFactor;
    }
    else
    {
      shakeDuration = 0f;
      camTransform.localPosition = originalPos;
      gameObject.SetActive(false);
    }
  }


  public void shakeDurationReset()
  {
    shakeDuration = orgshakeDuration;
  }
}
