// Stand-in for the Chartboost ad SDK (ChartboostSDK). Ad services are not rebuilt: an interstitial
// is ready once it was asked to be cached, and showing it prints it and uses it up.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK {
	public sealed class CBLocation {
		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string name;

		CBLocation(string name) { this.name = name; }
		public override string ToString() { return name; }
	}

	public static class Chartboost {
		static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

		public static bool hasInterstitial(CBLocation location) { return cached.Contains(location); }

		public static void cacheInterstitial(CBLocation location) {
			cached.Add(location);
			Debug.Log("[Chartboost] cacheInterstitial: " + location);
		}

		public static void showInterstitial(CBLocation location) {
			if (cached.Remove(location)) Debug.Log("[Chartboost] showInterstitial: " + location);
		}

		internal static void Reset() { cached.Clear(); }
	}
}
