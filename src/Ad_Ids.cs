/*
 * Holds the ad settings the ad scripts read; ShowDebugs makes AdCallBacks and InitializeAds log
 * each call. Instance finds the first Ad_Ids in the loaded scenes on first use and caches it; it
 * returns null if none exists.
 */
using UnityEngine;

public class Ad_Ids : MonoBehaviour
{
    private static Ad_Ids instance;

    public bool ShowDebugs;

    public static Ad_Ids Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<Ad_Ids>();
            }
            return instance;
        }
    }
}
