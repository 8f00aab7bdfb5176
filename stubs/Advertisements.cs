// Stand-in for Unity's ads service (UnityEngine.Advertisements): always ready, counts the ads shown and reports every rewarded ad as watched to the end.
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
		public static int shown;
		public static bool IsReady() => true;
		public static void Show() => shown++;

		public static void Show(string placementId, ShowOptions options)
		{
			shown++;
			options.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
