using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public partial class EnemyTankAI : MonoBehaviour
{
	public enum Weapon
	{
		Rocket,
		bullets
	}
	public bool IsWarship;

	public bool IsFire;

	public bool IsHasGuidedMissile;

	public bool isHaveSupplies;

	public bool IsHaveHeli;

	public Weapon currentWeapon;

	public float fireDelayTime;

	public float FiringDistanceFromPlayer;

	public float radius;

	public float power;

	public float bulletHitDamage;

	private float distance;

	private float daltaTime;

	private float LODDaltaTIme;

	private float ScanningDaltaTime;

	private float LODDistance;

	private float LODScandelay;

	private Camera CurrentCamera;

	public Texture2D healthBar;

	public Texture2D arrowdown;

	public GameObject[] Firepoints;

	public GameObject Rocket;

	public GameObject Explosion;

	public GameObject SmokeEffect;

	public GameObject supplies;

	[HideInInspector]
	public float TotalHealth;

	[HideInInspector]
	public float health;

	private GameManager gameManager;

	private ValuesSettingScript valuesSettingScript;

	private Material BlackMaterial;

	[HideInInspector]
	public bool isDestroyed;

	private bool Onetime;

	private bool RenderEnable;

	private bool isRenderEnabled;

	private bool isFirstTimeHit;

	private bool isPlayerDetected = true;

	private bool isShouldCountTarget;

	private bool isAircraft;

	private bool IsShouldDisplayText;

	private bool isShouldCameraShaked;

	private SoundManager soundManager;

	private int AfterCountFrameNumber = 10;

	private int NumberOfBulletsBurst = 10;

	private int BurstDelayTime = 5;

	private GUIStyle style;

	private float bombDamage;

	private bool IsCustomWaypoint;

	private EnemyAircraftMovement enemyAircraftMovement;

	private List<GameObject> AlliesObjects = new List<GameObject>();

	private GameObject EnemyBulletprefab;

	private GameObject Player;

	private void Awake()
	{
		isShouldCountTarget = true;
		gameManager = Object.FindObjectOfType<GameManager>();
		if (isHaveSupplies)
		{
			gameManager.RequiredSupples++;
		}
	}

	public void UnlockAchievement(string id)
	{
		if (Social.localUser.authenticated)
		{
			Social.ReportProgress(id, 100.0, delegate(bool success)
			{
			});
		}
	}

	private void Start()
	{
		fireDelayTime = 0.2f;
		if (gameManager == null)
		{
			gameManager = Object.FindObjectOfType<GameManager>();
		}
		valuesSettingScript = gameManager.valuesSettingScript;
		SetValues();
		Player = gameManager.MyPlayer;
		if (currentWeapon == Weapon.Rocket && Rocket == null)
		{
			Rocket = gameManager.EnemyRocket;
		}
		if ((bool)base.gameObject.GetComponent<EnemyAircraftMovement>())
		{
			enemyAircraftMovement = base.gameObject.GetComponent<EnemyAircraftMovement>();
		}
		style = gameManager.style;
		CurrentCamera = gameManager.MyCamera.GetComponent<Camera>();
		health = TotalHealth;
		radius = 15f;
		power = 2000f;
		soundManager = gameManager.soundManager;
		BlackMaterial = Resources.Load("BlackMaterial") as Material;
		if (healthBar == null)
		{
			healthBar = (Resources.Load("HealthBar") as Texture2D);
		}
		bulletHitDamage = (float)valuesSettingScript.playerParameters[MainMenuManagerNew.currentSelectedheli].Bulletpower;
		distance = Vector3.Distance(base.transform.position, Player.transform.position);
		bombDamage = (float)valuesSettingScript.playerParameters[MainMenuManagerNew.currentSelectedheli].BombPower;
		if ((bool)base.gameObject.GetComponent<MapMarker>())
		{
			base.gameObject.GetComponent<MapMarker>().markerSize = 15f;
		}
		else
		{
			base.gameObject.AddComponent<MapMarker>();
		}
		arrowdown = (Resources.Load("arrowdown") as Texture2D);
		isFirstTimeHit = false;
		if (base.gameObject.CompareTag("tank") || base.transform.name.Contains("Tank"))
		{
			if ((bool)base.gameObject.GetComponent<Rigidbody>())
			{
				base.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			}
		}
		if ((bool)enemyAircraftMovement)
		{
			IsCustomWaypoint = true;
			if ((bool)base.gameObject.GetComponent<SWS.splineMove>())
			{
				base.gameObject.GetComponent<SWS.splineMove>().enabled = false;
			}
			isAircraft = true;
			if (currentWeapon == Weapon.bullets)
			{
				NumberOfBulletsBurst = 8;
				BurstDelayTime = 5;
			}
		}
		else
		{
			IsCustomWaypoint = false;
		}
		base.gameObject.layer = LayerMask.NameToLayer("enemy");
		EnemyBulletprefab = (Resources.Load("Bullets/BulletForEnemy") as GameObject);
		AfterCountFrameNumber = Random.Range(7, 14);
		if (base.gameObject.CompareTag("enemyheli"))
		{
			gameManager.AddGameObjectToList(base.transform.gameObject);
		}
	}

	private void SetValues()
	{
		if (base.transform.name.Contains("WatchTower"))
		{
			FiringDistanceFromPlayer = (float)valuesSettingScript.FiringDistanceTower;
			TotalHealth = (float)valuesSettingScript.TotalHealthTower;
		}
		else if (base.transform.name.Contains("Enemy Heli") || base.transform.name.Contains("EnemyAircraft") || base.transform.name.Contains("Enemy Aircraft"))
		{
			FiringDistanceFromPlayer = (float)valuesSettingScript.FiringDistanceHeli;
			TotalHealth = (float)valuesSettingScript.TotalHealthHeli;
			if (currentWeapon == Weapon.bullets)
			{
				fireDelayTime = 0.05f;
			}
			else
			{
				fireDelayTime = Random.Range(10f, 15f);
			}
			IsShouldDisplayText = true;
		}
		else if (base.transform.name.Contains("Boss Tank"))
		{
			FiringDistanceFromPlayer = (float)valuesSettingScript.FiringDistanceBossTank;
			TotalHealth = (float)valuesSettingScript.TotalHealthBossTank;
			currentWeapon = Weapon.Rocket;
			fireDelayTime = Random.Range(4f, 7f);
		}
		else if (base.transform.name.Contains("Heavy Tank"))
		{
			FiringDistanceFromPlayer = (float)valuesSettingScript.FiringDistanceTank;
			TotalHealth = (float)valuesSettingScript.TotalHealthTank;
			currentWeapon = Weapon.Rocket;
			fireDelayTime = Random.Range(4f, 6f);
		}
		else if (base.transform.name.Contains("Boats Bullet"))
		{
			FiringDistanceFromPlayer = (float)valuesSettingScript.FiringDistanceBoats;
			TotalHealth = (float)valuesSettingScript.TotalHealthBoats;
		}
		else if (base.transform.name.Contains("Warship HighPower") || base.transform.name.Contains("Warship Aircraft"))
		{
			FiringDistanceFromPlayer = (float)valuesSettingScript.FiringDistanceWarshipHigh;
			TotalHealth = (float)valuesSettingScript.TotalHealthWarshipHigh;
			currentWeapon = Weapon.bullets;
			if (currentWeapon == Weapon.bullets)
			{
				fireDelayTime = 5f;
			}
			else
			{
				fireDelayTime = Random.Range(10f, 15f);
			}
		}
		else if (base.transform.name.Contains("Warship Mediam"))
		{
			FiringDistanceFromPlayer = (float)valuesSettingScript.FiringDistanceWarshipMed;
			TotalHealth = (float)valuesSettingScript.TotalHealthWarshipMed;
			currentWeapon = Weapon.Rocket;
			fireDelayTime = Random.Range(5f, 10f);
		}
		else if (base.transform.name.Contains("Soldier"))
		{
			FiringDistanceFromPlayer = (float)valuesSettingScript.FiringDistanceSoldier;
			TotalHealth = (float)valuesSettingScript.TotalHealthSoldier;
			currentWeapon = Weapon.bullets;
			fireDelayTime = Random.Range(0.6f, 2f);
		}
		else if (base.transform.name.Contains("Turret"))
		{
			FiringDistanceFromPlayer = (float)valuesSettingScript.FiringDistanceTurrets;
			TotalHealth = (float)valuesSettingScript.TotalHealthTurrets;
			currentWeapon = Weapon.bullets;
			fireDelayTime = Random.Range(0.8f, 2f);
		}
		else if (base.transform.name.Contains("Truck"))
		{
			TotalHealth = (float)valuesSettingScript.TotalHealthTruck;
		}
		else
		{
			TotalHealth = (float)valuesSettingScript.TotalHealthTower;
		}
	}

	private void Update()
	{
		if (Player == null || gameManager.CurrentGameState != GameManager.GameState.GamePlay)
		{
			return;
		}
		distance = Vector3.Distance(base.transform.position, Player.transform.position);
		if (isAircraft)
		{
			if (daltaTime <= fireDelayTime + 2f)
			{
				daltaTime += Time.deltaTime;
			}
			if (distance < FiringDistanceFromPlayer && IsFire)
			{
				float num = 0f;
				Vector3 from = base.gameObject.transform.position - Player.transform.position;
				num = Vector3.Angle(base.transform.forward * -1f, from);
				if (num < 150f)
				{
					if (currentWeapon == Weapon.Rocket && Firepoints.Length > 0)
					{
						if (daltaTime >= fireDelayTime)
						{
							daltaTime = 0f;
							soundManager.PlayEnemyMissileFireSound(base.transform);
							StartCoroutine(FireStart(1f));
						}
					}
					else if (currentWeapon == Weapon.bullets && Firepoints.Length > 0 && daltaTime >= fireDelayTime)
					{
						daltaTime = 0f;
						soundManager.PlayBulletShootSound(base.gameObject.transform, 0.15f, 0.23f);
						StartCoroutine(FireStartForBurstBullets(0.07f));
					}
				}
				if (distance < 100f)
				{
					enemyAircraftMovement.speedMultiplier = Mathf.Lerp(enemyAircraftMovement.speedMultiplier, 1.5f, Time.deltaTime * 4f);
				}
				else
				{
					enemyAircraftMovement.speedMultiplier = Mathf.Lerp(enemyAircraftMovement.speedMultiplier, 1f, Time.deltaTime * 4f);
				}
			}
			if (distance < 10f && isShouldCameraShaked)
			{
				isShouldCameraShaked = false;
				CurrentCamera.GetComponent<CameraSmoothFollow>().StartShakingCam(0.2f, 0.8f);
			}
			else if (distance > 17f && !isShouldCameraShaked)
			{
				isShouldCameraShaked = true;
			}
		}
		else if (distance < FiringDistanceFromPlayer && IsFire)
		{
			if (currentWeapon == Weapon.Rocket && Firepoints.Length > 0)
			{
				daltaTime += Time.deltaTime;
				if (daltaTime >= fireDelayTime)
				{
					daltaTime = 0f;
					soundManager.PlayEnemyMissileFireSound(base.transform);
					StartCoroutine(FireStart(1f));
				}
			}
			else if (currentWeapon == Weapon.bullets && Firepoints.Length > 0)
			{
				daltaTime += Time.deltaTime;
				if (daltaTime >= fireDelayTime)
				{
					daltaTime = 0f;
					soundManager.PlayBulletShootSound(base.gameObject.transform, 0.15f, 0.23f);
					StartCoroutine(FireStart(0f));
					fireDelayTime = 0.75f;
				}
			}
		}
		else
		{
			if (!IsFire)
			{
				return;
			}
			ScanningDaltaTime += Time.deltaTime;
			if (AlliesObjects.Count <= 0)
			{
				return;
			}
			daltaTime += Time.deltaTime;
			if (!(daltaTime >= fireDelayTime))
			{
				return;
			}
			if (AlliesObjects[0] != null)
			{
				base.gameObject.transform.LookAt(AlliesObjects[0].transform);
				daltaTime = 0f;
				for (int i = 0; i < Firepoints.Length; i++)
				{
					if (currentWeapon == Weapon.Rocket)
					{
						GameObject gameObject = Object.Instantiate(Rocket);
						if ((bool)base.gameObject.GetComponent<Rigidbody>())
						{
							gameObject.transform.GetComponent<EnemyRocket>().MissileSpeedOffSet = base.gameObject.GetComponent<Rigidbody>().velocity.magnitude * 12f;
						}
						if (IsHasGuidedMissile)
						{
							gameObject.transform.GetComponent<EnemyRocket>().IsGuidedMissile = true;
						}
						gameObject.transform.LookAt(AlliesObjects[0].transform.position);
						gameObject.transform.position = Firepoints[i].transform.position;
					}
					else if (currentWeapon == Weapon.bullets)
					{
						Firepoints[i].transform.LookAt(AlliesObjects[0].transform.position);
						Vector3 position = new Vector3(Firepoints[i].transform.position.x, Firepoints[i].transform.position.y + 3f, Firepoints[i].transform.position.z);
						GameObject gameObject2 = Object.Instantiate(EnemyBulletprefab, position, Firepoints[i].transform.rotation);
						gameObject2.transform.LookAt(AlliesObjects[0].transform.position);
					}
				}
			}
			else
			{
				scanAgain();
			}
		}
	}

	private void FixedUpdate()
	{
		if (!(ScanningDaltaTime >= 1f))
		{
			return;
		}
		ScanningDaltaTime = 0f;
		AlliesObjects.Clear();
		Collider[] array = Physics.OverlapSphere(base.gameObject.transform.position, FiringDistanceFromPlayer);
		for (int i = 0; i < array.Length; i++)
		{
			if ((bool)array[i].GetComponent<AlliesScript>())
			{
				AlliesObjects.Add(array[i].transform.gameObject);
			}
		}
	}

	private void scanAgain()
	{
		ScanningDaltaTime = 0f;
		AlliesObjects.Clear();
		Collider[] array = Physics.OverlapSphere(base.gameObject.transform.position, valuesSettingScript.FiringDistanceTank);
		for (int i = 0; i < array.Length; i++)
		{
			if ((bool)array[i].GetComponent<AlliesScript>())
			{
				AlliesObjects.Add(array[i].transform.gameObject);
			}
		}
	}

	private IEnumerator FireStart(float delay)
	{
		int i = 0;
		while (i < Firepoints.Length)
		{
			if (Player == null || gameManager.CurrentGameState != GameManager.GameState.GamePlay || isDestroyed)
			{
				yield break;
			}
			if (currentWeapon == Weapon.Rocket)
			{
				GameObject rocket = Object.Instantiate(Rocket);
				if (IsHasGuidedMissile)
				{
					rocket.transform.GetComponent<EnemyRocket>().IsGuidedMissile = true;
				}
				rocket.transform.LookAt(Player.transform.position);
				rocket.GetComponent<EnemyRocket>().FireToPlayer = true;
				rocket.transform.position = Firepoints[i].transform.position;
			}
			else if (currentWeapon == Weapon.bullets)
			{
				Firepoints[i].transform.LookAt(Player.transform.position);
				Object.Instantiate(EnemyBulletprefab, Firepoints[i].transform.position, Firepoints[i].transform.rotation);
			}
			yield return new WaitForSeconds(delay);
			int j = i + 1;
			i = j;
		}
	}

	private IEnumerator FireStartForBurstBullets(float delay)
	{
		int numberOfBullets = 0;
		while (numberOfBullets < NumberOfBulletsBurst)
		{
			fireDelayTime = BurstDelayTime;
			int i = 0;
			while (i < Firepoints.Length)
			{
				if (Player == null || gameManager.CurrentGameState != GameManager.GameState.GamePlay)
				{
					yield break;
				}
				if (currentWeapon == Weapon.bullets && !isDestroyed)
				{
					Firepoints[i].transform.LookAt(Player.transform.position);
					Object.Instantiate(EnemyBulletprefab, Firepoints[i].transform.position, Firepoints[i].transform.rotation);
				}
				yield return new WaitForSeconds(delay);
				int j = i + 1;
				i = j;
			}
			int j2 = numberOfBullets + 1;
			numberOfBullets = j2;
		}
	}

	private void ApplyLOD()
	{
		if (RenderEnable && !isRenderEnabled)
		{
			isRenderEnabled = true;
			Transform[] componentsInChildren = GetComponentsInChildren<Transform>();
			Transform[] array = componentsInChildren;
			foreach (Transform transform in array)
			{
				if ((bool)transform.transform.gameObject.GetComponent<MeshRenderer>())
				{
					transform.transform.gameObject.GetComponent<MeshRenderer>().enabled = true;
				}
			}
		}
		else
		{
			if (RenderEnable || !isRenderEnabled)
			{
				return;
			}
			isRenderEnabled = false;
			Transform[] componentsInChildren2 = GetComponentsInChildren<Transform>();
			Transform[] array2 = componentsInChildren2;
			foreach (Transform transform2 in array2)
			{
				if ((bool)transform2.transform.gameObject.GetComponent<MeshRenderer>())
				{
					transform2.transform.gameObject.GetComponent<MeshRenderer>().enabled = false;
				}
			}
		}
	}

	private void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.CompareTag("missile"))
		{
			other.gameObject.GetComponent<MissileScript>().ApplyDmage();
			if ((bool)enemyAircraftMovement)
			{
				enemyAircraftMovement.ChangeDirectionOnAttack();
			}
			if (other.gameObject.GetComponent<Rigidbody>() != null)
			{
				other.gameObject.GetComponent<Rigidbody>().isKinematic = true;
				other.gameObject.GetComponent<BoxCollider>().enabled = false;
			}
			if (!isFirstTimeHit)
			{
				isFirstTimeHit = true;
				if (distance > FiringDistanceFromPlayer)
				{
					FiringDistanceFromPlayer = distance + 15f;
				}
				if (IsHaveHeli)
				{
					Transform[] componentsInChildren = GetComponentsInChildren<Transform>();
					Transform[] array = componentsInChildren;
					foreach (Transform transform in array)
					{
						if (transform.transform.gameObject.CompareTag("enemyheli"))
						{
							transform.transform.gameObject.GetComponent<EnemyTankAI>().enabled = true;
							transform.transform.gameObject.GetComponent<BoxCollider>().enabled = true;
							if ((bool)transform.transform.gameObject.GetComponent<EnemyAircraftMovement>())
							{
								transform.transform.gameObject.GetComponent<EnemyAircraftMovement>().enabled = true;
							}
							else if ((bool)transform.transform.gameObject.GetComponent<SWS.splineMove>())
							{
								transform.transform.gameObject.GetComponent<SWS.splineMove>().enabled = true;
							}
							transform.transform.gameObject.transform.parent = null;
							return;
						}
					}
				}
			}
		}
		else
		{
			if (!other.gameObject.CompareTag("bullet"))
			{
				return;
			}
			ApplyDamage(bulletHitDamage);
			OnHit();
			if ((bool)enemyAircraftMovement)
			{
				enemyAircraftMovement.ChangeDirectionOnAttack();
			}
			if (!isFirstTimeHit)
			{
				isFirstTimeHit = true;
			}
		}
	}

	public void AutoBulletToEnemy(string AmmoTag)
	{
		if (AmmoTag == "bullet")
		{
			isShouldCountTarget = false;
			ApplyDamage(bulletHitDamage / 4f);
			OnHit();
		}
	}

	public void BulletHitToEnemy(string AmmoTag)
	{
		isShouldCountTarget = true;
		if ((bool)enemyAircraftMovement)
		{
			enemyAircraftMovement.ChangeDirectionOnAttack();
		}
		if (AmmoTag == "bullet")
		{
			ApplyDamage(bulletHitDamage);
			OnHit();
		}
		else if (AmmoTag == "bomb")
		{
			ApplyDamage(bombDamage);
			OnHit();
		}
	}

	private void OnParticleCollision()
	{
		ApplyDamage(bulletHitDamage);
		OnHit();
	}

	public void ApplyDamage(float damage)
	{
		health -= damage;
		if (health < 0f)
		{
			health = 0f;
		}
	}

	private void ApplyPhysics()
	{
		Transform[] componentsInChildren = GetComponentsInChildren<Transform>();
		Transform[] array = componentsInChildren;
		foreach (Transform transform in array)
		{
			if ((bool)transform.transform.gameObject.GetComponent<MeshRenderer>())
			{
				transform.transform.gameObject.AddComponent<BoxCollider>();
				transform.transform.gameObject.AddComponent<Rigidbody>();
				transform.transform.gameObject.GetComponent<Rigidbody>().mass = 50f;
				transform.transform.gameObject.GetComponent<Rigidbody>().angularDrag = 10f;
			}
		}
		if (base.gameObject.CompareTag("tank"))
		{
			base.gameObject.GetComponent<BoxCollider>().isTrigger = false;
		}
		Vector3 position = base.transform.position;
		Collider[] array2 = Physics.OverlapSphere(position, radius);
		foreach (Collider collider in array2)
		{
			Rigidbody component = collider.GetComponent<Rigidbody>();
			if (component != null)
			{
				component.AddExplosionForce(power, position, radius, 3f);
			}
		}
	}

	private IEnumerator destroyObj(float time)
	{
		yield return new WaitForSeconds(time);
		Object.Destroy(base.gameObject);
	}

	public void OnHit()
	{
		if (!isFirstTimeHit)
		{
			isFirstTimeHit = true;
			if (IsHaveHeli)
			{
				IsHaveHeli = false;
				Transform[] componentsInChildren = GetComponentsInChildren<Transform>();
				if (componentsInChildren.Length > 0)
				{
					Transform[] array = componentsInChildren;
					foreach (Transform transform in array)
					{
						if (transform.transform.gameObject.CompareTag("enemyheli"))
						{
							transform.transform.gameObject.transform.parent = null;
							transform.transform.gameObject.GetComponent<EnemyTankAI>().enabled = true;
							if ((bool)transform.transform.gameObject.GetComponent<SWS.splineMove>())
							{
								transform.transform.gameObject.GetComponent<SWS.splineMove>().enabled = true;
							}
							if ((bool)transform.transform.gameObject.GetComponent<EnemyAircraftMovement>())
							{
								transform.transform.gameObject.GetComponent<EnemyAircraftMovement>().enabled = true;
							}
							transform.transform.gameObject.GetComponent<BoxCollider>().enabled = true;
						}
						else if (transform.transform.gameObject.CompareTag("tempenemy"))
						{
							transform.transform.gameObject.transform.parent = null;
							transform.transform.gameObject.GetComponent<EnemyTankAI>().enabled = true;
							if ((bool)transform.transform.gameObject.GetComponent<SWS.splineMove>())
							{
								transform.transform.gameObject.GetComponent<SWS.splineMove>().enabled = true;
							}
							if ((bool)transform.transform.gameObject.GetComponent<EnemyAircraftMovement>())
							{
								transform.transform.gameObject.GetComponent<EnemyAircraftMovement>().enabled = true;
							}
							transform.transform.gameObject.GetComponent<BoxCollider>().enabled = true;
						}
					}
				}
			}
		}
		if (health <= 0f && !Onetime)
		{
			valuesSettingScript.SetDestroyReward(TotalHealth);
			isDestroyed = true;
			if (MainMenuManagerNew.SelectedLevel == 1 && base.gameObject.CompareTag("watchtower"))
			{
				base.gameObject.transform.GetChild(0).transform.gameObject.SetActive(false);
			}
			if (SmokeEffect != null)
			{
				SmokeEffect.SetActive(true);
			}
			base.gameObject.layer = LayerMask.NameToLayer("Default");
			Onetime = true;
			IsFire = false;
			if (base.gameObject.CompareTag("enemy") || base.gameObject.CompareTag("tank") || base.transform.name.Contains("Tank") || base.gameObject.CompareTag("truck"))
			{
				StartCoroutine(destroyObj(5f));
				if (base.gameObject.GetComponent<Rigidbody>() != null)
				{
					base.gameObject.GetComponent<Rigidbody>().isKinematic = false;
				}
				if ((bool)base.gameObject.GetComponent<BoxCollider>())
				{
					base.gameObject.GetComponent<BoxCollider>().isTrigger = false;
				}
				ApplyPhysics();
			}
			else if (base.gameObject.CompareTag("warship"))
			{
				soundManager.PlayTargetDestroyedSound(base.transform);
				Object.Destroy(base.gameObject, 2f);
				if (base.gameObject.GetComponent<Rigidbody>() != null)
				{
					base.gameObject.GetComponent<Rigidbody>().isKinematic = false;
					base.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
					base.gameObject.GetComponent<BoxCollider>().isTrigger = true;
				}
			}
			else if (base.gameObject.CompareTag("enemyheli"))
			{
				Object.Destroy(base.gameObject, 3f);
				if (base.gameObject.GetComponent<Rigidbody>() != null)
				{
					base.gameObject.GetComponent<Rigidbody>().isKinematic = false;
					base.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
					base.gameObject.GetComponent<BoxCollider>().isTrigger = false;
				}
			}
			else if (base.gameObject.CompareTag("watchtower"))
			{
				if (base.gameObject.GetComponent<Rigidbody>() != null)
				{
					base.gameObject.GetComponent<Rigidbody>().isKinematic = true;
					base.gameObject.GetComponent<BoxCollider>().enabled = false;
				}
			}
			else if ((base.gameObject.CompareTag("antenna") || base.gameObject.CompareTag("turret")) && base.gameObject.GetComponent<Rigidbody>() != null)
			{
				base.gameObject.GetComponent<Rigidbody>().isKinematic = true;
				base.gameObject.GetComponent<BoxCollider>().enabled = false;
			}
			if (base.transform.name.Contains("Soldier"))
			{
				Object.Destroy(base.gameObject, 3f);
				IsFire = false;
				base.gameObject.transform.GetChild(0).transform.gameObject.GetComponent<Animator>().SetInteger("state", 1);
			}
			if (base.gameObject.CompareTag("tempenemy"))
			{
				base.gameObject.GetComponent<BoxCollider>().isTrigger = true;
				base.gameObject.GetComponent<BoxCollider>().enabled = false;
				Object.Destroy(base.gameObject, 2f);
			}
			if (isHaveSupplies)
			{
				if (supplies == null)
				{
					supplies = (Resources.Load("Supplies") as GameObject);
				}
				float y;
				if (base.gameObject.transform.position.y <= (float)valuesSettingScript.HeliMinMaxHeight[MainMenuManagerNew.SelectedLevel - 1].MinHeliHeight)
				{
					y = (float)valuesSettingScript.HeliMinMaxHeight[MainMenuManagerNew.SelectedLevel - 1].MinHeliHeight + 4f;
				}
				else if (base.gameObject.transform.position.y >= (float)valuesSettingScript.HeliMinMaxHeight[MainMenuManagerNew.SelectedLevel - 1].maxHeliHeight)
				{
					y = (float)valuesSettingScript.HeliMinMaxHeight[MainMenuManagerNew.SelectedLevel - 1].maxHeliHeight + 2f;
				}
				else
				{
					y = base.gameObject.transform.position.y + 3f;
				}
				Vector3 position = new Vector3(base.gameObject.transform.position.x, y, base.gameObject.transform.position.z);
				Object.Instantiate(supplies, position, Quaternion.identity);
			}
			if (!base.gameObject.CompareTag("tempenemy") && !base.gameObject.CompareTag("Untagged") && isShouldCountTarget)
			{
				int num = Random.Range(0, 2);
				if (num == 0)
				{
					soundManager.PlayNiceShotSound(base.transform);
				}
				else
				{
					soundManager.PlayTargetDestroyedSound(base.transform);
				}
				PlayerPrefs.SetInt("countTarget", PlayerPrefs.GetInt("countTarget") + 1);
				PlayerPrefs.Save();
				switch (base.gameObject.tag)
				{
				case "tank":
					valuesSettingScript.setNumberOfTanks();
					break;
				case "enemy":
					valuesSettingScript.setNumberOfEnemis();
					break;
				case "watchtower":
					valuesSettingScript.setNumberOfCheckPosts();
					break;
				case "warship":
					valuesSettingScript.setNumberOfWarships();
					break;
				case "enemyheli":
					valuesSettingScript.setNumberOfHelis();
					break;
				case "antenna":
					valuesSettingScript.setNumberOfAntinas();
					break;
				case "turret":
					valuesSettingScript.setNumberOfTurrets();
					break;
				case "truck":
					valuesSettingScript.SetNumberOfTrucks();
					break;
				default:
					print("Invalid tag: " + base.gameObject.tag);
					break;
				}
			}
			base.gameObject.tag = "Untagged";
			if (base.gameObject.GetComponent<SWS.splineMove>() != null)
			{
				base.gameObject.GetComponent<SWS.splineMove>().Stop();
				base.gameObject.GetComponent<SWS.splineMove>().speed = 0f;
				base.gameObject.GetComponent<SWS.splineMove>().enabled = false;
			}
			soundManager.PlayBlastSound(base.gameObject.transform);
			if (Explosion != null)
			{
				Explosion.SetActive(true);
			}
			if (base.gameObject.GetComponent<MeshRenderer>() != null)
			{
				base.gameObject.GetComponent<MeshRenderer>().material = BlackMaterial;
			}
			Transform[] componentsInChildren2 = GetComponentsInChildren<Transform>();
			Transform[] array2 = componentsInChildren2;
			foreach (Transform transform2 in array2)
			{
				if ((bool)transform2.transform.gameObject.GetComponent<MeshRenderer>())
				{
					transform2.transform.gameObject.GetComponent<MeshRenderer>().material = BlackMaterial;
				}
			}
			if (base.gameObject.GetComponent<MapMarker>() != null)
			{
				base.gameObject.GetComponent<MapMarker>().enabled = false;
				base.gameObject.GetComponent<MapMarker>().hide();
				base.gameObject.GetComponent<MapMarker>().markerSize = 0f;
			}
			if ((bool)base.gameObject.GetComponent<BoxCollider>())
			{
				base.gameObject.GetComponent<BoxCollider>().enabled = false;
			}
		}
	}

	private void OnGUI()
	{
		if (gameManager.CurrentGameState != GameManager.GameState.GamePlay)
		{
			return;
		}
		if (Player == null)
		{
			return;
		}
		DrawTargetDistance(base.gameObject.transform);
		if (!((Vector3.Distance(base.transform.position, Player.transform.position) <= FiringDistanceFromPlayer + 40f && (base.gameObject.CompareTag("tank") || base.gameObject.CompareTag("watchtower") || base.gameObject.CompareTag("warship") || base.gameObject.CompareTag("enemyheli"))) || isFirstTimeHit))
		{
			DrawTargetLockon(base.gameObject.transform, locked: false);
		}
		else if (isFirstTimeHit)
		{
			DrawTargetLockon(base.gameObject.transform, locked: true);
		}
		else
		{
			DrawTargetLockon(base.gameObject.transform, locked: true);
		}
	}

	private void DrawTargetLockon(Transform aimtarget, bool locked)
	{
		if (!CurrentCamera.enabled)
		{
			return;
		}
		if (locked && !isDestroyed)
		{
			Vector3 normalized = (aimtarget.position - CurrentCamera.transform.position).normalized;
			float num = Vector3.Dot(normalized, CurrentCamera.transform.forward);
			if (num > 0.5f)
			{
				Vector3 vector = CurrentCamera.WorldToScreenPoint(aimtarget.transform.position);
				if (!base.gameObject.CompareTag("tempenemy") && !base.gameObject.CompareTag("Untagged"))
				{
					GUI.DrawTexture(new Rect(vector.x - (float)arrowdown.width / 30f, (float)Screen.height - vector.y - (float)arrowdown.height / 45f * 7f, (float)arrowdown.width * (TotalHealth / TotalHealth * 0.06f), (float)arrowdown.height * 0.05f), arrowdown);
				}
				GUI.DrawTexture(new Rect(vector.x - (float)healthBar.width / 10f, (float)Screen.height - vector.y - (float)healthBar.height / 5f * 7f, (float)healthBar.width * (health / TotalHealth * 0.2f), (float)healthBar.height * 0.3f), healthBar);
			}
		}
	}

	private void DrawTargetDistance(Transform aimtarget)
	{
		Vector3 normalized = (aimtarget.position - CurrentCamera.transform.position).normalized;
		float num = Vector3.Dot(normalized, CurrentCamera.transform.forward);
		if (num > 0.5f)
		{
			Vector3 vector = CurrentCamera.WorldToScreenPoint(aimtarget.transform.position);
			GUI.Label(new Rect(vector.x - (float)healthBar.width / 10f, (float)Screen.height - vector.y - 52f, (float)healthBar.width * (health / TotalHealth * 0.2f), (float)healthBar.height * 0.3f), Mathf.Floor(distance) * 13f + " m", style);
		}
	}

	private void DrawTargetLockonForTempEnemies(Transform aimtarget, bool locked)
	{
		if (!CurrentCamera.enabled)
		{
			return;
		}
		Vector3 normalized = (aimtarget.position - CurrentCamera.transform.position).normalized;
		float num = Vector3.Dot(normalized, CurrentCamera.transform.forward);
		if (num > 0.5f)
		{
			Vector3 vector = CurrentCamera.WorldToScreenPoint(aimtarget.transform.position);
			if (locked)
			{
				GUI.DrawTexture(new Rect(vector.x - (float)healthBar.width / 10f, (float)Screen.height - vector.y - (float)healthBar.height / 5f * 7f, (float)healthBar.width * (health / TotalHealth * 0.2f), (float)healthBar.height * 0.3f), healthBar);
			}
		}
	}
}
