// Stand-in for Unity Ads (UnityEngine.Advertisements), not Unity's code: an ad service that is not
// rebuilt here. Each call prints one line; an ad is always ready, and the user watches it to the end.
using System;

namespace UnityEngine.Advertisements {

	public enum ShowResult { Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static bool IsReady (string placementId) {
			Debug.Log ("[Advertisement] IsReady " + placementId);
			return true;
		}

		public static void Show (string placementId, ShowOptions showOptions) {
			Debug.Log ("[Advertisement] Show " + placementId);
			showOptions.resultCallback (ShowResult.Finished);
		}
	}
}
