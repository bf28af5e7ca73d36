/*
 * Starts the object's splineMove path paused at its beginning and resumes it when Up Arrow is
 * pressed, showing an info box on screen whenever the move is not playing.
 */
using UnityEngine;
using DG.Tweening;

public class CameraInputDemo : MonoBehaviour
{
    SWS.splineMove myMove;
    public string infoText = "Welcome to this customized input example";

    // get the move component
    void Start()
    {
        myMove = gameObject.GetComponent<SWS.splineMove>();
        //start move and pause it
        myMove.StartMove();
        // Pausing right after starting leaves a tween that exists but is not playing, the only
        // state in which Update accepts input.
        myMove.Pause(0);
    }

    void Update()
    {
        // no input if move is not paused or StartMove wasn't called
        if (myMove.tween == null || myMove.tween.IsPlaying())
            return;

        // activate input in paused state
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            // resume etc. should be called by user input
            myMove.Resume();
        }
    }

    // display the info text
    void OnGUI()
    {
        // no info display while the move is playing
        if (myMove.tween != null && myMove.tween.IsPlaying())
            return;

        //nice info display
        GUI.Box(new Rect(Screen.width - 150, Screen.height / 2, 150, 100), string.Empty);
        Rect infoLabel = new Rect(Screen.width - 130, Screen.height / 2 + 10, 110, 90);
        GUI.Label(infoLabel, infoText);
    }

    /// <summary>
    /// Replaces the text drawn in the info box while the move is paused.
    /// </summary>
    public void ShowInformation(string text)
    {
        infoText = text;
    }
}
