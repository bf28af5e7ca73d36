/*
 * Requests an AdMob interstitial every time its GameObject becomes enabled, not only the first
 * time.
 */
using UnityEngine;

public class LevelInter : MonoBehaviour
{
    void OnEnable()
    {
        AdCallBacks.Instance.ShowAdMobInterstial();
    }
}
