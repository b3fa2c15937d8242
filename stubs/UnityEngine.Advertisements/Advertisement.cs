// Stand-in for the Unity Ads service (not the service itself): there is no ad network. Show shows
// nothing and hands the result that the stand-in holds to resultCallback at once: Finished unless a
// test sets another.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static ShowResult result = ShowResult.Finished;
		// The placement of the last Show, null for the default placement.
		public static string placementShown;

		public static void Initialize (string gameId, bool testMode) { }

		public static void Show (string placementId, ShowOptions showOptions)
		{
			placementShown = placementId;
			showOptions.resultCallback?.Invoke (result);
		}
	}
}
