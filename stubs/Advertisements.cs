// Plain stand-in of the engine's ad service (UnityEngine.Advertisements): it plays no ad and
// reports every shown ad as finished.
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
		internal static bool initialized;

		public static void Initialize(string gameId, bool testMode) { initialized = true; }

		/// <summary>True once initialized.</summary>
		public static bool IsReady(string placementId) { return initialized; }

		public static void Show(string placementId, ShowOptions options)
		{
			if (options != null && options.resultCallback != null)
				options.resultCallback(ShowResult.Finished);
		}
	}
}
