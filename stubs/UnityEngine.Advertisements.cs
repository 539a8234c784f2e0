// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): no ad network; a shown video is always watched to the end.
using System;

namespace UnityEngine.Advertisements {
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement {
        static bool initialized;

        public static void Initialize(string gameId) {
            initialized = true;
        }

        public static bool IsReady(string placementId) {
            // Any placement counts as ready once Initialize has run.
            return initialized;
        }

        public static void Show(string placementId, ShowOptions showOptions) {
            Console.WriteLine("Unity Ads: showing " + placementId);
            showOptions.resultCallback(ShowResult.Finished);
        }
    }
}
