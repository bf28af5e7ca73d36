// Stands in for the minimap plug-in's marker component: state only, nothing is drawn.
using UnityEngine;

public class MapMarker : MonoBehaviour
{
    public float markerSize = 10f;
    public bool hidden;

    public void hide()
    {
        hidden = true;
    }
}
