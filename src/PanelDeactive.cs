/*
 * Closes a panel by deactivating its own GameObject, which also disables every child.
 */
using UnityEngine;

public class PanelDeactive : MonoBehaviour
{

    public void Exit()
    {
        gameObject.SetActive(false);
    }

}
