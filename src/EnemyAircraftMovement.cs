/*
 * Flies an enemy aircraft toward a moving waypoint, turning toward a hidden target GameObject and
 * moving forward along its own z axis each frame. Waypoints are random points in a box around the
 * point HeliController.ForRay returns. A new one is made on arrival or when the waypoint drifts
 * too far from the player. A forward raycast detects obstacles and lifts the waypoint above them.
 * FixedUpdate switches to chasing the player directly once the aircraft is more than
 * TogglingTargetDistance away, and the script disables itself when the attached EnemyTankAI
 * reports destruction.
 */
using UnityEngine;

public partial class EnemyAircraftMovement : MonoBehaviour
{
  /// <summary>
  /// Per-axis limits for the random offset of each waypoint: by default x and z range from -40 to
  /// 40 and y from -20 to 20.
  /// </summary>
  public Vector3 LimitDistanceMax = new Vector3(40f, 20, 40f);
  public Vector3 LimitDistanceMin = new Vector3(-40f, -20, -40f);
  public float homingSensitivity = 1.2f;
  public float FinalSpeed = 15f;
  public float RaycastLength = 20f;
  public float MaxDistanceFromPlayer = 80f;
  public float TogglingTargetDistance = 50f;
  float FinalHomingSens = 10f;
  float DistanceFormtarget, DistanceFromPlayer, EnemyTargetDistanceFromPlayer;
  float OrgRayLenght;
  [HideInInspector]
  public float speedMultiplier = 1;       //Amount of SpeedBoost (1 is normal)

  private int WPIndex;
  private GameManager gameManager;
  private EnemyTankAI enemyTankAI;
  private bool TogglingTheTarget;
  private bool IsSomeHurdleAhead;
  private Vector3 GameObjectPosition;
  private RaycastHit hitForFire;
  private Ray ray;
  private HeliController heliController;
  private GameObject Player, target;
    float HeliMaxHeight;


  void Start()
  {
    // Remembers the inspector ray length so it can be restored after an obstacle lengthens the ray
    // to 35.
    OrgRayLenght = RaycastLength;
    gameManager = FindObjectOfType<GameManager>();
    Player = gameManager.MyPlayer;
    heliController = gameManager.MyPlayer.GetComponent<HeliController>();
    enemyTankAI = GetComponent<EnemyTankAI>();
    CreateNextTargetPoint();
    // Shrinks the aircraft to 70% of its scale once, at spawn.
    gameObject.transform.localScale = gameObject.transform.localScale * 0.7f;
        // Indexing with SelectedLevel - 1 means level 1 reads the first height entry.
        HeliMaxHeight = gameManager.transform.GetComponent<ValuesSettingScript>().HeliMinMaxHeight[MainMenuManagerNew.SelectedLevel - 1].maxHeliHeight;
  }

  void Update()
  {
    if (gameManager.CurrentGameState != GameManager.GameState.GamePlay)
    {
      return;
    }
    if (Player == null)
    {
      return;
    }
    if (enemyTankAI.isDestroyed)
    {
      // Removes the waypoint object and disables this script; Destroy is deferred, so the rest of
      // this frame still runs with the target present.
      Destroy(target);
      GetComponent<EnemyAircraftMovement>().enabled = false;
    }

    // The ray origin is shifted in world space, not local space: 1 unit on x and 4 on z.
    GameObjectPosition = new Vector3(transform.position.x + 1, transform.position.y, transform.position.z + 4);

    Debug.DrawRay(GameObjectPosition, transform.forward * RaycastLength, Color.red); 


    if (Physics.Raycast(GameObjectPosition, transform.forward, out hitForFire, RaycastLength))
    {
      // While something is ahead, the ray grows to 35 so the obstacle stays detected as the
      // aircraft turns; the original length returns once the ray is clear or hits a tag other than
      // these or Player.
      RaycastLength = 35f;
      if (hitForFire.transform.CompareTag("Untagged") || hitForFire.transform.CompareTag("enemyheli") )
      {
        float DistanceFromHitPoint = Vector3.Distance(hitForFire.point, gameObject.transform.position);
                // Only hits within 25 units move the waypoint, to 10 above the hit point's height,
                // at the hit point's x but the hit object's z.
                if (DistanceFromHitPoint <25f)
                {
          target.transform.position = new Vector3(hitForFire.point.x, hitForFire.point.y + 10, hitForFire.transform.position.z);

        }
        IsSomeHurdleAhead = true;
      }
      else if (hitForFire.transform.CompareTag("Player"))
      {

      }
      else if (IsSomeHurdleAhead)
      {
        RaycastLength = OrgRayLenght;
        IsSomeHurdleAhead = false;
      }
    }
    else
    {
      if(IsSomeHurdleAhead == true)
      {
        IsSomeHurdleAhead = false;
        RaycastLength = OrgRayLenght;
      }
    }





    if (target != null)
    {
      Vector3 relativePos = target.transform.position - transform.position;
      Quaternion rotation = Quaternion.LookRotation(relativePos);
      transform.rotation = Quaternion.Slerp(transform.rotation, rotation, homingSensitivity * Time.deltaTime);
      DistanceFormtarget = Vector3.Distance(transform.position, target.transform.position);
      // While an obstacle is ahead the waypoint is kept, so the avoidance point is not replaced by
      // a new random one.
      if (!IsSomeHurdleAhead)
      {
        // Coming within 12 units counts as reaching the waypoint.
        if (DistanceFormtarget < 12f)
        {
          CreateNextTargetPoint();
        }
        EnemyTargetDistanceFromPlayer = Vector3.Distance(target.transform.position, Player.transform.position);
        if (EnemyTargetDistanceFromPlayer > MaxDistanceFromPlayer)
        {
          CreateNextTargetPoint();
        }
      }
    }
    else
    {
      CreateNextTargetPoint();
    }
    // Forward motion is constant at FinalSpeed × speedMultiplier per second, so steering comes
    // only from the rotation above.
    transform.Translate(0f, 0f, FinalSpeed * speedMultiplier * Time.deltaTime, Space.Self); //Moves aircraft on Z-axis
    // Snaps the waypoint onto the player; while the aircraft stays beyond TogglingTargetDistance,
    // FixedUpdate sets the flag again, so the waypoint keeps following the player.
    if (TogglingTheTarget && !IsSomeHurdleAhead)
    {
      target.transform.position = Player.transform.position;
      TogglingTheTarget = false;
    }
  }

