/*
 * Plays the attached audio source when the sound setting is 0 and otherwise destroys the object at
 * the frame's end. Afterwards it destroys itself when playback stops. Once a GameManager is handed
 * in, it pauses outside gameplay and start-up and resumes when they return.
 */
using UnityEngine;

public class AutoDestroySoundSource : MonoBehaviour
{

    private AudioSource source;

    private GameManager gameManager;

    private bool shouldDestroy, isSoundResume;
	// Use this for initialization
	void Start ()
	{
	    source = gameObject.GetComponent<AudioSource>();
	    // A missing key also reads as 0, so sound is on by default.
	    if (PlayerPrefs.GetInt("sound") == 0)
	    {
	        source.Play();
	    }
	    else
	    {//sound is OFF
	        Destroy(gameObject); 
	    }
	}

    private void LateUpdate()
    {
        // isSoundResume keeps a paused source from being taken for a finished one and destroyed.
        if (!source.isPlaying && !isSoundResume)
        {
            Destroy(gameObject);
        }
        else
        {
            if (shouldDestroy)
            {
                if (gameManager.CurrentGameState == GameManager.GameState.GamePlay ||gameManager.CurrentGameState ==GameManager.GameState.GameStarting)
                {
                    
                   
                    if (!source.isPlaying)
                    {
                        source.Play();
                        isSoundResume = false;
                    }
                }
                else
                {
                    if (source.isPlaying)
                    {
                        isSoundResume = true;
                        source.Pause();
                    }
                }
            }
        }
       
    }

    public void gamemanager(GameManager gamemgr)
    {
        gameManager = gamemgr;
        shouldDestroy = true;
    }
}
