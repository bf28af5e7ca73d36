/*
 * Spawns enemies one at a time at a single spawn point until TotalEnemiesToSpawn have appeared,
 * waiting for each to be destroyed before scheduling the next. Start schedules the first spawn
 * after a random 0.1 to 0.7 seconds, and LateUpdate then polls for the current enemy being gone.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public partial class CustomEnemySpawning : MonoBehaviour
{
	// Use this for initialization
	bool ShouldEnter;
	public float TimeDelayToSpawn;
	int EnemiesCounter;
	public int TotalEnemiesToSpawn = 2;
	public GameObject EnemyPrefab;
	public GameObject WayPointOrPointToSpawn;
	GameObject CurrentObject;
	void Start()
	{
		ShouldEnter = false;
		Invoke("SpawnTheEnemy", Random.Range(0.1f, 0.7f));
	}

	void LateUpdate()
	{
		// ShouldEnter is cleared before Invoke so the spawn is queued once per delay, not on every
		// frame until it fires; SpawnTheEnemy sets it again at its end.
		if (CurrentObject == null && ShouldEnter && EnemiesCounter < TotalEnemiesToSpawn)
		{
			ShouldEnter = false;
			Invoke("SpawnTheEnemy", TimeDelayToSpawn);
		}
	}

	void SpawnTheEnemy()
	{
		EnemiesCounter += 1;
		CurrentObject = Instantiate(EnemyPrefab, WayPointOrPointToSpawn.transform.position, Quaternion.identity);
		CurrentObject.GetComponent<EnemyTankAI>().IsFire = true;
		CurrentObject.transform.localScale *= 1.5f;

		// Integer Random.Range excludes its upper bound, so this yields 0 or 1: half of the tanks
		// get rockets, and half of those get guided missiles.
		int tankWeaponType = Random.Range(0, 2);
		if (tankWeaponType == 0)
		{
			CurrentObject.GetComponent<EnemyTankAI>().currentWeapon = EnemyTankAI.Weapon.Rocket;
			int IsGuidedRocketTank = Random.Range(0, 2);
			if (IsGuidedRocketTank == 0)
			{
				CurrentObject.GetComponent<EnemyTankAI>().IsHasGuidedMissile = true;
			}
			else
			{
				CurrentObject.GetComponent<EnemyTankAI>().IsHasGuidedMissile = false;
			}
		}
		else
		{
			CurrentObject.GetComponent<EnemyTankAI>().currentWeapon = EnemyTankAI.Weapon.bullets;
		}

		// The spline path is assigned only when both the enemy and the spawn point carry the
		// needed components.
		if (CurrentObject.GetComponent<SWS.splineMove>() && (WayPointOrPointToSpawn.GetComponent<SWS.PathManager>()))
		{
			CurrentObject.GetComponent<SWS.splineMove>().pathContainer = WayPointOrPointToSpawn.GetComponent<SWS.PathManager>();
		}
		ShouldEnter = true;
	}
}
