// Stand-in for Unity Ads' Advertisement: supported, ready once initialized; Show plays a blank ad
// and reports Finished in a later frame. Only a test's own call (NextResult, NextReady) makes the
// next ad end otherwise or not be ready.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        private static bool initialized;

        public static bool debugMode { get; set; }

        public static bool isSupported
        {
            get { return true; }
        }

        /// <summary>Stand-in only: how the next shown ad ends (null: Finished); cleared by Show.</summary>
        public static ShowResult? NextResult { get; set; }

        /// <summary>Stand-in only: false makes the next IsReady() answer false; set back to true by IsReady.</summary>
        public static bool NextReady { get; set; } = true;

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
        }

        public static bool IsReady()
        {
            var ready = initialized && NextReady;
            NextReady = true;
            return ready;
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            var result = initialized ? NextResult ?? ShowResult.Finished : ShowResult.Failed;
            NextResult = null;
            Host.Print($"Unity Ads: showing {placementId}" + (initialized ? " (blank ad)" : ", not initialized"));
            Host.After(() =>
            {
                Host.Print($"Unity Ads: {placementId} {result}");
                showOptions?.resultCallback?.Invoke(result);
            });
        }
    }
}
