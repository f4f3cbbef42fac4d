// Stand-in for the ad service (UnityEngine.Advertisements): shows nothing, prints the placement
// and reports that the viewer watched it to the end. A test may set another result.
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
		/// <summary>What the next shown ad reports.</summary>
		public static ShowResult NextResult = ShowResult.Finished;

		public static bool IsReady(string placementId) { return true; }

		public static void Show(string placementId, ShowOptions options)
		{
			Console.WriteLine("[ad] " + placementId);
			if (options != null && options.resultCallback != null) options.resultCallback(NextResult);
		}
	}
}
