/*
 * Virtual touch joystick on the left 40% of the screen. It writes Horizontal and Vertical in the
 * range -1 to 1 for other scripts to read. Update claims a touch that lands in that zone, unless
 * the player's HeliController reports nitro or a height change. It then tracks that finger by id,
 * clamping its offset from the touch-down point to MovementRange, and zeroes both axes when the
 * finger lifts or disappears. OnGUI draws the base at the touch-down point and the knob at the
 * clamped position. It needs a GameManager on the same GameObject.
 */
using UnityEngine;

public class CustomJoyStick : MonoBehaviour
{
  public Texture2D bg;
  public Texture2D BgStatic;
  [HideInInspector]
  public float Horizontal;
  [HideInInspector]
  public float Vertical;
  public float MovementRange = 60f;

  private GameManager gameManager;
  private bool IsDrawTexture;
  private bool DetectTouchInBounds;
  private bool IsTouchDetected;
  private Vector2 InitialPos;
  private Vector2 positionForStick;
  private HeliController heliController;



  private int fingerIndex;
  private int Finger;
  private Rect bounds;

  void Start()
  {
    gameManager = gameObject.GetComponent<GameManager>();
    DetectTouchInBounds = true;
    heliController = gameManager.MyPlayer.GetComponent<HeliController>();

    bounds = new Rect(Screen.width * 0, Screen.height * 0, Screen.width * 0.40f, Screen.height);
    // Default base position before any touch, in screen pixels measured from the bottom-left.
    InitialPos = new Vector2(85.8f,150f);
  }

  void Update()
  {
    if (gameManager.CurrentGameState == GameManager.GameState.GamePlay)
    {
      int TotalTouchCount = Input.touchCount;

      //detect initial touch
      if (TotalTouchCount > 0 && !IsTouchDetected)
      {
        // If several touches land in the zone, the loop keeps overwriting, so the last one in
        // index order is claimed.
        for (int i = 0; i < TotalTouchCount; i++)
        {
          Touch touch = Input.GetTouch(i);
          if (bounds.Contains(touch.position) && !heliController.IsNitro && !heliController.ChangeHeight)
          {
            IsTouchDetected = true;
            Finger = touch.fingerId;
            IsDrawTexture = true;
            InitialPos = touch.position;
          }
        }
      }
      if (IsTouchDetected)
      {
        if (Input.touchCount > 0)
        {
          // The stick's finger keeps its id while others land and lift; its index may change.
          fingerIndex = Input.touchCount;
          for (int i = 0; i < Input.touchCount; i++)
          {
            if (Input.GetTouch(i).fingerId == Finger)
            {
              fingerIndex = i;
            }
          }
          if (fingerIndex < Input.touchCount)
          {
            // Positions outside the zone are ignored, so the axes keep their last values while the
            // finger strays past 40% of the width.
            if (bounds.Contains(Input.GetTouch(fingerIndex).position))
            {
              // The offset is clamped to a circle of radius MovementRange and then divided by it;
              // with 60, a finger 90 px right of the start gives Horizontal 1, and 30 px gives
              // 0.5.
              positionForStick = Vector2.ClampMagnitude(new Vector2((Input.GetTouch(fingerIndex).position.x - InitialPos.x), (Input.GetTouch(fingerIndex).position.y - InitialPos.y)), MovementRange) + InitialPos;
              Horizontal = (positionForStick.x - InitialPos.x) / MovementRange;
              Vertical = (positionForStick.y - InitialPos.y) / MovementRange;
            }
            if (Input.GetTouch(fingerIndex).phase == TouchPhase.Ended || Input.GetTouch(fingerIndex).phase == TouchPhase.Canceled)
            {
              IsTouchDetected = false;
              DetectTouchInBounds = true;
              IsDrawTexture = false;
              Horizontal = 0;
              Vertical = 0;
            }
          }
          else
          {
            // The tracked finger is no longer in the touch list even though no Ended phase was
            // seen, so the stick releases.
            IsTouchDetected = false;
            IsDrawTexture = false;
            Horizontal = 0;
            Vertical = 0;
          }
        }
        else
        {
          IsTouchDetected = false;
          DetectTouchInBounds = true;
          IsDrawTexture = false;
          Horizontal = 0;
          Vertical = 0;
        }
      }
    }
  }
  void OnGUI()
  {
    if (gameManager.CurrentGameState == GameManager.GameState.GamePlay)
    {
      // GUI coordinates grow downward, so Screen.height minus the touch y converts from touch
      // space.
      GUI.DrawTexture(new Rect((InitialPos.x - bg.width / 1f), Screen.height - (InitialPos.y) - bg.width / 1f, Screen.width * 0.1f, Screen.width * 0.1f), BgStatic);
      if (IsDrawTexture)
      {
        GUI.DrawTexture(new Rect((positionForStick.x - bg.width / 2.65f), Screen.height - positionForStick.y - bg.width / 2.65f, Screen.width * 0.055f, Screen.width * 0.055f), bg);
      }
    }
  }
}
