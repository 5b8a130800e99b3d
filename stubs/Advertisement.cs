// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ad is ever ready unless a test's
// own call sets ready; Show counts what was shown. Nothing is fetched or displayed.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        /// <summary>Set only by a test's own call.</summary>
        public static bool ready;
        public static int shownCount { get; private set; }

        public static void Initialize(string gameId, bool testMode = false) { }
        public static bool IsReady() { return ready; }
        public static void Show() { shownCount++; }

        internal static void Clear()
        {
            ready = false;
            shownCount = 0;
        }
    }
}
