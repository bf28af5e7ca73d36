/*
 * Each frame orbits this object about world up at 50 degrees per second around a point built from
 * the cube's coordinates, then aims it two units above the cube.
 */
using UnityEngine;

public partial class tempscript : MonoBehaviour {
	public GameObject cube;

	void Start () {
	
	}
	
	void Update () {
		print (Vector3.up);
		gameObject.transform.RotateAround(new Vector3(cube.transform.position.x, cube.transform.position.x, cube.transform.position.z), new Vector3(0, 1, 0), Time.deltaTime * 50);
		gameObject.transform.LookAt(new Vector3(cube.transform.position.x, cube.transform.position.y+2, cube.transform.position.z));
	
	}
}
