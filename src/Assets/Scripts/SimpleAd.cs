/*
 * Shows a Unity ad only when one is ready and "RemovedAds" reads 0.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public static class SimpleAd {
	public static void ShowAd()  {
		if (Advertisement.IsReady() && PlayerPrefs.GetInt("RemovedAds") == 0) {
			Advertisement.Show();
		}
	}
}
