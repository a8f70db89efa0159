// Stand-in for the Heyzap ad service's SDK (namespace Heyzap), which no package registry serves.
// It shows no ads: it keeps which ad would be on screen, prints it, and tells the display listener.
using System;
using System.Collections.Generic;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public static bool started { get; private set; }
		// The kind of ad on screen, or null.
		public static string showing { get; private set; }
		public static readonly List<string> shown = new List<string>();

		public static void start(string publisherId, int options)
		{
			started = true;
			Console.WriteLine("HeyzapAds.start " + publisherId);
		}

		// The back key closes the ad on screen; false when there is none.
		public static bool onBackPressed()
		{
			if (showing == null)
				return false;
			Console.WriteLine("HeyzapAds: " + showing + " hidden");
			if (showing == "interstitial")
				HZInterstitialAd.listener?.Invoke("hide", "");
			showing = null;
			return true;
		}

		internal static bool Show(string kind)
		{
			if (!started)
				return false;
			showing = kind;
			shown.Add(kind);
			Console.WriteLine("HeyzapAds: " + kind + " shown");
			return true;
		}

		internal static void Reset()
		{
			started = false;
			showing = null;
			shown.Clear();
			HZInterstitialAd.listener = null;
			HZIncentivizedAd.available = false;
		}
	}

	public class HZInterstitialAd
	{
		public delegate void AdDisplayListener(string adState, string adTag);

		public static AdDisplayListener listener { get; internal set; }

		public static void setDisplayListener(AdDisplayListener displayListener) { listener = displayListener; }

		public static void show()
		{
			if (HeyzapAds.Show("interstitial"))
				listener?.Invoke("show", "");
		}
	}

	public class HZIncentivizedAd
	{
		internal static bool available;

		public static void fetch() { available = true; }

		public static bool isAvailable() => available;

		public static void show()
		{
			if (available && HeyzapAds.Show("incentivized"))
				available = false;
		}
	}
}
