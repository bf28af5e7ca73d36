/*
 * Sets the parent helicopter's height ceiling from three raycasts aimed from this object toward
 * its first three children, each up to 25 units against layerMask. When any hit lies within 18
 * units, HeliMaxHeight and MaxHeight are set to the parent's height plus 20 minus that distance,
 * and IsChangingHeightDuringLowerCollider is raised. When every ray misses or hits 25 units or
 * more away, the ceiling eases back to the maximum configured for the selected helicopter.
 * Nothing happens outside GamePlay.
 */
using UnityEngine;

public class PlayerHeightSetting : MonoBehaviour
{
    HeliController heliController;
    ValuesSettingScript valuesSettingScript;
    float TempHeliMaxHeight;
    bool IsExitCollider, IsBoundry1, IsBoundry2, IsBoundry3;

    Vector3 origin, direction1,direction2,direction3;
    public RaycastHit hit1, hit2, hit3;
    Transform Dir1, Dir2, Dir3;
    public LayerMask layerMask;
    float distance1,distance2,distance3;
    GameManager gameManager;

    void Start()
    {
        IsExitCollider = true;
        heliController = transform.parent.transform.gameObject.GetComponent<HeliController>();
        valuesSettingScript = FindObjectOfType<ValuesSettingScript>();
        gameManager = valuesSettingScript.transform.gameObject.GetComponent<GameManager>();
        // The normal ceiling is read once, from the entry for
        // MainMenuManagerNew.currentSelectedheli.
        TempHeliMaxHeight = valuesSettingScript.HeliMinMaxHeight[MainMenuManagerNew.currentSelectedheli].maxHeliHeight;

        // The object needs at least three children; their order decides which ray is 1, 2 or 3.
        Dir1 = gameObject.transform.GetChild(0).transform;
        Dir2 = gameObject.transform.GetChild(1).transform;
        Dir3 = gameObject.transform.GetChild(2).transform;
    }

    // Update is called once per frame
    void Update()
    {
        if(gameManager.CurrentGameState != GameManager.GameState.GamePlay)
        {
            return;
        }
        origin = transform.position;
        direction1 = Dir1.position - origin;
        if (Physics.Raycast(origin, direction1, out hit1, 25, layerMask))
        {
        }

        direction2 = Dir2.position - origin;
        if (Physics.Raycast(origin, direction2, out hit2, 25, layerMask))
        {
        }
        direction3 = Dir3.position - origin;
        if (Physics.Raycast(origin, direction3, out hit3, 25, layerMask))
        {
        }
        if (IsExitCollider)
        {
            // IsExitCollider is updated further down, so this easing uses the result of the
            // previous frame. A factor of deltaTime times 2 (about 0.033 at 60 fps) moves the
            // ceiling only a small part of the way each frame.
            heliController.HeliMaxHeight = Mathf.SmoothStep(heliController.HeliMaxHeight, TempHeliMaxHeight, Time.deltaTime * 2f);
        }

        distance1 = hit1.collider ? Vector3.Distance(hit1.point, transform.position) : 25;
        distance2 = hit2.collider ? Vector3.Distance(hit2.point, transform.position) : 25;
        distance3 = hit3.collider ? Vector3.Distance(hit3.point, transform.position) : 25;
        // The 25 threshold matches the ray length used above.
        if (distance1 < 25 || distance2 < 25 || distance3 < 25)
        {
            IsExitCollider = false;
            if (distance1 <= 18 || distance2 <= 18 || distance3 <= 18)
            {
                heliController.IsChangingHeightDuringLowerCollider = true;
                float val;
                // With the parent at y 30 and distance1 at 12, the ceiling becomes 30 + 8 = 38.
                // Because the three checks run in order, ray 3 overrides ray 2, which overrides
                // ray 1, whenever more than one is within 18.
                if (distance1 <= 18)
                {
                    val = transform.parent.transform.position.y + (20 - distance1);
                    heliController.HeliMaxHeight = val;
                    heliController.MaxHeight = val;
                }
                if (distance2 <= 18)
                {
                    val = transform.parent.transform.position.y + (20 - distance2);
                    heliController.HeliMaxHeight = val;
                    heliController.MaxHeight = val;
                }
                if (distance3 <= 18)
                {
                    val = transform.parent.transform.position.y + (20 - distance3);
                    heliController.HeliMaxHeight = val;
                    heliController.MaxHeight = val;
                }
            }
            else {
                heliController.IsChangingHeightDuringLowerCollider = false;
            }
        }
        else {
            IsExitCollider = true;
        }
    }
}
