/*
 * At scene start, resets Time.timeScale to 1 and initializes AdMob, then Unity Ads, through
 * AdsController.
 */
using UnityEngine;

public class InitializeAds : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        Time.timeScale = 1;
        AdsController.Instance.InitializeAdMob();

        AdsController.Instance.InitializeUnityAds();


        if (Ad_Ids.Instance.ShowDebugs == true)
        {
            Debug.Log("<color=green> Ads Initialized </color>");
        }
    }
}
