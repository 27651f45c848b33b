// Stand-in for Unity's ad service (UnityEngine.Advertisements). The service is not reachable here:
// no ad is ready unless a test sets ready, and Show reports the result that a test set. Nothing
// else grants a reward.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		// Set by a test only.
		public static bool ready;
		public static ShowResult result = ShowResult.Failed;
		// How many ads were shown, for the host to read.
		public static int shown { get; private set; }

		public static void Initialize(string gameId, bool testMode) { }

		public static bool IsReady() => ready;

		public static void Show() => shown++;

		public static void Show(string placementId, ShowOptions showOptions)
		{
			shown++;
			showOptions?.resultCallback?.Invoke(result);
		}

		internal static void Reset()
		{
			ready = false;
			result = ShowResult.Failed;
			shown = 0;
		}
	}
}