  public void ChangeDirectionOnAttack()
  {

    // The ray runs along world forward rather than the aircraft's facing, so every GetPoint below
    // keeps the current height as its y.
    ray = new Ray(transform.position, Vector3.forward);
    RaycastHit hit;
    if (Physics.Raycast(ray, out hit))
    {

    }
    // Below 70 the waypoint goes 30 units above the aircraft; otherwise it goes 30 below only when
    // above HeliMaxHeight, and 30 above in every other case.
    if (transform.position.y < 70f)
    {
      target.transform.position = new Vector3(ray.GetPoint(20).x, ray.GetPoint(20).y + 30, ray.GetPoint(30).z);
    }
    else if(transform.position.y > HeliMaxHeight)
    {
      target.transform.position = new Vector3(ray.GetPoint(20).x, ray.GetPoint(10).y - 30, ray.GetPoint(30).z);

    }
    else
    {
      target.transform.position = new Vector3(ray.GetPoint(20).x, ray.GetPoint(20).y + 30, ray.GetPoint(30).z);

    }

  }


  void FixedUpdate()
  {
    if (gameManager.CurrentGameState != GameManager.GameState.GamePlay)
    {
      return;
    }
    if (Player == null)
    {
      return;
    }
    DistanceFromPlayer = Vector3.Distance(transform.position, Player.transform.position);
    if (!IsSomeHurdleAhead)
    {
      if (TogglingTheTarget)
      {
        //to fly around the target after reaching it
        if (DistanceFromPlayer < 10f)
        {
          TogglingTheTarget = false;
          CreateNextTargetPoint();
        }
      }
      else
      {
        // Beyond TogglingTargetDistance (50 by default), the next Update aims the waypoint at the
        // player.
        if (DistanceFromPlayer > TogglingTargetDistance)
        {
          TogglingTheTarget = true;
        }
      }
    }
  }
  void LateUpdate()
  {

  }

  public void CreateNextTargetPoint()
  {
    // WPIndex only numbers waypoint names; it rises on every call, including each recursive retry,
    // and twice when the waypoint object is first created.
    WPIndex++;
    float x = Random.Range(LimitDistanceMin.x, LimitDistanceMax.x);
    float y = Random.Range(LimitDistanceMin.y, LimitDistanceMax.y);
    float z = Random.Range(LimitDistanceMin.z, LimitDistanceMax.z);

    // ForRay receives half of the maximum x offset (20 by default), and the random offset is added
    // to the point it returns.
    Vector3 PosForPoint = heliController.ForRay(LimitDistanceMax.x/2);
    Vector3 TargetPoint = new Vector3(PosForPoint.x + x, PosForPoint.y + y, PosForPoint.z + z);

    //if new target point too close to old point, regenerate a new target point.
    if (target != null && Vector3.Distance(target.transform.position, TargetPoint) < 30)
    {
      // Recursion repeats with fresh random values until the point lies at least 30 units from the
      // current waypoint.
      CreateNextTargetPoint();
      return;
    }



    // The waypoint GameObject is created once and only moved afterwards; it is an empty object
    // used as the steering target.
    if (target == null)
    {
      //Generates new target
      WPIndex++; //Increase the Waypoint Index
      target = new GameObject("EnemyWaypoint (" + WPIndex + ")");
    }
    target.transform.position = TargetPoint; //Assigns the target position
  }



  public void CameraShake()
  {

  }
}
