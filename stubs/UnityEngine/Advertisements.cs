// Stand-in for Unity Ads (not the service itself): ads are supported and ready once initialized;
// Show logs the ad and reports it as watched to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public sealed class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		internal static bool initialized;

		public static bool isSupported
		{
			get { return true; }
		}

		public static void Initialize(string appId, bool testMode)
		{
			initialized = true;
		}

		public static bool IsReady()
		{
			return initialized;
		}

		public static void Show()
		{
			Debug.Log("ad shown: interstitial");
		}

		public static void Show(string zoneId, ShowOptions options)
		{
			Debug.Log("ad shown: movie" + (zoneId == null ? string.Empty : " " + zoneId));
			options?.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
