// Stand-in for the Unity Ads service (UnityEngine.Advertisements): a placement is always ready, and
// showing it prints the placement and calls back with the result (Finished unless a test picks another).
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

		public static bool IsReady(string placementId) { return true; }

		public static void Show(string placementId, ShowOptions options)
		{
			Console.WriteLine("[video ad] " + placementId + ": " + result);
			if (options != null && options.resultCallback != null) options.resultCallback(result);
		}
	}
}
