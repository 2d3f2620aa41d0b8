// Stand-in for Unity Ads (UnityEngine.Monetization), an ad service: once started every placement is
// ready; a show prints the ad, uses the placement up and reports the view finished.
using System;
using System.Collections.Generic;

namespace UnityEngine.Monetization
{
    public enum ShowResult { Finished, Skipped, Failed }
    public delegate void ShowAdFinishCallback(ShowResult result);

    public class PlacementContent
    {
        protected readonly string placementId;
        internal PlacementContent(string placementId) { this.placementId = placementId; }
    }

    public class ShowAdPlacementContent : PlacementContent
    {
        internal ShowAdPlacementContent(string placementId) : base(placementId) { }

        public void Show(ShowAdFinishCallback callback = null)
        {
            Monetization.used.Add(placementId);
            Console.WriteLine("[ads] Unity ad shown: " + placementId);
            // The callback fires at once with Finished. Unity Ads reports the result only after
            // the ad closes, and that result may be Skipped or Failed.
            callback?.Invoke(ShowResult.Finished);
        }
    }

    public static class Monetization
    {
        static bool started;
        internal static readonly HashSet<string> used = new HashSet<string>();

        public static void Initialize(string gameId, bool testMode)
        {
            started = true;
            used.Clear();
        }

        public static bool IsReady(string placementId) { return started && !used.Contains(placementId); }

        public static PlacementContent GetPlacementContent(string placementId)
        {
            return IsReady(placementId) ? new ShowAdPlacementContent(placementId) : null;
        }
    }
}
