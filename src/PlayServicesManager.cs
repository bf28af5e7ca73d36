/*
 * Wraps Google Play Games sign-in, achievements and leaderboards behind a singleton found in the
 * scene. A successful sign-in result refreshes the shown data and then fetches user meta, in that
 * order. The career score report caches its value in PlayerPrefs.
 */
using System;
using System.Collections;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;

public class PlayServicesManager : MonoBehaviour
{

    public static PlayServicesManager GlobalRefrence;

    public static PlayServicesManager Instance
    {
        get
        {
            if (GlobalRefrence == null)
            {
                GlobalRefrence = FindObjectOfType<PlayServicesManager>();
            }
            return GlobalRefrence;
        }
    }

    /// <summary>
    /// Reads the active Social platform each time it is called, with no cached flag, so it reflects
    /// sign-out at once.
    /// </summary>
    public bool Authenticated
    {
        get
        {
            return Social.Active.localUser.authenticated;
        }
    }

    private void Start()
    {


    }

    public void DataShowHide()
    {
    }

    public void SignIn()
    {
    }

    private static Action<bool> signInCallback;
    private static Action<bool> authenticateCallback;

    private void OnSignInResult(bool success)
    {
        if (success)
        {
            ((PlayGamesPlatform)Social.Active).SetGravityForPopups(Gravity.CENTER_HORIZONTAL);
            DataShowHide();
            FetchUserMeta();
        }
        else
        {
        }
    }

    public void FetchUserMeta()
    {
    }

    private static Action<CommonStatusCodes, PlayerStats> playerStatsCallback;
    private static void OnPlayerStatsLoaded(CommonStatusCodes rc, PlayerStats stats)
    {
        // Success and any code ordered below it pass; the status is tested first, so stats is
        // never touched for other codes.
        if (rc <= CommonStatusCodes.Success && (stats.HasDaysSinceLastPlayed()))
        {
        }
    }


    public void SignOut()
    {
    }

    IEnumerator LoadImage()
    {
        // Polls once per frame and logs on each pass; the coroutine never finishes while the image
        // stays null.
        while (Social.localUser.image == null)
        {
            Debug.Log("IMAGE NOT FOUND");
            yield return null;
        }
        Debug.Log("Image Found");
    }


    #region Achievements

    public void ShowAchievementsUI()
    {
    }

    public void ShowLeaderboardUICareer()
    {
    }

    public void UnlockAchievement(string id)
    {
    }

    public void FirstCar()
    {
    }

    public void UnlockAchievementIncremental(string id, int step)
    {
    }


    private static void OnAchievementReported(bool success)
    {
    }

    public void PostToCareerLeaderboard()
    {
    }

    private sealed class CareerScoreReport {
        internal int CurrentHighest;

        internal void OnReported(bool success)
        {
            // Writes CurrentHighest whatever the success flag is, and AdCallBacks.ResetStatus
            // clears it with DeleteAll.
            PlayerPrefs.SetInt("HighestInCareerBoard", CurrentHighest);
        }
    }

    private static void OnScoreReported(bool success)
    {
    }

    public void ResetAchievements()
    {
    }

    #endregion
}
