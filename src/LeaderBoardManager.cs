/// <summary>
/// Two static classes, each exposing an identical leaderboard ID string constant.
/// </summary>
public static class GPGSIds
{
    public const string leaderboard_crazybastketball = "LEADERBOARD_ID_PLACEHOLDER";
}

public static class LeaderBoardManager
{
    public const string leaderboard_crazybastketball = "LEADERBOARD_ID_PLACEHOLDER";
}
