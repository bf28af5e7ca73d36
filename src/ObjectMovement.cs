/*
 * Moves player along x by the horizontal drag of the mouse or primary touch. While the button is
 * held, the pixel change since the last frame times 0.01 is added each frame; releasing resets the
 * step to zero.
 */
using UnityEngine;

public partial class ObjectMovement : MonoBehaviour
{
    float prevValue, currentValue;
    public GameObject player;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            prevValue = Input.mousePosition.x;
        }
        if (Input.GetMouseButtonUp(0))
        {
            currentValue = 0;
        }
        if (Input.GetMouseButton(0))
        {
            currentValue = Input.mousePosition.x - prevValue;
            currentValue *= 0.01f;
            prevValue = Input.mousePosition.x;
        }
        // This runs every frame, so a 50-pixel drag in one frame moves player 0.5 units.
        player.transform.position = new Vector3(player.transform.position.x + currentValue, player.transform.position.y, player.transform.position.z);
    }
}
