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
		TankDaltaTime += Time.deltaTime;
		if (TankDaltaTime > NewTankTime)
		{
			TankDaltaTime = 0;
			NewTankTime = UnityEngine.Random.Range(9f, 13f);
			SpawnTank();
		}
	}
	void SpawnTank()
	{
		int rnd = UnityEngine.Random.Range(0, SpawnPoints.Length);
		GameObject T = Instantiate(EnemyTank, SpawnPoints[rnd].transform.position, SpawnPoints[rnd].transform.rotation);
		T.tag = targetTag;
		T.GetComponent<EnemyTankAI>().IsFire = true;
		T.GetComponent<EnemyTankAI>().currentWeapon = EnemyTankAI.Weapon.Rocket;
		T.GetComponent<SWS.splineMove>().pathContainer = SpawnPoints[rnd].GetComponent<SWS.PathManager>();

		T.GetComponent<SWS.splineMove>().moveToPath = false;
		T.GetComponent<SWS.splineMove>().loopType = SWS.splineMove.LoopType.none;
		T.GetComponent<SWS.splineMove>().lockPosition = AxisConstraint.None;
		T.GetComponent<SWS.splineMove>().speed = 3;
		T.AddComponent<MovementScript>();
		T.GetComponent<MovementScript>().WayPointsparent = SpawnPoints[rnd];
	}
	void SpawnSlodier()
	{
		int rnd = UnityEngine.Random.Range(0, SpawnPoints.Length);
		GameObject T = Instantiate(EnemySoldier, SpawnPoints[rnd].transform.position, SpawnPoints[rnd].transform.rotation);
		T.tag = tempEnemy;
		if (!T.GetComponent<SWS.splineMove>())
		{
			T.AddComponent<SWS.splineMove>();
		}
		T.GetComponent<EnemyTankAI>().IsFire = true;
		T.GetComponent<SWS.splineMove>().pathContainer = SpawnPoints[rnd].GetComponent<SWS.PathManager>();
		T.GetComponent<SWS.splineMove>().moveToPath = false;
		T.GetComponent<SWS.splineMove>().loopType = SWS.splineMove.LoopType.none;
		T.GetComponent<SWS.splineMove>().lockPosition = AxisConstraint.None;
		T.GetComponent<SWS.splineMove>().speed = 3;
		T.GetComponent<SWS.splineMove>().onStart = true;
		T.transform.localScale *= 2;
		T.AddComponent<MovementScript>();
		T.GetComponent<MovementScript>().WayPointsparent = SpawnPoints[rnd];
		SoldierDaltaTime = 0;
	}
}
