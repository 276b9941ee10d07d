/*
 * Static bridge from Unity to two Android Java classes: the static constructor binds plugin.Config
 * and plugin.Utility once, Init calls Config directly on the calling thread, and each other call
 * is posted through RunOnUiThread; ShowPurchaseLog casts that call's return value to int.
 */
using UnityEngine;
using bririlin.unity.ui;

namespace native
{
	public static class AppPlugin
	{
		private static AndroidJavaClass Config;
		private static AndroidJavaClass Utility;

		static AppPlugin ()
		{
			// Created once before first use; each method then calls static Java methods by name on
			// these objects.
			Config = new AndroidJavaClass ("plugin.Config");
			Utility = new AndroidJavaClass ("plugin.Utility");
		}

		public static void Init (int language, bool log, string licenseKey)
		{
			Config.CallStatic ("init", language, log, licenseKey);
		}

		public static void Finish ()
		{
			IApplication.GetCurrentApp ().RunOnUiThread (delegate() {
				Config.CallStatic ("finish");
			}, true);
		}

		public static void TrackPageView (bool packageName, string id, string url)
		{
			IApplication.GetCurrentApp ().RunOnUiThread (delegate() {
				Utility.CallStatic ("trackPageView", packageName, id, url);
			}, true);
		}

		public static void DispatchPageView ()
		{
			IApplication.GetCurrentApp ().RunOnUiThread (delegate() {
				Utility.CallStatic ("dispatchPageView");
			}, true);
		}

		public static int ShowPurchaseLog (string title, int num, string text, bool log)
		{
			return (int)IApplication.GetCurrentApp ().RunOnUiThread (delegate() {
				return Utility.CallStatic<int> ("showPurchaseLog", title, num, text, log);
			}, true);
		}

		public static void LaunchMailer (string subject, string text)
		{
			IApplication.GetCurrentApp ().RunOnUiThread (delegate() {
				Utility.CallStatic ("launchMailer", subject, text);
			}, true);
		}
	}
}
