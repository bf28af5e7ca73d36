/// <summary>
/// Holds the achievement and leaderboard ID strings as compile-time constants, one for each
/// achievement plus a single leaderboard, so callers refer to them by name instead of repeating the
/// raw strings.
/// </summary>
public static class GPGSIds
{

    public const string achievement_plane_soldier = "ACHIEVEMENT_PLANE_SOLDIER_ID";
    public const string leaderboard_gunship_helicopter_battle = "LEADERBOARD_GUNSHIP_HELICOPTER_BATTLE_ID";
    public const string achievement_pro_flight_handler = "ACHIEVEMENT_PRO_FLIGHT_HANDLER_ID";
    public const string achievement_warrior_pilot = "ACHIEVEMENT_WARRIOR_PILOT_ID";
    public const string achievement_pro_pilot = "ACHIEVEMENT_PRO_PILOT_ID";
    public const string achievement_master_of_destruction = "ACHIEVEMENT_MASTER_OF_DESTRUCTION_ID";
    public const string achievement_destructive_pilot = "ACHIEVEMENT_DESTRUCTIVE_PILOT_ID";
    public const string achievement_flight_pro = "ACHIEVEMENT_FLIGHT_PRO_ID";
    public const string achievement_fighter_pilot = "ACHIEVEMENT_FIGHTER_PILOT_ID";
    public const string achievement_beginner_pilot = "ACHIEVEMENT_BEGINNER_PILOT_ID";
}
