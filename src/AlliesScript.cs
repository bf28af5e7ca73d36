/*
 * An allied unit that, while the game is in GamePlay state, finds nearby objects carrying
 * EnemyTankAI, fires at the first one from every fire pivot on a randomized delay, and dies when
 * its health runs out. Update advances a fire timer and a scan timer. FixedUpdate rebuilds
 * TargetedObjects from a sphere query once the scan timer passes a random threshold. ReScan
 * rebuilds the list at once when the first entry has been destroyed. On death the unit plays an
 * animation or blast effect, paints its meshes with BlackMaterial and removes itself after four
 * seconds.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public partial class AlliesScript : MonoBehaviour
{
	public float FireDelayMin = 0.8f;
	public float FireDelayMax = 1.4f;
	public float TotalHealth;
	public float FiringDistance = 55f;
	ValuesSettingScript valuesSettingScript;
	public List<GameObject> TargetedObjects = new List<GameObject>();
	/// <summary>
	/// ProtectMe units are counted through SetTotalAllies in Awake and subtract one from
	/// gameManager.TotalAllies when they die.
	/// </summary>
	public bool shouldFire = true, ProtectMe, isSoldier, ShouldFaceToEnemy = true;
	private float FireDaltaTime, ScanningDaltaTime;
	private float FireDelay = 0.6f;
	private Material BlackMaterial;
	private bool shouldActive;
	private bool executeOnce;
	private GameManager gameManager;
	public bool IsAlive = true;
	public GameObject AlliesBullet, Blastparticle;
	public GameObject[] firePivot;

	// Use this for initialization
	void Awake()
	{
		valuesSettingScript = FindObjectOfType<ValuesSettingScript>();
		gameManager = FindObjectOfType<GameManager>();
		if (ProtectMe)
		{
			valuesSettingScript.SetTotalAllies();
		}
		// Random.Range on floats includes both ends, so the first volley waits between
		// FireDelayMin and FireDelayMax seconds; a fresh delay is drawn after each volley.
		FireDelay = UnityEngine.Random.Range(FireDelayMin, FireDelayMax);
	}

	void Start()
	{
		BlackMaterial = Resources.Load("BlackMaterial") as Material;
		shouldActive = true;

		if (!gameObject.GetComponent<MapMarker>())
		{
			gameObject.AddComponent<MapMarker>();
		}
	}

	// Update is called once per frame
	void Update()
	{
		if (!shouldActive || gameManager.CurrentGameState != GameManager.GameState.GamePlay)
		{
			return;
		}
		if (shouldFire)
		{
			if (TargetedObjects.Count > 0)
			{
				// Only the first entry is tracked; a destroyed target compares equal to null,
				// which triggers an immediate rescan instead of waiting for FixedUpdate.
				if (TargetedObjects[0] != null)
				{
					FireDaltaTime += Time.deltaTime;
					if (FireDaltaTime >= FireDelay)
					{
						if (ShouldFaceToEnemy)
						{
							gameObject.transform.LookAt(TargetedObjects[0].transform.position);
						}
						FireDaltaTime = 0;
						for (int i = 0; i < firePivot.Length; i++)
						{
							firePivot[i].transform.LookAt(TargetedObjects[0].transform.position);
							GameObject bullet = Instantiate(AlliesBullet, firePivot[i].transform.position, firePivot[i].transform.rotation);
							bullet.GetComponent<ExplodingProjectile>().IsAutoFired = true;
						}
						FireDelay = UnityEngine.Random.Range(FireDelayMin, FireDelayMax);
					}
				}
				else
				{
					ReScan();

				}
			}
			// Capping at 1.2 leaves the timer at or above every threshold FixedUpdate can draw, so
			// a scan always follows.
			if (ScanningDaltaTime < 1.2f)
			{
				ScanningDaltaTime += Time.deltaTime;
			}
		}
	}
	private void FixedUpdate()
	{
		if (!shouldActive || gameManager.CurrentGameState != GameManager.GameState.GamePlay)
		{
			return;
		}
		if (ScanningDaltaTime >= UnityEngine.Random.Range(0.9f, 1.2f)) //Delay to optimize it
		{
			ScanningDaltaTime = 0;
			TargetedObjects.Clear();
			// A GameObject with several colliders is added once per collider.
			Collider[] MainTankColliders = Physics.OverlapSphere(gameObject.transform.position, FiringDistance);
			if (MainTankColliders.Length > 0)
			{
				for (int i = 0; i < MainTankColliders.Length; i++)
				{
					if (MainTankColliders[i].GetComponent<EnemyTankAI>())
					{
						TargetedObjects.Add(MainTankColliders[i].transform.gameObject);
					}
				}
			}
		}
	}
	void ReScan()
	{
		TargetedObjects.Clear();
		// Uses a fixed 60-unit radius rather than FiringDistance.
		Collider[] MainTankColliders = Physics.OverlapSphere(gameObject.transform.position, 60f);
		if (MainTankColliders.Length > 0)
		{
			for (int i = 0; i < MainTankColliders.Length; i++)
			{
				if (MainTankColliders[i].GetComponent<EnemyTankAI>())
				{
					TargetedObjects.Add(MainTankColliders[i].transform.gameObject);
				}
			}
		}
	}

	public void EnemyBulletHitToPlayer(float BulletPower)
	{
		// Half the bullet power, truncated toward zero, is removed: a power of 25 costs 12 health.
		// Hits after death keep lowering TotalHealth, but executeOnce stops the death steps from
		// running twice.
		TotalHealth -= (int)(BulletPower / 2);
		if (TotalHealth <= 0f && !executeOnce)
		{
			if (ProtectMe)
			{
				gameManager.TotalAllies -= 1;
			}
			if (isSoldier)
			{
				gameObject.transform.GetChild(0).transform.gameObject.GetComponent<Animator>().SetInteger("state", 1);
			}
			else
			{
				if (Blastparticle != null)
                {
					Blastparticle.SetActive(true);
				}
			}
			executeOnce = true;
			IsAlive = false;
			shouldFire = false;

			if (gameObject.GetComponent<MeshRenderer>() != null)
			{
				gameObject.GetComponent<MeshRenderer>().material = BlackMaterial;
			}
			Transform[] AllChidren = GetComponentsInChildren<Transform>();
			foreach (Transform child in AllChidren)
			{
				if (child.transform.gameObject.GetComponent<MeshRenderer>())
				{
					// Renderer.materials returns an array copy, so each slot is replaced and the
					// array written back to take effect.
					Material[] childMaterials = child.transform.gameObject.GetComponent<MeshRenderer>().materials;
					for (int i = 0; i < childMaterials.Length; i++)
					{
						childMaterials[i] = BlackMaterial;
					}
					child.transform.gameObject.GetComponent<MeshRenderer>().materials = childMaterials;
					child.transform.gameObject.GetComponent<MeshRenderer>().material = BlackMaterial;
				}
			}
			// Physics.OverlapSphere does not return disabled colliders, so other scans stop seeing
			// this wreck; a BoxCollider must be present here.
			gameObject.GetComponent<BoxCollider>().enabled = false;
			gameObject.tag = "Untagged";
			Destroy(gameObject, 4f);
		}
	}
}
