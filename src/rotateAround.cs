/*
 * Each frame applies one motion chosen by currentObj and scaled by Speed: a local-axis spin at a
 * fixed degrees-per-second rate, an orbit around Obj, or tracking of Obj's x and z.
 */
using UnityEngine;

public partial class rotateAround : MonoBehaviour {
	
	public enum Objct {Cameraa,HeliRoter,HeliTailRotor,missile,RadarNeedle,radarRoter,carGoShipFollow}
	public Objct currentObj;
	public float Speed=1;
	public GameObject Obj;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		switch (currentObj) 
		{
		// Obj must be assigned for both Cameraa and carGoShipFollow.
		case Objct.Cameraa:
			transform.RotateAround(Obj.transform.position, transform.up,Time.deltaTime * 20 * Speed);
			break;
		case Objct.missile:
			// This is 1000 × Speed degrees per second, the fastest spin in this switch.
			transform.Rotate(-Vector3.forward * Time.deltaTime * 500 * 2*Speed);
			break;
		case Objct.RadarNeedle:
			transform.Rotate(-Vector3.forward * Time.deltaTime * 100*Speed);
			break;
		case Objct.HeliRoter:
			transform.Rotate(Vector3.up * Time.deltaTime * 200*Speed);
			break;
		case Objct.radarRoter:
			transform.Rotate(Vector3.forward * Time.deltaTime * 500*Speed);
			break;	
		case Objct.carGoShipFollow:
			// Only x and z are copied, so the object keeps its own height.
			transform.position = new Vector3(Obj.transform.position.x, transform.position.y, Obj.transform.position.z);	
			break;
		case Objct.HeliTailRotor:
			transform.Rotate(Vector3.forward * Time.deltaTime * 600*Speed);
			break;
		default:
			break;
		}
	}
}
