/*
 * Runs one enemy unit (tank, tower, helicopter, aircraft, boat, warship, soldier, turret or
 * truck). Start takes its stats from its object name through SetValues. Each Update measures the
 * distance to the player and, on a timer, fires rockets or bullets through coroutines. When the
 * player is out of range it fires at allies, which FixedUpdate finds with a sphere scan once a
 * second. Hits arrive from collisions, particle collisions and the public BulletHitToEnemy and
 * AutoBulletToEnemy; each lowers health through ApplyDamage and then calls OnHit, which frees
 * carried units on the first hit and runs the destruction path once when health reaches zero.
 * OnGUI draws a distance label and health bar over units the camera faces.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public partial class EnemyTankAI : MonoBehaviour
{
	/// <summary>
	/// Chooses what a volley spawns: the Rocket prefab or EnemyBulletprefab.
	/// </summary>
	public enum Weapon
	{
		Rocket,
		bullets
	}
	public bool IsWarship;

	/// <summary>
	/// Gate for every firing branch in Update; OnHit clears it when the unit is destroyed.
	/// </summary>
	public bool IsFire;

	/// <summary>
	/// When set, each rocket this unit spawns gets IsGuidedMissile turned on.
	/// </summary>
	public bool IsHasGuidedMissile;

	/// <summary>
	/// Adds one to GameManager.RequiredSupples in Awake and makes the unit drop the supplies prefab
	/// when destroyed.
	/// </summary>
	public bool isHaveSupplies;

	/// <summary>
	/// When set, the first hit detaches child units tagged enemyheli and turns their AI and
	/// movement on.
	/// </summary>
	public bool IsHaveHeli;

	public Weapon currentWeapon;

	/// <summary>
	/// Seconds between volleys. Start sets 0.2 and SetValues may replace it per unit type; ground
	/// bullet units switch to 0.75 after their first volley, and bursts set it to BurstDelayTime.
	/// </summary>
	public float fireDelayTime;

	/// <summary>
	/// Range for attacking the player and the radius of the FixedUpdate ally scan; the first
	/// missile hit can enlarge it.
	/// </summary>
	public float FiringDistanceFromPlayer;

	/// <summary>
	/// Start overwrites this with 15 and power with 2000; ApplyPhysics uses both for the explosion
	/// push on death.
	/// </summary>
	public float radius;

	public float power;

	public float bulletHitDamage;

	/// <summary>
	/// Distance to the player, refreshed every Update; OnGUI shows it as meters after multiplying
	/// by 13.
	/// </summary>
	private float distance;

	/// <summary>
	/// Seconds counted toward the next volley; reset to zero each time a volley starts.
	/// </summary>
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

	/// <summary>
	/// Set by SetValues; health starts at this value and the health bar width is health divided by
	/// it.
	/// </summary>
	[HideInInspector]
	public float TotalHealth;

	[HideInInspector]
	public float health;

	private GameManager gameManager;

	private ValuesSettingScript valuesSettingScript;

	private Material BlackMaterial;

	/// <summary>
	/// Set once health reaches zero; the firing coroutines check it so they stop mid-volley.
	/// </summary>
	[HideInInspector]
	public bool isDestroyed;

	/// <summary>
	/// Makes sure OnHit's destruction path runs only once, even though hits keep calling OnHit.
	/// </summary>
	private bool Onetime;

	/// <summary>
	/// RenderEnable is the wanted renderer state and isRenderEnabled the current one, so ApplyLOD
	/// only touches renderers when they differ.
	/// </summary>
	private bool RenderEnable;

	private bool isRenderEnabled;

	/// <summary>
	/// Set by the first hit. It triggers release of carried units and keeps the health bar in
	/// locked mode from then on.
	/// </summary>
	private bool isFirstTimeHit;

	private bool isPlayerDetected = true;

	/// <summary>
	/// AutoBulletToEnemy clears this so a kill made by auto fire adds nothing to the kill counters;
	/// BulletHitToEnemy and Awake set it again.
	/// </summary>
	private bool isShouldCountTarget;

	/// <summary>
	/// Set in Start when an EnemyAircraftMovement is attached; Update then uses the aircraft firing
	/// branch.
	/// </summary>
	private bool isAircraft;

	private bool IsShouldDisplayText;

	/// <summary>
	/// Rearm flag: the camera shakes once when the aircraft comes within 10 units and rearms only
	/// after it moves beyond 17.
	/// </summary>
	private bool isShouldCameraShaked;

	private SoundManager soundManager;

	private int AfterCountFrameNumber = 10;

	/// <summary>
	/// Rounds in one burst; each round fires once from every fire point.
	/// </summary>
	private int NumberOfBulletsBurst = 10;

	/// <summary>
	/// Value fireDelayTime takes while a burst runs, so it becomes the wait before the next burst.
	/// </summary>
	private int BurstDelayTime = 5;

	private GUIStyle style;

	private float bombDamage;

	private bool IsCustomWaypoint;

	private EnemyAircraftMovement enemyAircraftMovement;

	/// <summary>
	/// Allies found by the latest scan; only the first entry is ever aimed at.
	/// </summary>
	private List<GameObject> AlliesObjects = new List<GameObject>();

	private GameObject EnemyBulletprefab;

	private GameObject Player;

	/// <summary>
	/// Awake registers the supply requirement and enables kill counting before any Start runs, so
	/// GameManager knows the total up front.
	/// </summary>
	private void Awake()
	{
		isShouldCountTarget = true;
		gameManager = Object.FindObjectOfType<GameManager>();
		if (isHaveSupplies)
		{
			gameManager.RequiredSupples++;
		}
	}

	/// <summary>
	/// Reports 100 percent progress only when the local user is signed in; the result callback
	/// ignores success.
	/// </summary>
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
		// Set before SetValues so unit types that do not choose a delay keep 0.2 seconds.
		fireDelayTime = 0.2f;
		if (gameManager == null)
		{
			gameManager = Object.FindObjectOfType<GameManager>();
		}
		// SetValues reads valuesSettingScript, so it must be fetched first.
		valuesSettingScript = gameManager.valuesSettingScript;
		SetValues();
		Player = gameManager.MyPlayer;
		// Only a rocket unit with no prefab assigned falls back to the shared GameManager rocket.
		if (currentWeapon == Weapon.Rocket && Rocket == null)
		{
			Rocket = gameManager.EnemyRocket;
		}
		if (gameObject.GetComponent<EnemyAircraftMovement>())
		{
			enemyAircraftMovement = gameObject.GetComponent<EnemyAircraftMovement>();
		}
		style = gameManager.style;
		CurrentCamera = gameManager.MyCamera.GetComponent<Camera>();
		// Copied after SetValues, because SetValues is what fills TotalHealth.
		health = TotalHealth;
		radius = 15f;
		power = 2000f;
		soundManager = gameManager.soundManager;
		BlackMaterial = Resources.Load("BlackMaterial") as Material;
		if (healthBar == null)
		{
			healthBar = Resources.Load("HealthBar") as Texture2D;
		}
		// Bullet and bomb damage come from the player's selected helicopter parameters, indexed by
		// MainMenuManagerNew.currentSelectedheli.
		bulletHitDamage = valuesSettingScript.playerParameters[MainMenuManagerNew.currentSelectedheli].Bulletpower;
		distance = Vector3.Distance(transform.position, Player.transform.position);
		bombDamage = valuesSettingScript.playerParameters[MainMenuManagerNew.currentSelectedheli].BombPower;
		// An existing marker is resized to 15; a new marker keeps its own defaults.
		if (gameObject.GetComponent<MapMarker>())
		{
			gameObject.GetComponent<MapMarker>().markerSize = 15f;
		}
		else
		{
			gameObject.AddComponent<MapMarker>();
		}
		arrowdown = Resources.Load("arrowdown") as Texture2D;
		isFirstTimeHit = false;
		// Tanks stay kinematic while alive; OnHit turns this off on death so ApplyPhysics can
		// throw the pieces.
		if (gameObject.CompareTag("tank") || transform.name.Contains("Tank"))
		{
			if (gameObject.GetComponent<Rigidbody>())
			{
				gameObject.GetComponent<Rigidbody>().isKinematic = true;
			}
		}
		// Aircraft switch off spline movement so EnemyAircraftMovement alone steers them. Bullet
		// aircraft fire bursts of 8 rounds with 5 seconds between bursts.
		if (enemyAircraftMovement)
		{
			IsCustomWaypoint = true;
			if (gameObject.GetComponent<SWS.splineMove>())
			{
				gameObject.GetComponent<SWS.splineMove>().enabled = false;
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
		gameObject.layer = LayerMask.NameToLayer("enemy");
		EnemyBulletprefab = Resources.Load("Bullets/BulletForEnemy") as GameObject;
		// Integer Random.Range excludes the maximum, so this picks 7 to 13.
		AfterCountFrameNumber = Random.Range(7, 14);
		if (gameObject.CompareTag("enemyheli"))
		{
			gameManager.AddGameObjectToList(gameObject);
		}
	}

	/// <summary>
	/// Picks stats by substring of the object name, and the first match wins. "Boss Tank" is tested
	/// before "Heavy Tank", and a name holding both "Turret" and "Soldier" gets soldier stats.
	/// Trucks and unmatched names keep the Inspector firing distance and weapon.
	/// </summary>
	private void SetValues()
	{
		if (transform.name.Contains("WatchTower"))
		{
			FiringDistanceFromPlayer = valuesSettingScript.FiringDistanceTower;
			TotalHealth = valuesSettingScript.TotalHealthTower;
		}
		else if (transform.name.Contains("Enemy Heli") || transform.name.Contains("EnemyAircraft") || transform.name.Contains("Enemy Aircraft"))
		{
			FiringDistanceFromPlayer = valuesSettingScript.FiringDistanceHeli;
			TotalHealth = valuesSettingScript.TotalHealthHeli;
			if (currentWeapon == Weapon.bullets)
			{
				fireDelayTime = 0.05f;
			}
			else
			{
				// Float Random.Range includes both ends, so rocket helicopters wait 10 to 15
				// seconds between volleys.
				fireDelayTime = Random.Range(10f, 15f);
			}
			IsShouldDisplayText = true;
		}
		else if (transform.name.Contains("Boss Tank"))
		{
			FiringDistanceFromPlayer = valuesSettingScript.FiringDistanceBossTank;
			TotalHealth = valuesSettingScript.TotalHealthBossTank;
			currentWeapon = Weapon.Rocket;
			fireDelayTime = Random.Range(4f, 7f);
		}
		else if (transform.name.Contains("Heavy Tank"))
		{
			FiringDistanceFromPlayer = valuesSettingScript.FiringDistanceTank;
			TotalHealth = valuesSettingScript.TotalHealthTank;
			currentWeapon = Weapon.Rocket;
			fireDelayTime = Random.Range(4f, 6f);
		}
		else if (transform.name.Contains("Boats Bullet"))
		{
			FiringDistanceFromPlayer = valuesSettingScript.FiringDistanceBoats;
			TotalHealth = valuesSettingScript.TotalHealthBoats;
		}
		else if (transform.name.Contains("Warship HighPower") || transform.name.Contains("Warship Aircraft"))
		{
			FiringDistanceFromPlayer = valuesSettingScript.FiringDistanceWarshipHigh;
			TotalHealth = valuesSettingScript.TotalHealthWarshipHigh;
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
		else if (transform.name.Contains("Warship Mediam"))
		{
			FiringDistanceFromPlayer = valuesSettingScript.FiringDistanceWarshipMed;
			TotalHealth = valuesSettingScript.TotalHealthWarshipMed;
			currentWeapon = Weapon.Rocket;
			fireDelayTime = Random.Range(5f, 10f);
		}
		else if (transform.name.Contains("Soldier"))
		{
			FiringDistanceFromPlayer = valuesSettingScript.FiringDistanceSoldier;
			TotalHealth = valuesSettingScript.TotalHealthSoldier;
			currentWeapon = Weapon.bullets;
			fireDelayTime = Random.Range(0.6f, 2f);
		}
		else if (transform.name.Contains("Turret"))
		{
			FiringDistanceFromPlayer = valuesSettingScript.FiringDistanceTurrets;
			TotalHealth = valuesSettingScript.TotalHealthTurrets;
			currentWeapon = Weapon.bullets;
			fireDelayTime = Random.Range(0.8f, 2f);
		}
		else if (transform.name.Contains("Truck"))
		{
			TotalHealth = valuesSettingScript.TotalHealthTruck;
		}
		else
		{
			TotalHealth = valuesSettingScript.TotalHealthTower;
		}
	}

	/// <summary>
	/// Three branches: aircraft, ground units with the player in range, and ground units that aim
	/// at scanned allies while the player is out of range. Nothing runs outside gameplay or without
	/// a player.
	/// </summary>
	private void Update()
	{
		if (Player == null || gameManager.CurrentGameState != GameManager.GameState.GamePlay)
		{
			return;
		}
		distance = Vector3.Distance(transform.position, Player.transform.position);
		if (isAircraft)
		{
			// The aircraft timer stops growing at fireDelayTime plus 2. That bounds it while the
			// player is out of range and still allows a volley as soon as the player comes into
			// range.
			if (daltaTime <= fireDelayTime + 2f)
			{
				daltaTime += Time.deltaTime;
			}
			if (distance < FiringDistanceFromPlayer && IsFire)
			{
				// The angle is taken between the unit's backward vector and the line from the
				// player to the unit. A player straight ahead gives 0° and one straight behind
				// gives 180°, so below 150° rules out a 30° cone behind the aircraft.
				Vector3 from = transform.position - Player.transform.position;
				float angle = Vector3.Angle(transform.forward * -1f, from);
				if (angle < 150f)
				{
					if (currentWeapon == Weapon.Rocket && Firepoints.Length > 0)
					{
						if (daltaTime >= fireDelayTime)
						{
							daltaTime = 0f;
							soundManager.PlayEnemyMissileFireSound(transform);
							StartCoroutine(FireStart(1f));
						}
					}
					else if (currentWeapon == Weapon.bullets && Firepoints.Length > 0 && daltaTime >= fireDelayTime)
					{
						daltaTime = 0f;
						soundManager.PlayBulletShootSound(transform, 0.15f, 0.23f);
						StartCoroutine(FireStartForBurstBullets(0.07f));
					}
				}
				// While the player is in range, the speed multiplier eases toward 1.5 closer than
				// 100 units and back toward 1 beyond, at a rate of four times the frame time.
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
				// The ground timer only grows while the player is in range and IsFire is set, so a
				// unit coming into range first waits a full delay.
				daltaTime += Time.deltaTime;
				if (daltaTime >= fireDelayTime)
				{
					daltaTime = 0f;
					soundManager.PlayEnemyMissileFireSound(transform);
					StartCoroutine(FireStart(1f));
				}
			}
			else if (currentWeapon == Weapon.bullets && Firepoints.Length > 0)
			{
				daltaTime += Time.deltaTime;
				if (daltaTime >= fireDelayTime)
				{
					daltaTime = 0f;
					soundManager.PlayBulletShootSound(transform, 0.15f, 0.23f);
					// With a zero delay each fire point still waits one frame, because
					// WaitForSeconds(0) yields a frame. After this first volley the delay stays at
					// 0.75 seconds.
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
			// This timer only grows in this branch, so FixedUpdate rescans for allies only while
			// the player is out of range.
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
			// A destroyed ally compares equal to null in Unity; in that case the list is rebuilt
			// at once instead of waiting for the next scan.
			if (AlliesObjects[0] != null)
			{
				transform.LookAt(AlliesObjects[0].transform);
				daltaTime = 0f;
				for (int i = 0; i < Firepoints.Length; i++)
				{
					if (currentWeapon == Weapon.Rocket)
					{
						GameObject rocket = Object.Instantiate(Rocket);
						if (gameObject.GetComponent<Rigidbody>())
						{
							// The rocket gets extra speed of 12 times the unit's own speed; a body
							// moving at 5 adds 60.
							rocket.transform.GetComponent<EnemyRocket>().MissileSpeedOffSet = gameObject.GetComponent<Rigidbody>().velocity.magnitude * 12f;
						}
						if (IsHasGuidedMissile)
						{
							rocket.transform.GetComponent<EnemyRocket>().IsGuidedMissile = true;
						}
						rocket.transform.LookAt(AlliesObjects[0].transform.position);
						rocket.transform.position = Firepoints[i].transform.position;
					}
					else if (currentWeapon == Weapon.bullets)
					{
						Firepoints[i].transform.LookAt(AlliesObjects[0].transform.position);
						// Bullets aimed at allies spawn 3 units above the fire point.
						Vector3 position = new Vector3(Firepoints[i].transform.position.x, Firepoints[i].transform.position.y + 3f, Firepoints[i].transform.position.z);
						GameObject bullet = Object.Instantiate(EnemyBulletprefab, position, Firepoints[i].transform.rotation);
						bullet.transform.LookAt(AlliesObjects[0].transform.position);
					}
				}
			}
			else
			{
				scanAgain();
			}
		}
	}

	/// <summary>
	/// Runs a scan after at least a second of ScanningDaltaTime. Every collider with an
	/// AlliesScript in firing range is added, so an ally with several colliders appears once per
	/// collider.
	/// </summary>
	private void FixedUpdate()
	{
		if (!(ScanningDaltaTime >= 1f))
		{
			return;
		}
		ScanningDaltaTime = 0f;
		AlliesObjects.Clear();
		Collider[] colliders = Physics.OverlapSphere(transform.position, FiringDistanceFromPlayer);
		for (int i = 0; i < colliders.Length; i++)
		{
			if (colliders[i].GetComponent<AlliesScript>())
			{
				AlliesObjects.Add(colliders[i].gameObject);
			}
		}
	}

	/// <summary>
	/// Same scan run at once, but its radius is the tank firing distance from ValuesSettingScript
	/// instead of this unit's range.
	/// </summary>
	private void scanAgain()
	{
		ScanningDaltaTime = 0f;
		AlliesObjects.Clear();
		Collider[] colliders = Physics.OverlapSphere(transform.position, valuesSettingScript.FiringDistanceTank);
		for (int i = 0; i < colliders.Length; i++)
		{
			if (colliders[i].GetComponent<AlliesScript>())
			{
				AlliesObjects.Add(colliders[i].gameObject);
			}
		}
	}

	/// <summary>
	/// Fires one projectile per fire point in order, waiting delay seconds between them. Before
	/// each shot it stops if the player is gone, gameplay has ended or the unit is destroyed.
	/// Rockets are marked FireToPlayer.
	/// </summary>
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
			i++;
		}
	}

	/// <summary>
	/// Fires NumberOfBulletsBurst rounds, each firing every fire point with delay seconds between
	/// shots. For example, 8 rounds with 2 fire points at 0.07 seconds take about 1.12 seconds.
	/// Each round sets fireDelayTime to BurstDelayTime.
	/// </summary>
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
				i++;
			}
			numberOfBullets++;
		}
	}

	/// <summary>
	/// GetComponentsInChildren includes the unit itself, so its own renderer is switched along with
	/// the children's.
	/// </summary>
	private void ApplyLOD()
	{
		if (RenderEnable && !isRenderEnabled)
		{
			isRenderEnabled = true;
			foreach (Transform child in GetComponentsInChildren<Transform>())
			{
				if (child.gameObject.GetComponent<MeshRenderer>())
				{
					child.gameObject.GetComponent<MeshRenderer>().enabled = true;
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
			foreach (Transform child in GetComponentsInChildren<Transform>())
			{
				if (child.gameObject.GetComponent<MeshRenderer>())
				{
					child.gameObject.GetComponent<MeshRenderer>().enabled = false;
				}
			}
		}
	}

	/// <summary>
	/// Missile contacts call the missile's ApplyDmage, then pin the missile by making it kinematic
	/// and disabling its BoxCollider.
	/// </summary>
	private void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.CompareTag("missile"))
		{
			other.gameObject.GetComponent<MissileScript>().ApplyDmage();
			if (enemyAircraftMovement)
			{
				enemyAircraftMovement.ChangeDirectionOnAttack();
			}
			if (other.gameObject.GetComponent<Rigidbody>() != null)
			{
				other.gameObject.GetComponent<Rigidbody>().isKinematic = true;
				other.gameObject.GetComponent<BoxCollider>().enabled = false;
			}
			// On the first missile hit, a player beyond range pulls the range out to distance plus
			// 15. With the player at 300 and a range of 200 the range becomes 315, so the unit
			// fires back.
			if (!isFirstTimeHit)
			{
				isFirstTimeHit = true;
				if (distance > FiringDistanceFromPlayer)
				{
					FiringDistanceFromPlayer = distance + 15f;
				}
				if (IsHaveHeli)
				{
					foreach (Transform child in GetComponentsInChildren<Transform>())
					{
						if (child.gameObject.CompareTag("enemyheli"))
						{
							child.gameObject.GetComponent<EnemyTankAI>().enabled = true;
							child.gameObject.GetComponent<BoxCollider>().enabled = true;
							if (child.gameObject.GetComponent<EnemyAircraftMovement>())
							{
								child.gameObject.GetComponent<EnemyAircraftMovement>().enabled = true;
							}
							else if (child.gameObject.GetComponent<SWS.splineMove>())
							{
								child.gameObject.GetComponent<SWS.splineMove>().enabled = true;
							}
							child.parent = null;
							// Only the first carried helicopter found is released here, because
							// the method returns right after freeing it.
							return;
						}
					}
				}
			}
		}
		else
		{
			// Collisions with anything other than a missile or a bullet are ignored.
			if (!other.gameObject.CompareTag("bullet"))
			{
				return;
			}
			ApplyDamage(bulletHitDamage);
			OnHit();
			if (enemyAircraftMovement)
			{
				enemyAircraftMovement.ChangeDirectionOnAttack();
			}
			if (!isFirstTimeHit)
			{
				isFirstTimeHit = true;
			}
		}
	}

	/// <summary>
	/// Auto fire deals a quarter of the bullet damage (40 becomes 10), and only for the "bullet"
	/// tag.
	/// </summary>
	public void AutoBulletToEnemy(string AmmoTag)
	{
		if (AmmoTag == "bullet")
		{
			isShouldCountTarget = false;
			ApplyDamage(bulletHitDamage / 4f);
			OnHit();
		}
	}

	/// <summary>
	/// The count flag and the change of direction apply to any tag, while damage is dealt only for
	/// "bullet" or "bomb".
	/// </summary>
	public void BulletHitToEnemy(string AmmoTag)
	{
		isShouldCountTarget = true;
		if (enemyAircraftMovement)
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

	/// <summary>
	/// Each particle collision message deals full bullet damage.
	/// </summary>
	private void OnParticleCollision()
	{
		ApplyDamage(bulletHitDamage);
		OnHit();
	}

	/// <summary>
	/// Clamps health at zero; health 30 hit for 50 becomes 0. It does not destroy the unit: callers
	/// follow it with OnHit.
	/// </summary>
	public void ApplyDamage(float damage)
	{
		health -= damage;
		if (health < 0f)
		{
			health = 0f;
		}
	}

	/// <summary>
	/// Each mesh child gets a BoxCollider and a 50 kg Rigidbody with angular drag 10, so the model
	/// breaks apart. Then every Rigidbody within radius, including other objects', is pushed by an
	/// explosion force with an upward modifier of 3.
	/// </summary>
	private void ApplyPhysics()
	{
		foreach (Transform child in GetComponentsInChildren<Transform>())
		{
			if (child.gameObject.GetComponent<MeshRenderer>())
			{
				child.gameObject.AddComponent<BoxCollider>();
				child.gameObject.AddComponent<Rigidbody>();
				child.gameObject.GetComponent<Rigidbody>().mass = 50f;
				child.gameObject.GetComponent<Rigidbody>().angularDrag = 10f;
			}
		}
		if (gameObject.CompareTag("tank"))
		{
			gameObject.GetComponent<BoxCollider>().isTrigger = false;
		}
		Vector3 position = transform.position;
		foreach (Collider collider in Physics.OverlapSphere(position, radius))
		{
			Rigidbody body = collider.GetComponent<Rigidbody>();
			if (body != null)
			{
				body.AddExplosionForce(power, position, radius, 3f);
			}
		}
	}

	private IEnumerator destroyObj(float time)
	{
		yield return new WaitForSeconds(time);
		Object.Destroy(gameObject);
	}

	/// <summary>
	/// The first block runs on the first hit and frees carried enemyheli and tempenemy children,
	/// enabling their AI, movement and colliders. The second block runs once, when health has
	/// reached zero.
	/// </summary>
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
					foreach (Transform child in componentsInChildren)
					{
						if (child.gameObject.CompareTag("enemyheli"))
						{
							child.parent = null;
							child.gameObject.GetComponent<EnemyTankAI>().enabled = true;
							if (child.gameObject.GetComponent<SWS.splineMove>())
							{
								child.gameObject.GetComponent<SWS.splineMove>().enabled = true;
							}
							if (child.gameObject.GetComponent<EnemyAircraftMovement>())
							{
								child.gameObject.GetComponent<EnemyAircraftMovement>().enabled = true;
							}
							child.gameObject.GetComponent<BoxCollider>().enabled = true;
						}
						else if (child.gameObject.CompareTag("tempenemy"))
						{
							child.parent = null;
							child.gameObject.GetComponent<EnemyTankAI>().enabled = true;
							if (child.gameObject.GetComponent<SWS.splineMove>())
							{
								child.gameObject.GetComponent<SWS.splineMove>().enabled = true;
							}
							if (child.gameObject.GetComponent<EnemyAircraftMovement>())
							{
								child.gameObject.GetComponent<EnemyAircraftMovement>().enabled = true;
							}
							child.gameObject.GetComponent<BoxCollider>().enabled = true;
						}
					}
				}
			}
		}
		if (health <= 0f && !Onetime)
		{
			// The destroy reward is passed TotalHealth, so tougher unit types are passed larger
			// values.
			valuesSettingScript.SetDestroyReward(TotalHealth);
			isDestroyed = true;
			if (MainMenuManagerNew.SelectedLevel == 1 && gameObject.CompareTag("watchtower"))
			{
				transform.GetChild(0).gameObject.SetActive(false);
			}
			if (SmokeEffect != null)
			{
				SmokeEffect.SetActive(true);
			}
			gameObject.layer = LayerMask.NameToLayer("Default");
			Onetime = true;
			IsFire = false;
			// Ground units and trucks turn non-kinematic, break apart and are removed after 5
			// seconds. Warships, helicopters, towers, antennas and turrets each take their own
			// path below.
			if (gameObject.CompareTag("enemy") || gameObject.CompareTag("tank") || transform.name.Contains("Tank") || gameObject.CompareTag("truck"))
			{
				StartCoroutine(destroyObj(5f));
				if (gameObject.GetComponent<Rigidbody>() != null)
				{
					gameObject.GetComponent<Rigidbody>().isKinematic = false;
				}
				if (gameObject.GetComponent<BoxCollider>())
				{
					gameObject.GetComponent<BoxCollider>().isTrigger = false;
				}
				ApplyPhysics();
			}
			else if (gameObject.CompareTag("warship"))
			{
				soundManager.PlayTargetDestroyedSound(transform);
				Object.Destroy(gameObject, 2f);
				if (gameObject.GetComponent<Rigidbody>() != null)
				{
					gameObject.GetComponent<Rigidbody>().isKinematic = false;
					gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
					gameObject.GetComponent<BoxCollider>().isTrigger = true;
				}
			}
			else if (gameObject.CompareTag("enemyheli"))
			{
				Object.Destroy(gameObject, 3f);
				if (gameObject.GetComponent<Rigidbody>() != null)
				{
					gameObject.GetComponent<Rigidbody>().isKinematic = false;
					gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
					gameObject.GetComponent<BoxCollider>().isTrigger = false;
				}
			}
			else if (gameObject.CompareTag("watchtower"))
			{
				if (gameObject.GetComponent<Rigidbody>() != null)
				{
					gameObject.GetComponent<Rigidbody>().isKinematic = true;
					gameObject.GetComponent<BoxCollider>().enabled = false;
				}
			}
			else if ((gameObject.CompareTag("antenna") || gameObject.CompareTag("turret")) && gameObject.GetComponent<Rigidbody>() != null)
			{
				gameObject.GetComponent<Rigidbody>().isKinematic = true;
				gameObject.GetComponent<BoxCollider>().enabled = false;
			}
			if (transform.name.Contains("Soldier"))
			{
				Object.Destroy(gameObject, 3f);
				IsFire = false;
				// Soldiers play their death animation by setting "state" to 1 on the first child's
				// Animator.
				transform.GetChild(0).gameObject.GetComponent<Animator>().SetInteger("state", 1);
			}
			if (gameObject.CompareTag("tempenemy"))
			{
				gameObject.GetComponent<BoxCollider>().isTrigger = true;
				gameObject.GetComponent<BoxCollider>().enabled = false;
				Object.Destroy(gameObject, 2f);
			}
			if (isHaveSupplies)
			{
				if (supplies == null)
				{
					supplies = Resources.Load("Supplies") as GameObject;
				}
				float y;
				// The supply drop height is kept inside the level's helicopter height band,
				// indexed by SelectedLevel minus 1. With a minimum of 10, a unit at 8 drops at 14.
				if (transform.position.y <= valuesSettingScript.HeliMinMaxHeight[MainMenuManagerNew.SelectedLevel - 1].MinHeliHeight)
				{
					y = valuesSettingScript.HeliMinMaxHeight[MainMenuManagerNew.SelectedLevel - 1].MinHeliHeight + 4f;
				}
				else if (transform.position.y >= valuesSettingScript.HeliMinMaxHeight[MainMenuManagerNew.SelectedLevel - 1].maxHeliHeight)
				{
					y = valuesSettingScript.HeliMinMaxHeight[MainMenuManagerNew.SelectedLevel - 1].maxHeliHeight + 2f;
				}
				else
				{
					y = transform.position.y + 3f;
				}
				Vector3 position = new Vector3(transform.position.x, y, transform.position.z);
				Object.Instantiate(supplies, position, Quaternion.identity);
			}
			// Kills are counted only for real targets: not tempenemy, not already untagged, and
			// not finished by auto fire. The PlayerPrefs total and the per-tag counter both go up.
			if (!gameObject.CompareTag("tempenemy") && !gameObject.CompareTag("Untagged") && isShouldCountTarget)
			{
				if (Random.Range(0, 2) == 0)
				{
					soundManager.PlayNiceShotSound(transform);
				}
				else
				{
					soundManager.PlayTargetDestroyedSound(transform);
				}
				PlayerPrefs.SetInt("countTarget", PlayerPrefs.GetInt("countTarget") + 1);
				PlayerPrefs.Save();
				switch (gameObject.tag)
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
					print("Invalid tag: " + gameObject.tag);
					break;
				}
			}
			// Retagging as Untagged keeps later hits from being counted and stops OnGUI from
			// drawing the arrow.
			gameObject.tag = "Untagged";
			if (gameObject.GetComponent<SWS.splineMove>() != null)
			{
				gameObject.GetComponent<SWS.splineMove>().Stop();
				gameObject.GetComponent<SWS.splineMove>().speed = 0f;
				gameObject.GetComponent<SWS.splineMove>().enabled = false;
			}
			soundManager.PlayBlastSound(transform);
			if (Explosion != null)
			{
				Explosion.SetActive(true);
			}
			if (gameObject.GetComponent<MeshRenderer>() != null)
			{
				gameObject.GetComponent<MeshRenderer>().material = BlackMaterial;
			}
			// GetComponentsInChildren includes the unit itself, so the root mesh is blackened
			// twice, which does no harm.
			foreach (Transform child in GetComponentsInChildren<Transform>())
			{
				if (child.gameObject.GetComponent<MeshRenderer>())
				{
					child.gameObject.GetComponent<MeshRenderer>().material = BlackMaterial;
				}
			}
			if (gameObject.GetComponent<MapMarker>() != null)
			{
				gameObject.GetComponent<MapMarker>().enabled = false;
				gameObject.GetComponent<MapMarker>().hide();
				gameObject.GetComponent<MapMarker>().markerSize = 0f;
			}
			if (gameObject.GetComponent<BoxCollider>())
			{
				gameObject.GetComponent<BoxCollider>().enabled = false;
			}
		}
	}

	/// <summary>
	/// The distance label is drawn first. The health bar is locked once the unit has been hit, or
	/// when the player is within range plus 40 of a tank, tower, warship or helicopter; with a
	/// range of 200 that means from 240 units.
	/// </summary>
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
		DrawTargetDistance(transform);
		if (!((Vector3.Distance(transform.position, Player.transform.position) <= FiringDistanceFromPlayer + 40f && (gameObject.CompareTag("tank") || gameObject.CompareTag("watchtower") || gameObject.CompareTag("warship") || gameObject.CompareTag("enemyheli"))) || isFirstTimeHit))
		{
			DrawTargetLockon(transform, locked: false);
		}
		else if (isFirstTimeHit)
		{
			DrawTargetLockon(transform, locked: true);
		}
		else
		{
			DrawTargetLockon(transform, locked: true);
		}
	}

	/// <summary>
	/// Draws only when the target lies within 60° of the camera's forward direction (dot product
	/// above 0.5). Screen y is flipped because GUI space starts at the top-left.
	/// </summary>
	private void DrawTargetLockon(Transform aimtarget, bool locked)
	{
		if (!CurrentCamera.enabled)
		{
			return;
		}
		if (locked && !isDestroyed)
		{
			Vector3 direction = (aimtarget.position - CurrentCamera.transform.position).normalized;
			float facing = Vector3.Dot(direction, CurrentCamera.transform.forward);
			if (facing > 0.5f)
			{
				Vector3 screenPoint = CurrentCamera.WorldToScreenPoint(aimtarget.position);
				if (!gameObject.CompareTag("tempenemy") && !gameObject.CompareTag("Untagged"))
				{
					GUI.DrawTexture(new Rect(screenPoint.x - arrowdown.width / 30f, Screen.height - screenPoint.y - arrowdown.height / 45f * 7f, arrowdown.width * (TotalHealth / TotalHealth * 0.06f), arrowdown.height * 0.05f), arrowdown);
				}
				// The bar width is health over TotalHealth times a fifth of the texture width;
				// half health on a 200-pixel texture gives 20 pixels.
				GUI.DrawTexture(new Rect(screenPoint.x - healthBar.width / 10f, Screen.height - screenPoint.y - healthBar.height / 5f * 7f, healthBar.width * (health / TotalHealth * 0.2f), healthBar.height * 0.3f), healthBar);
			}
		}
	}

	/// <summary>
	/// Shows the distance floored and multiplied by 13 as meters, so 12.7 units reads "156 m".
	/// </summary>
	private void DrawTargetDistance(Transform aimtarget)
	{
		Vector3 direction = (aimtarget.position - CurrentCamera.transform.position).normalized;
		float facing = Vector3.Dot(direction, CurrentCamera.transform.forward);
		if (facing > 0.5f)
		{
			Vector3 screenPoint = CurrentCamera.WorldToScreenPoint(aimtarget.position);
			GUI.Label(new Rect(screenPoint.x - healthBar.width / 10f, Screen.height - screenPoint.y - 52f, healthBar.width * (health / TotalHealth * 0.2f), healthBar.height * 0.3f), Mathf.Floor(distance) * 13f + " m", style);
		}
	}

	/// <summary>
	/// Draws the same health bar as DrawTargetLockon, but without the arrow and without checking
	/// isDestroyed.
	/// </summary>
	private void DrawTargetLockonForTempEnemies(Transform aimtarget, bool locked)
	{
		if (!CurrentCamera.enabled)
		{
			return;
		}
		Vector3 direction = (aimtarget.position - CurrentCamera.transform.position).normalized;
		float facing = Vector3.Dot(direction, CurrentCamera.transform.forward);
		if (facing > 0.5f)
		{
			Vector3 screenPoint = CurrentCamera.WorldToScreenPoint(aimtarget.position);
			if (locked)
			{
				GUI.DrawTexture(new Rect(screenPoint.x - healthBar.width / 10f, Screen.height - screenPoint.y - healthBar.height / 5f * 7f, healthBar.width * (health / TotalHealth * 0.2f), healthBar.height * 0.3f), healthBar);
			}
		}
	}
}
