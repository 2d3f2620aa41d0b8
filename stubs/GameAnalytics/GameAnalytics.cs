// Stand-in for GameAnalytics (GameAnalyticsSDK), an analytics service: starting it only says so.
namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static void Initialize() { System.Console.WriteLine("[analytics] GameAnalytics started"); }
    }
}
