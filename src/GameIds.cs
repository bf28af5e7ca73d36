/*
 * Holds the achievement and leaderboard id strings as constants, grouped under a nested
 * Achievements class that also carries the leaderboard id.
 */
using UnityEngine;

public static class GameIds
{
    /// <summary>
    /// Used only as a container for constants; reading them never needs an instance.
    /// </summary>
    public class Achievements
    {
        // 1
        public const string achievement_beginner_pilot = "ACHIEVEMENT_ID_BEGINNER_PILOT";

        // 2
        public const string achievement_destructive_pilot = "ACHIEVEMENT_ID_DESTRUCTIVE_PILOT";

        //3
        public const string achievement_fighter_pilot = "ACHIEVEMENT_ID_FIGHTER_PILOT";

        // 4
        public const string achievement_flight_pro = "ACHIEVEMENT_ID_FLIGHT_PRO";

        // 5
        public const string achievement_master_of_destruction = "ACHIEVEMENT_ID_MASTER_OF_DESTRUCTION";

        // 6
        public const string achievement_plane_soldier = "ACHIEVEMENT_ID_PLANE_SOLDIER";

        // 7
        public const string achievement_pro_flight_handler = "ACHIEVEMENT_ID_PRO_FLIGHT_HANDLER";

        // 8
        public const string achievement_pro_pilot = "ACHIEVEMENT_ID_PRO_PILOT";

        // 9
        public const string achievement_warrior_pilot = "ACHIEVEMENT_ID_WARRIOR_PILOT";

        /// <summary>
        /// Sits inside Achievements, so callers write
        /// GameIds.Achievements.leaderboard_gunship_helicopter_battle; being const, the value is
        /// copied into each caller at compile time.
        /// </summary>
        public const string leaderboard_gunship_helicopter_battle = "LEADERBOARD_ID_GUNSHIP_HELICOPTER_BATTLE";
    }
}
