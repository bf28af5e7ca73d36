/*
 * Serializable record holding one particle example's title, description, weapon-effect flag,
 * position and rotation.
 */
using UnityEngine;

[System.Serializable]
public class ParticleExamples
{
    public string title;
    [TextArea]
    public string description;
    public bool isWeaponEffect;
    public Vector3 particlePosition;
    public Vector3 particleRotation;
}
