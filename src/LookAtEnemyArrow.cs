/*
 * Keeps an arrow two units above the player, pointing at its target enemy during gameplay. It
 * shows its first child only in gameplay and destroys itself once the target is gone or its tank
 * is destroyed.
 */
using UnityEngine;

public partial class LookAtEnemyArrow : MonoBehaviour
{
    private Transform player;
    public GameObject TargetGameObject;
    private GameObject childObject;

    private GameManager gameManager;
    // Use this for initialization
    void Start()
    {
        gameManager = FindObjectOfType<GameManager>();
        player = gameManager.MyPlayer.transform;

        // The first child is the visible arrow, shown or hidden in LateUpdate depending on game
        // state.
        childObject = gameObject.transform.GetChild(0).transform.gameObject;

        gameObject.transform.LookAt(TargetGameObject.transform.position);
	}
	
	// Update is called once per frame
	void Update ()
	{
	    if (gameManager.CurrentGameState == GameManager.GameState.GamePlay)
	    {
	        if (TargetGameObject != null)
	        {
	            // The offset of 2 on y places the arrow above the player; for example, a player at
	            // (5,0,3) puts it at (5,2,3).
	            gameObject.transform.position = new Vector3(player.position.x,player.position.y + 2,player.position.z);
	            gameObject.transform.LookAt(TargetGameObject.transform.position);
	        }
	    }
	}

    private void LateUpdate()
    {
        if (gameManager.CurrentGameState == GameManager.GameState.GamePlay)
        {
            if (TargetGameObject)
            {
                if (!childObject.activeSelf)
                {
                    childObject.SetActive(true);
                }

                // The target must carry EnemyTankAI, and the arrow goes away as soon as that tank
                // is marked destroyed.
                if (TargetGameObject.GetComponent<EnemyTankAI>().isDestroyed)
                {
                    Destroy(gameObject);
                }
            }
            else
            {
                Destroy(gameObject);
            }
            
            
        }
        else
        {
            if (childObject.activeSelf)
            {
                childObject.SetActive(false);
            }
        }
    }
}
