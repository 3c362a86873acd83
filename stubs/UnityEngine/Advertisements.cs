// Stand-in for the ad service (UnityEngine.Advertisements): no ad is fetched or shown. Once
// initialised, an ad is always ready and ends at once as finished; isShowing is whether an ad is
// on screen, which only the host sets.
using System;

namespace UnityEngine.Advertisements {

	public enum ShowResult {
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions {

		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {

		static bool initialized;
		public static bool isShowing;

		public static void Initialize (string gameId, bool testMode) {
			initialized = true;
		}

		public static bool IsReady (string placementId) {
			return initialized;
		}

		public static void Show (string placementId, ShowOptions showOptions) {
			showOptions.resultCallback (ShowResult.Finished);
		}
	}
}
