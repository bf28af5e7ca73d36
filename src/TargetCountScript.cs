/*
 * Turns this trigger into a timed capture zone. While a Player-tagged collider stays inside,
 * Update fills the slider on the first child of GameManager's targetWaitTimerbar. After
 * TotalWaitTime seconds it decrements GameManager.TargetsCounter and destroys this object. Leaving
 * the zone resets progress to zero.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class TargetCountScript : MonoBehaviour {

	private GameManager gameManager;

	/// <summary>
	/// Seconds accumulated while the player is inside; only OnTriggerExit clears it.
	/// </summary>
	private float daltaTime ;

	private float TotalWaitTime ;

	private bool IsTimeStart;

	private GameObject TargetTimerbar;

	private Slider SliderTimer;
	void Start () {
		IsTimeStart = false;	
		gameManager = FindObjectOfType<GameManager> ();
		TargetTimerbar = gameManager.targetWaitTimerbar;
		SliderTimer = TargetTimerbar.transform.GetChild(0).transform.gameObject.GetComponent<Slider> ();
		TotalWaitTime = 5f;
	}
	
	void Update () {
		if(IsTimeStart)
		{
			daltaTime += Time.deltaTime;
			if(daltaTime >= TotalWaitTime)
			{
				gameManager.TargetsCounter -- ;
				IsTimeStart = false;
				TargetTimerbar.transform.GetChild(0).transform.gameObject.SetActive(false);
				SliderTimer.value = 0;
				Destroy (gameObject);
			}
			else
			{
				// For example, 2 s of a 5 s wait sets the slider to 0.4.
				SliderTimer.value = daltaTime/TotalWaitTime;
			}
		}
	}

	void OnTriggerEnter(Collider other) 
	{
		if(other.gameObject.tag == "Player")
		{
			IsTimeStart = true;
			TargetTimerbar.transform.GetChild(0).transform.gameObject.SetActive(true);
		}
	}

	void OnTriggerExit(Collider other) 
	{
		if(other.gameObject.tag == "Player")
		{
			IsTimeStart = false;
			daltaTime = 0;
			TargetTimerbar.transform.GetChild(0).transform.gameObject.SetActive(false);
			SliderTimer.value = 0;
		}
	}
}
