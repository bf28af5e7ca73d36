/*
 * Draws a screen-space crosshair during gameplay, switching to the second texture whenever the
 * player's HeliWeapons reports a current hit object. Start finds that component under the player,
 * at a hierarchy depth that depends on the current helicopter index, and loads both aim textures
 * from Resources.
 */
using UnityEngine;
using UnityEngine.UI;

public class Crosshair : MonoBehaviour
{
  public Texture2D aim1;
  public Texture2D aim2;
  public Texture2D line;


  private GameManager gameManager;
  public HeliWeapons heliWeapons;



  void Start()
  {
    gameManager = FindObjectOfType<GameManager>();

    // For helicopters 1, 2, 6 and 7, the weapons object sits one level deeper in the player's
    // hierarchy.
    if(gameManager.CurrentHeli == 1 || gameManager.CurrentHeli == 2 || gameManager.CurrentHeli == 6 || gameManager.CurrentHeli == 7)
    {
      heliWeapons = gameManager.MyPlayer.transform.GetChild(0).transform.GetChild(0).transform.Find("HeliWeapons").transform.gameObject.GetComponent<HeliWeapons>();
    }
    else
    {
      heliWeapons = gameManager.MyPlayer.transform.GetChild(0).transform.Find("HeliWeapons").transform.gameObject.GetComponent<HeliWeapons>();
    }
    aim1 = Resources.Load("aim1") as Texture2D;
    aim2 = Resources.Load("aim2") as Texture2D;
  }
  void OnGUI()
  {
    if (gameManager.CurrentGameState == GameManager.GameState.GamePlay)
    {
      // Falls back to any HeliWeapons in the scene when the earlier lookup yielded nothing or the
      // object was destroyed.
      if (!heliWeapons)
      {
        heliWeapons = FindObjectOfType<HeliWeapons>();
      }
      GUI.color = new Color(1f, 1f, 1f, 0.8f);
      if (heliWeapons.currentHitObject != null)
      {
              // Draws a square one tenth of the screen height per side, placed about 48% across
              // and 30% down, shifted by a tenth of half the aim1 texture size.
              GUI.DrawTexture(new Rect(Screen.width * 0.483f - (aim1.width * 0.5f)*0.1f, Screen.height * 0.3f - (aim1.height * 0.5f)*0.1f, Screen.height * 0.1f, Screen.height * 0.1f), aim2);
              GUI.color = Color.white;
      }
      else
      {
              GUI.DrawTexture(new Rect(Screen.width * 0.483f - (aim1.width * 0.5f)*0.1f, Screen.height * 0.3f - (aim1.height * 0.5f)*0.1f, Screen.height * 0.1f,Screen.height*0.1f), aim1);
              GUI.color = Color.white;
      }
    }
  }
}
