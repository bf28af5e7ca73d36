/*
 * Lets the arrow keys scrub the object along its splineMove path. The path is started and paused,
 * and Update moves the tween position forward or back in time, clamped to the path's duration. The
 * animator's Speed follows the move speed only while a key is held and the position is away from
 * both ends.
 */
using UnityEngine;
using DG.Tweening;

public class PathInputDemo : MonoBehaviour
{
    public float progress;
    public float speedMultiplier = 10;

    // required components
    SWS.splineMove move;
    Animator animator;

    // get the components & activate pause mode
    void Start()
    {
        animator = GetComponent<Animator>();
        move = GetComponent<SWS.splineMove>();
        move.StartMove();
        move.Pause(0);
        progress = 0;
    }

    void Update()
    {
        // With the default of 10 the factor is 0.1, so each second a key is held moves progress by
        // 10 × 0.1 = 1 second of path time.
        float speedFactor = speedMultiplier / 100;

        // get the path duration
        float duration = move.tween.Duration(true);

        // increase progress by input
        if (Input.GetKey("right"))
        {
            progress += (Time.deltaTime * 10) * speedFactor;
            // clamp between 0 and duration
            progress = Mathf.Clamp(progress, 0, duration);
            // set the new progress
            move.tween.fullPosition = progress;
        }

        // decrease progress by input
        if (Input.GetKey("left"))
        {
            progress -= (Time.deltaTime * 10) * speedFactor;
            // clamp between 0 and duration
            progress = Mathf.Clamp(progress, 0, duration);
            // set the new progress
            move.tween.fullPosition = progress;
        }

        // define and set animator speed
        if ((Input.GetKey("right") || Input.GetKey("left"))
            && progress != 0 && progress != duration)
            animator.SetFloat("Speed", move.speed);
        else
            animator.SetFloat("Speed", 0);
    }

    void LateUpdate()
    {
        // get "looking back" with walkRotation
        if (Input.GetKey("left"))
        {
            // Runs after Update and adds 180 degrees to the local yaw while left is held, so the
            // object faces the other way as it moves back.
            Vector3 turn = transform.localEulerAngles;
            turn.y += 180;
            transform.localEulerAngles = turn;
        }
    }
}
