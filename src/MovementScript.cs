/*
 * Drives a vehicle along an SWS spline path, pausing near each waypoint child for a random wait
 * before resuming, and stopping at the end of the path. The spline is paused while the game
 * manager is outside GamePlay and resumed once play returns. At the end of the path the outcome
 * depends on the level and on whether this is an ally: it shows the completion button, lowers the
 * count of allies still needed, or sets game over. Once the vehicle is destroyed or no longer
 * alive, or a level 17 ally has lowered that count, it is paused or stopped and all further path
 * checks stop, and it is not resumed when play returns.
 */
using UnityEngine;

public partial class MovementScript : MonoBehaviour
{
    public bool IsAlly;
    public float MinStayValue = 2f;
    public float MaxStayValue = 5f;
    public GameObject WayPointsparent;
    /// <summary>
    /// Stoppoints is the index of the next waypoint child to stop at; Start sets it to 1, so child
    /// 0 never causes a stop.
    /// </summary>
    private int Stoppoints, _currentLevel;
    private float distanceOfPoint;
    private GameManager _gameManager;
    /// <summary>
    /// _oneTime becomes true once this vehicle is destroyed or dead, or a level 17 ally has lowered
    /// the allies still needed, and then skips all path logic; shouldMove records that the spline
    /// was paused because of the game state, so it is resumed only once and never after _oneTime.
    /// </summary>
    bool _oneTime,shouldMove;

    // Start is called before the first frame update
    void Start()
    {
        Stoppoints = 1;
        _gameManager = FindObjectOfType<GameManager>();
        // With no parent assigned, the path container of the spline on this object is used
        // instead.
        if (WayPointsparent == null && gameObject.GetComponent<SWS.splineMove>() && gameObject.GetComponent<SWS.splineMove>().pathContainer != null)
        {
            WayPointsparent = gameObject.GetComponent<SWS.splineMove>().pathContainer.transform.gameObject;
        }
        _currentLevel = MainMenuManagerNew.SelectedLevel;
    }

    // Update is called once per frame
    void Update()
    {
        // Without waypoints nothing can be checked, so the component turns itself off.
        if (WayPointsparent == null)
        {
            gameObject.GetComponent<MovementScript>().enabled = false;
            return;
        }

        if(_gameManager.CurrentGameState != GameManager.GameState.GamePlay)
        {
            gameObject.GetComponent<SWS.splineMove>().Pause();
            shouldMove = true;
            return;
        }

        if(shouldMove && !_oneTime)
        {
            gameObject.GetComponent<SWS.splineMove>().Resume();
            shouldMove = false;
        }

        if (!_oneTime)
        {
            if (WayPointsparent.transform.childCount > Stoppoints)
            {
                distanceOfPoint = Vector3.Distance(transform.position, WayPointsparent.transform.GetChild(Stoppoints).transform.position);
                // The stop radius is rolled again every frame between 1 and 2 units. Stoppoints is
                // raised at the same moment as the pause, so a paused vehicle never triggers the
                // same waypoint twice.
                if (distanceOfPoint < Random.Range(1f, 2f))
                {
                    gameObject.GetComponent<SWS.splineMove>().Pause();
                    Stoppoints++;
                    // The wait is random between MinStayValue and MaxStayValue, for example
                    // between 2 and 5 seconds with the defaults.
                    Invoke("StartMove", Random.Range(MinStayValue, MaxStayValue));
                }
            }
            else
            {
                // With 5 children, stops happen at children 1 to 4, and then this branch runs on
                // every frame until _oneTime is set.
                GetComponent<SWS.splineMove>().Stop();
                if(IsAlly)
                {
                    if(_currentLevel == 11 || _currentLevel == 12 || _currentLevel == 15)
                    {
                        if (gameObject.GetComponent<AlliesScript>())
                        {
                            _gameManager.GameCompleteButton.SetActive(true);
                        }
                    }else if(_currentLevel == 17)
                    {
                        if (gameObject.GetComponent<AlliesScript>() && gameObject.GetComponent<AlliesScript>().ProtectMe)
                        {
                            _gameManager.MinimumAlliesReachTarget--;
                            _oneTime = true;
                        }
                    }
                }
                else
                {
                    if(_currentLevel == 16 && gameObject.GetComponent<EnemyTankAI>())
                    {
                        _gameManager.isGameOver = true;
                    }
                }
            }

            if (!IsAlly)
            {
                // Non-ally vehicles must carry EnemyTankAI, because this lookup has no null check.
                if (GetComponent<EnemyTankAI>().isDestroyed)
                {
                    _oneTime = true;
                    gameObject.GetComponent<SWS.splineMove>().Pause();
                }
            }else
            {
                if(gameObject.GetComponent<AlliesScript>() && !gameObject.GetComponent<AlliesScript>().IsAlive)
                {
                    gameObject.GetComponent<SWS.splineMove>().Pause();
                    _oneTime = true;
                }
            }
        }
    }

    void StartMove()
    {
        gameObject.GetComponent<SWS.splineMove>().Resume();
    }
}
