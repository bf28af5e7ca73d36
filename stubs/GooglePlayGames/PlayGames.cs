// Stands in for the Google Play Games plug-in types the scripts name. Nobody is signed in here.
using GooglePlayGames.BasicApi;
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public void SetGravityForPopups(Gravity gravity)
        {
            Debug.Log("PlayGamesPlatform.SetGravityForPopups(" + gravity + ")");
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public enum Gravity
    {
        CENTER_HORIZONTAL = 1
    }

    public enum CommonStatusCodes
    {
        Success = 0
    }

    public class PlayerStats
    {
        // Negative while unknown.
        public int DaysSinceLastPlayed = -1;

        public bool HasDaysSinceLastPlayed()
        {
            return DaysSinceLastPlayed >= 0;
        }
    }
}
