/*
 * Turns the object by RotationAxis degrees every frame while ShouldRotate holds.
 */
using UnityEngine;

public class RotateItself : MonoBehaviour {
	
	public Vector3 RotationAxis;
	
	public bool ShouldRotate = true;

	void Start () {
	
	}

	void Update () {
		if(ShouldRotate)
		{
			transform.Rotate(RotationAxis);
		}
	}
}
