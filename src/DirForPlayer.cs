/*
 * Points its first child at the nearest child of ParentObj, measured from this object's parent. It
 * destroys any of those children once that parent comes within 2 units. Update keeps one target
 * until it is gone, then rescans, while FixedUpdate sweeps all children with the same distance
 * check. The object deactivates itself when ParentObj is unset or has no children left.
 */
using UnityEngine;

public partial class DirForPlayer : MonoBehaviour
{
  public GameObject ParentObj;
  GameObject Child, parent, targetObject;

  void Start()
  {
    Child = gameObject.transform.GetChild(0).transform.gameObject;
    parent = gameObject.transform.parent.transform.gameObject;
    if (ParentObj == null)
    {
      gameObject.SetActive(false);
    }
  }

  void Update()
  {
    if (ParentObj.transform.childCount > 0)
    {
      if (targetObject != null)
      {
        // After targetObject is destroyed, Unity's overloaded null check reports null, so a later
        // frame picks the next nearest child.
        Child.transform.LookAt(targetObject.transform);
        float desDistance = Vector3.Distance(targetObject.transform.position, parent.transform.position);
        if (desDistance < 2)
        {
          Destroy(targetObject);
        }
      }
      else
      {
        checkObject(ParentObj);
      }




    }
    else
    {
      gameObject.SetActive(false);
    }
  }
  private void FixedUpdate()
  {
    ObjectDistanceCheck(ParentObj);
  }

  void ObjectDistanceCheck(GameObject starParent)
  {
    for (int i = 0;i< starParent.transform.childCount;i++)
    {
      float desDistance = Vector3.Distance(starParent.transform.GetChild(i).position, parent.transform.position);
      if (desDistance < 2)
      {
        Destroy(starParent.transform.GetChild(i).transform.gameObject);
      }
    }
  }

  void checkObject(GameObject starParent)
  {
    // Starting at infinity makes the first child the initial candidate; with no children,
    // targetObject is left as it was.
    float NearDist = Mathf.Infinity;
    for (int i = 0; i < starParent.transform.childCount; i++)
    {

      float dist = Vector3.Distance(starParent.transform.GetChild(i).position, parent.transform.position);
      if (dist < NearDist)
      {
        NearDist = dist;
        targetObject = starParent.transform.GetChild(i).transform.gameObject;
      }
    }
  }
}
