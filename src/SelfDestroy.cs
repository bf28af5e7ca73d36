using UnityEngine;

public class SelfDestroy : MonoBehaviour {
	
	public float timeDelay;

	// Use this for initialization
	void Start () {
		if(timeDelay == 0)
		{
			timeDelay = 3f;
		}
		Destroy(gameObject,timeDelay);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
