using GameAnalyticsSDK;

public static class Constant
{
    public static class TAG
    {
        public const string PLAYER = "Player";
        public const string HUD = "HUD";
        public const string MANAGER = "Manager";
        public const string PLAYER_CAM = "PlayerCam";
        public const string ENEMY = "Enemy";
        public const string HIDE_COl = "HideCol";
    }

    /// <summary>
    /// The chosen episode, 1 until one is chosen.
    /// </summary>
    public static int CurrEP = 1;
    public static int CurrLevel;

    /// <summary>
    /// A level to replay instead of the saved one, 0 for none.
    /// </summary>
    public static int ReplayLevel = 0;

    public static void LogProgressionEvent(GAProgressionStatus status, string progression01, string progression02, string progression03, int score)
    {
        GameAnalytics.NewProgressionEvent(status, progression01, progression02, progression03, score);
    }
}
