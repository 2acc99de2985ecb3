/// <summary>
/// Holds string identifiers as compile-time constants, one per leaderboard or achievement, for
/// callers to pass wherever such an identifier is needed. The class has no state or methods. Its
/// sixteen leaderboard_ranking fields and sixteen leaderboard_level fields cover the numbers 1
/// through 16, and its ten achievement fields follow no number scheme. Because the fields are
/// const, each value is copied into calling assemblies at build time, so a changed value reaches
/// another assembly only after that assembly is rebuilt.
/// </summary>
public static class GPGSIds
{
    /// <summary>
    /// Fields are declared out of numeric order; callers reach const fields by name, so reordering
    /// or grouping them changes nothing at run time.
    /// </summary>
    public const string leaderboard_ranking_16 = "LEADERBOARD_RANKING_16_ID";
    public const string leaderboard_level_12 = "LEADERBOARD_LEVEL_12_ID";
    public const string leaderboard_level_11 = "LEADERBOARD_LEVEL_11_ID";
    /// <summary>
    /// The trailing underscore in this name and in achievement_100_medals_ is part of the
    /// identifier, so callers must write it as well.
    /// </summary>
    public const string achievement_10_medals_ = "ACHIEVEMENT_10_MEDALS_ID";
    public const string leaderboard_level_13 = "LEADERBOARD_LEVEL_13_ID";
    public const string leaderboard_ranking_13 = "LEADERBOARD_RANKING_13_ID";
    public const string achievement_50_stars = "ACHIEVEMENT_50_STARS_ID";
    public const string leaderboard_ranking_14 = "LEADERBOARD_RANKING_14_ID";
    public const string achievement_100_medals_ = "ACHIEVEMENT_100_MEDALS_ID";
    public const string leaderboard_ranking_15 = "LEADERBOARD_RANKING_15_ID";
    public const string achievement_second_world = "ACHIEVEMENT_SECOND_WORLD_ID";
    public const string leaderboard_level_16 = "LEADERBOARD_LEVEL_16_ID";
    public const string leaderboard_ranking_6 = "LEADERBOARD_RANKING_6_ID";
    public const string leaderboard_level_10 = "LEADERBOARD_LEVEL_10_ID";
    public const string achievement_3_stars = "ACHIEVEMENT_3_STARS_ID";
    public const string leaderboard_ranking_11 = "LEADERBOARD_RANKING_11_ID";
    public const string achievement_first_medal = "ACHIEVEMENT_FIRST_MEDAL_ID";
    public const string leaderboard_ranking_12 = "LEADERBOARD_RANKING_12_ID";
    public const string achievement_first_world = "ACHIEVEMENT_FIRST_WORLD_ID";
    public const string leaderboard_level_14 = "LEADERBOARD_LEVEL_14_ID";
    public const string leaderboard_level_15 = "LEADERBOARD_LEVEL_15_ID";
    public const string achievement_gold_coin_retainer = "ACHIEVEMENT_GOLD_COIN_RETAINER_ID";
    public const string leaderboard_ranking_5 = "LEADERBOARD_RANKING_5_ID";
    public const string leaderboard_ranking_4 = "LEADERBOARD_RANKING_4_ID";
    public const string leaderboard_ranking_3 = "LEADERBOARD_RANKING_3_ID";
    public const string leaderboard_ranking_2 = "LEADERBOARD_RANKING_2_ID";
    /// <summary>
    /// No lookup by number exists here, so code that picks a leaderboard from a level number must
    /// do its own mapping, for example level 3 to leaderboard_level_3.
    /// </summary>
    public const string leaderboard_ranking_1 = "LEADERBOARD_RANKING_1_ID";
    public const string achievement_third_world = "ACHIEVEMENT_THIRD_WORLD_ID";
    public const string leaderboard_ranking_10 = "LEADERBOARD_RANKING_10_ID";
    public const string leaderboard_ranking_9 = "LEADERBOARD_RANKING_9_ID";
    public const string leaderboard_ranking_8 = "LEADERBOARD_RANKING_8_ID";
    public const string leaderboard_ranking_7 = "LEADERBOARD_RANKING_7_ID";
    public const string achievement_100_stars = "ACHIEVEMENT_100_STARS_ID";
    public const string leaderboard_level_3 = "LEADERBOARD_LEVEL_3_ID";
    public const string leaderboard_level_2 = "LEADERBOARD_LEVEL_2_ID";
    public const string leaderboard_level_1 = "LEADERBOARD_LEVEL_1_ID";
    public const string leaderboard_level_7 = "LEADERBOARD_LEVEL_7_ID";
    public const string leaderboard_level_6 = "LEADERBOARD_LEVEL_6_ID";
    public const string leaderboard_level_5 = "LEADERBOARD_LEVEL_5_ID";
    public const string leaderboard_level_4 = "LEADERBOARD_LEVEL_4_ID";
    public const string leaderboard_level_9 = "LEADERBOARD_LEVEL_9_ID";
    public const string leaderboard_level_8 = "LEADERBOARD_LEVEL_8_ID";
}
