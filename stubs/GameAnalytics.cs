// Stand-in for the GameAnalytics SDK (GameAnalyticsSDK): an analytics service, not rebuilt here.
// Each event is printed.
using System;

namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus
    {
        Undefined,
        Start,
        Complete,
        Fail
    }

    public static class GameAnalytics
    {
        public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01, string progression02, string progression03, int score) =>
            Console.WriteLine($"Analytics: {progressionStatus} {progression01} {progression02} {progression03} {score}");
    }
}
