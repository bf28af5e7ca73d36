/*
 * While the game is in its GamePlay state, spawns rocket-armed enemy tanks at randomly chosen
 * spawn points on a randomized timer: the first after 1 to 4 seconds, then every 9 to 13 seconds.
 * Each tank is given the spawn point's spline path, fixed movement settings and a MovementScript
 * pointing back at that same point.
 */
using UnityEngine;
using DG.Tweening;
using System;

public partial class EnemiesSpawning : MonoBehaviour
{
	public string targetTag;
	public string tempEnemy;
	public GameObject EnemySoldier, EnemyTank;
	public GameObject[] SpawnPoints;
	int numberOfSlodersSpawnAtOneTime;
	float TankDaltaTime, NewTankTime, SoldierDaltaTime, NewSoldierTime;
	GameManager gameManager;
	// Use this for initialization
	void Start()
	{
		gameManager = FindObjectOfType<GameManager>();
		NewSoldierTime = UnityEngine.Random.Range(4f, 7f);
		NewTankTime = UnityEngine.Random.Range(1f, 4f);
	}

	// Update is called once per frame
	void Update()
	{
		if (gameManager.CurrentGameState != GameManager.GameState.GamePlay)
		{
			return;
		}
		// The timer only advances during GamePlay because of the early return, so pausing or
		// leaving that state freezes it.
		TankDaltaTime += Time.deltaTime;
		if (TankDaltaTime > NewTankTime)
		{
			// Resetting to zero drops any overshoot, so with NewTankTime 10 and a count of 10.02
			// the next interval starts fresh from 0.
			TankDaltaTime = 0;
			NewTankTime = UnityEngine.Random.Range(9f, 13f);
			SpawnTank();
		}
	}
	void SpawnTank()
	{
		// Integer Random.Range excludes the upper bound, giving a valid index; the same rnd is
		// reused so position, rotation, path and MovementScript all refer to one spawn point.
		int rnd = UnityEngine.Random.Range(0, SpawnPoints.Length);
		GameObject tank = Instantiate(EnemyTank, SpawnPoints[rnd].transform.position, SpawnPoints[rnd].transform.rotation);
		tank.tag = targetTag;
		tank.GetComponent<EnemyTankAI>().IsFire = true;
		tank.GetComponent<EnemyTankAI>().currentWeapon = EnemyTankAI.Weapon.Rocket;
		tank.GetComponent<SWS.splineMove>().pathContainer = SpawnPoints[rnd].GetComponent<SWS.PathManager>();

		tank.GetComponent<SWS.splineMove>().moveToPath = false;
		tank.GetComponent<SWS.splineMove>().loopType = SWS.splineMove.LoopType.none;
		tank.GetComponent<SWS.splineMove>().lockPosition = AxisConstraint.None;
		tank.GetComponent<SWS.splineMove>().speed = 3;
		tank.AddComponent<MovementScript>();
		tank.GetComponent<MovementScript>().WayPointsparent = SpawnPoints[rnd];
	}
	/// <summary>
	/// Configures a soldier the same way as a tank, but tags it with tempEnemy, doubles its scale,
	/// sets onStart and resets the soldier timer.
	/// </summary>
	void SpawnSlodier()
	{
		int rnd = UnityEngine.Random.Range(0, SpawnPoints.Length);
		GameObject soldier = Instantiate(EnemySoldier, SpawnPoints[rnd].transform.position, SpawnPoints[rnd].transform.rotation);
		soldier.tag = tempEnemy;
		// Adds a splineMove when the prefab lacks one, so the following GetComponent calls have a
		// component to configure.
		if (!soldier.GetComponent<SWS.splineMove>())
		{
			soldier.AddComponent<SWS.splineMove>();
		}
		soldier.GetComponent<EnemyTankAI>().IsFire = true;
		soldier.GetComponent<SWS.splineMove>().pathContainer = SpawnPoints[rnd].GetComponent<SWS.PathManager>();
		soldier.GetComponent<SWS.splineMove>().moveToPath = false;
		soldier.GetComponent<SWS.splineMove>().loopType = SWS.splineMove.LoopType.none;
		soldier.GetComponent<SWS.splineMove>().lockPosition = AxisConstraint.None;
		soldier.GetComponent<SWS.splineMove>().speed = 3;
		soldier.GetComponent<SWS.splineMove>().onStart = true;
		soldier.transform.localScale *= 2;
		soldier.AddComponent<MovementScript>();
		soldier.GetComponent<MovementScript>().WayPointsparent = SpawnPoints[rnd];
		SoldierDaltaTime = 0;
	}
}
