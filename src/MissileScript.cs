/*
 * A player missile that waits out a launch delay, then flies forward while turning toward its
 * target, and explodes on impact or when its lifetime ends. Start sets speed, lifetime and damage
 * per missile type, reading damage from the selected helicopter's parameters. It also derives a
 * homing sensitivity from target distance and speed, so target must be assigned before Start runs.
 * Update steers and moves, and FixedUpdate raycasts the path covered since the last physics step.
 * OnCollisionEnter and the lifetime timer both end in DestroyMissile.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public partial class MissileScript : MonoBehaviour
{
	[HideInInspector] public Vector3 LookPointForMissile;
	[HideInInspector] public float SpeedOfMissile = 100;
	[HideInInspector] public GameObject target;
	public MissileTypes CurrentMissile;

	public enum MissileTypes
	{
		ThinFastSpeed,
		mediamNormalSpeed,
		ThickSlowSpeed,
	}

	private Rigidbody rb;
	// This variable is set true once missile is launched.
	private bool isMoving;
	public float speed;
	// This affects a range of area of effect.
	public float radius;
	// This affects a power of explosion.
	public float power;
	private bool Istrigger;
	private bool BackToTimeScale;
	private int Colliders;
	private float tempTimeScale;
	public float homingSensitivity;
	private float DistanceFormtarget;
	private float PrevDistance;
	private float timerCounter;
	private float FinalSpeed;
	private float DamageRange;
	private float MissileHitPower;
	public float FinalHomingSens;
	public float StayDelayTimeAfterFire;
	private float TempSens;
	private float DistanceFormPlayer;
	private missileFollowCamera missilefollowCamera;
	Vector3 previousPosition;
	public LayerMask layerMask;
	private SoundManager soundManager;
	public GameObject Cam2Obj;
	public GameObject Explosion;
	private GameObject player;

	void Start()
	{
		speed = 5;
		previousPosition = transform.position;
		isMoving = false;
		player = GameObject.FindGameObjectWithTag("Player");
		homingSensitivity = 0;
		FinalHomingSens = 5;
		radius = 25;
		power = 2000f;
		soundManager = FindObjectOfType<SoundManager>();
		rb = gameObject.GetComponent<Rigidbody>();
		switch (CurrentMissile)
		{
			case MissileTypes.ThinFastSpeed:
				FinalSpeed = SpeedOfMissile;
				Invoke("DestroyMissile", 4f);
				Invoke("StartMoving", StayDelayTimeAfterFire);
				MissileHitPower = ValuesSettingScript.instance.playerParameters[MainMenuManagerNew.currentSelectedheli].FastMissilePower;
				FinalHomingSens *= 2;
				break;
			case MissileTypes.mediamNormalSpeed:
				FinalSpeed = SpeedOfMissile;
				Invoke("DestroyMissile", 6f);
				Invoke("StartMoving", StayDelayTimeAfterFire);
				MissileHitPower = ValuesSettingScript.instance.playerParameters[MainMenuManagerNew.currentSelectedheli].MediumMissilePower;
				break;
			case MissileTypes.ThickSlowSpeed:
				float PlayerVelocity = player.GetComponent<Rigidbody>().velocity.magnitude;
				// The slow missile adds the player's current speed: SpeedOfMissile 100 and a
				// player speed of 20 give 180, which the later 1.5 multiplier raises to 270.
				FinalSpeed = (SpeedOfMissile + PlayerVelocity) * 1.5f;
				Invoke("DestroyMissile", 8f);
				Invoke("StartMoving", StayDelayTimeAfterFire);
				MissileHitPower = ValuesSettingScript.instance.playerParameters[MainMenuManagerNew.currentSelectedheli].SlowMissilePower;
				break;
		}
		gameObject.GetComponent<Rigidbody>().useGravity = false;
		Invoke("ColliderTriggerFalse", 0.4f);
		float distance = Vector3.Distance(gameObject.transform.position, target.transform.position);
		float distancePower;
		// Distances above 100 add a fifth of the excess, and shorter ones lose a third of the
		// shortfall: 250 gives 130, and 40 gives 80.
		if (distance > 100)
		{
			distancePower = 100 + ((distance - 100) / 5);
		}
		else
		{
			//lower
			distancePower = 100 - ((100 - distance) / 3);
		}
		float speedpower;
		// Speed above 100 counts its excess double; below 100 the result equals FinalSpeed, so 150
		// gives 200 and 70 gives 70.
		if (FinalSpeed > 100)
		{
			speedpower = 100 + ((FinalSpeed - 100) * 2);
		}
		else
		{
			speedpower = 100 - ((100 - FinalSpeed) * 1);
		}

		// Sensitivity falls with distance and rises with speed: distancePower 130 and speedpower
		// 200 give 100/130*15*2, about 23.1.
		FinalHomingSens = 100 / distancePower * 15 * speedpower / 100;

		switch (CurrentMissile)
		{
			case MissileTypes.ThinFastSpeed:
				break;
			case MissileTypes.mediamNormalSpeed:
				break;
			case MissileTypes.ThickSlowSpeed:
				// Applied after the formula, so this speed boost does not feed back into
				// speedpower.
				FinalHomingSens *= 3;
				FinalSpeed *= 1.5f;
				break;
		}

	}

	/// <summary>
	/// Casts along the segment travelled since the previous physics step, so a fast missile cannot
	/// pass through a layerMask object between steps. On a hit the missile is moved to the hit
	/// point and stops moving.
	/// </summary>
	void CheckCollision(Vector3 prevPos)
	{
		RaycastHit hitInfo;
		Vector3 direction = transform.position - prevPos;
		Ray ray = new Ray(prevPos, direction);
		float dis = Vector3.Distance(transform.position, prevPos);
		if (Physics.Raycast(ray, out hitInfo, dis, layerMask))
		{
			transform.position = hitInfo.point;
			Quaternion directionRotation = Quaternion.FromToRotation(Vector3.forward, hitInfo.normal);
			Vector3 particlePosition = hitInfo.point;
			isMoving = false;
		}
	}

	private void OnCollisionEnter(Collision other)
	{
		// Hits on objects tagged Player, temp, bullet or missile are ignored entirely.
		if (!other.gameObject.CompareTag("Player") && !other.gameObject.CompareTag("temp") && !other.gameObject.CompareTag("bullet") && !other.gameObject.CompareTag("missile"))
		{
			switch (CurrentMissile)
			{
				case MissileTypes.ThinFastSpeed:
					soundManager.PlayMissileFireSound(1);
					break;
				case MissileTypes.mediamNormalSpeed:
					soundManager.PlayMissileFireSound(2);
					break;
				case MissileTypes.ThickSlowSpeed:
					soundManager.PlayMissileFireSound(3);
					break;
			}
			if (other.gameObject.CompareTag("enemy") || other.gameObject.CompareTag("tank") || other.gameObject.CompareTag("enemyheli"))
			{
				tempTimeScale = Time.timeScale;
				BackToTimeScale = true;
				// Objects with these tags must carry EnemyTankAI. A dead one has its direct
				// children given rigidbodies and box colliders where missing, so the explosion
				// force in DestroyMissile can push them. It is then untagged, so later hits skip
				// this step.
				if (other.gameObject.GetComponent<EnemyTankAI>().health <= 0)
				{
					for (int i = other.gameObject.transform.childCount, j = 0; j < i; j++)
					{
						GameObject childObject = other.gameObject.transform.GetChild(j).transform.gameObject;
						if (childObject.GetComponent<Rigidbody>() == null && other.gameObject.tag != "watchtower")
						{
							childObject.AddComponent<Rigidbody>();
							childObject.AddComponent<BoxCollider>();
						}
						childObject.GetComponent<Rigidbody>().mass = 60;
						childObject.GetComponent<Rigidbody>().angularDrag = 10;
					}
					if (other.gameObject.CompareTag("tank") || other.gameObject.CompareTag("enemyheli") || other.gameObject.CompareTag("enemy"))
					{
						other.gameObject.tag = "Untagged";
					}

				}
			}
			if (gameObject.GetComponent<AudioSource>() != null)
			{
				gameObject.GetComponent<AudioSource>().Stop();
			}
			if (Cam2Obj != null)
			{
				Cam2Obj.transform.LookAt(gameObject.transform);
			}

			// Area damage runs only when the struck object itself has no EnemyTankAI.
			if (!other.gameObject.GetComponent<EnemyTankAI>())
			{
				ApplyDmage();
			}
			DestroyMissile();
		}
	}

	/// <summary>
	/// The radius depends on type (7, 10 or 14). Every collider with EnemyTankAI inside it receives
	/// MissileHitPower and OnHit, so a target with several such colliders is damaged once per
	/// collider.
	/// </summary>
	public void ApplyDmage()
	{
		switch (CurrentMissile)
		{
			case MissileTypes.ThinFastSpeed:
				DamageRange = 7;
				break;
			case MissileTypes.mediamNormalSpeed:
				DamageRange = 10;
				break;
			case MissileTypes.ThickSlowSpeed:
				DamageRange = 14;
				break;
			default:
				DamageRange = 6;
				break;
		}
		Collider[] objs = Physics.OverlapSphere(gameObject.transform.position, DamageRange);
		for (int i = 0; i < objs.Length; i++)
		{
			if (objs[i].GetComponent<EnemyTankAI>())
			{
				objs[i].GetComponent<EnemyTankAI>().ApplyDamage(MissileHitPower);
				objs[i].GetComponent<EnemyTankAI>().OnHit();
			}
		}
	}

	/// <summary>
	/// Can be reached from a collision, the lifetime Invoke or both; cancelling the pending Invoke
	/// stops the timer from exploding the missile again. Children 0 and 1 are hidden, the body and
	/// collider are switched off, and Time.timeScale is reset to 1 before removal 1.5 seconds
	/// later.
	/// </summary>
	void DestroyMissile()
	{
		CancelInvoke("DestroyMissile");
		if (Explosion != null)
		{
			Instantiate(Explosion, transform.position, Quaternion.identity);
		}
		isMoving = false;
		soundManager.PlayBlastSound(gameObject.transform);
		Vector3 explosionPos = transform.position;
		Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
		foreach (Collider hit in colliders)
		{
			Rigidbody rb = hit.GetComponent<Rigidbody>();
			if (rb != null)
			{
				rb.AddExplosionForce(power, explosionPos, radius, 3.0f);
			}
		}
		gameObject.transform.GetChild(0).transform.gameObject.SetActive(false);
		gameObject.transform.GetChild(1).transform.gameObject.SetActive(false);
		Destroy(gameObject, 1.5f);
		gameObject.GetComponent<Rigidbody>().Sleep();
		gameObject.GetComponent<BoxCollider>().enabled = false;
		Time.timeScale = 1f;

	}
	/// <summary>
	/// Needs objects tagged cam2 and MainCamera; when cam2 is active it hands rendering back to the
	/// main camera and restores normal time.
	/// </summary>
	void camSwitch()
	{
		if (GameObject.FindGameObjectWithTag("cam2").GetComponent<Camera>().enabled)
		{
			GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>().enabled = true;
			GameObject.FindGameObjectWithTag("cam2").GetComponent<Camera>().enabled = false;
			Time.timeScale = 1;
			if (missilefollowCamera != null)
			{
				missilefollowCamera.distance = PrevDistance;
			}
		}

	}
	void StartMoving()
	{
		isMoving = true;
	}

	void Update()
	{
		if (isMoving)
		{
			if (target != null)
			{
				DistanceFormPlayer = Vector3.Distance(transform.position, player.transform.position);
				// Smooth turning applies while the stored target distance is at least 50 or the
				// missile is within 20 of the player. DistanceFormtarget starts at 0 and updates
				// only in that branch, so once it drops under 50 away from the player, the missile
				// snaps straight at the target every frame.
				if (DistanceFormtarget >= 50f || DistanceFormPlayer < 20f)
				{
					// Lerp from 0 gives FinalHomingSens*deltaTime*15, capped at FinalHomingSens:
					// with 23 and a 0.02 step it is 6.9, giving a slerp factor of about 0.14.
					homingSensitivity = Mathf.Lerp(0, FinalHomingSens, Time.deltaTime * 15);
					Vector3 relativePos = target.transform.position - transform.position;
					Quaternion rotation = Quaternion.LookRotation(relativePos);

					transform.rotation = Quaternion.Slerp(transform.rotation, rotation, homingSensitivity * Time.deltaTime);
					DistanceFormtarget = Vector3.Distance(transform.position, target.transform.position);
				}
				else
				{
					gameObject.transform.LookAt(target.transform);
				}
				if (target.GetComponent<EnemyTankAI>())
				{
					if (target.GetComponent<EnemyTankAI>().isDestroyed)
					{
						target = null;
					}
				}

			}
			// Speed eases from 5 toward FinalSpeed, so the missile accelerates over its first
			// frames of flight.
			speed = Mathf.Lerp(speed, FinalSpeed, Time.deltaTime * 5);
			transform.Translate(0, 0, speed * Time.deltaTime, Space.Self);
		}
	}
	void FixedUpdate()
	{
		CheckCollision(previousPosition);
		previousPosition = transform.position;
	}
	void ColliderTriggerFalse()
	{
		gameObject.GetComponent<BoxCollider>().isTrigger = false;
	}
	/// <summary>
	/// Colliders counts current trigger overlaps; when the last one exits, the collider turns
	/// solid, which ColliderTriggerFalse also forces after 0.4 seconds.
	/// </summary>
	void OnTriggerExit(Collider other)
	{
		Colliders--;
		if (Colliders <= 0)
		{
			gameObject.GetComponent<BoxCollider>().isTrigger = false;
		}
	}
	private void OnTriggerEnter(Collider other)
	{
		Colliders++;
	}
}
