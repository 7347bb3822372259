// Stand-in for the Chartboost plug-in, not Chartboost's code: an ad service that is not rebuilt here.
// Each call prints one line. A cached ad is there at once; a shown ad is closed by the user at once,
// and cached again when ads cache themselves.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK {

	public class CBLocation {
		public static CBLocation GameOver = new CBLocation ("GameOver");
		public static CBLocation HomeScreen = new CBLocation ("HomeScreen");
		string _name;

		CBLocation (string name) {
			_name = name;
		}

		public override string ToString () {
			return _name;
		}
	}

	public static class Chartboost {
		// The user closes every ad: it is never dismissed or clicked.
#pragma warning disable 0067
		public static event Action<CBLocation> didDismissInterstitial;
		public static event Action<CBLocation> didClickInterstitial;
#pragma warning restore 0067
		public static event Action<CBLocation> didCloseInterstitial;
		static bool _autoCache;
		static HashSet<CBLocation> _cached = new HashSet<CBLocation> ();

		public static void setAutoCacheAds (bool autoCacheAds) {
			Debug.Log ("[Chartboost] setAutoCacheAds " + autoCacheAds);
			_autoCache = autoCacheAds;
		}

		public static void cacheInterstitial (CBLocation location) {
			Debug.Log ("[Chartboost] cacheInterstitial " + location);
			_cached.Add (location);
		}

		public static bool hasInterstitial (CBLocation location) {
			Debug.Log ("[Chartboost] hasInterstitial " + location);
			return _cached.Contains (location);
		}

		public static void showInterstitial (CBLocation location) {
			Debug.Log ("[Chartboost] showInterstitial " + location);
			if (!_cached.Remove (location)) return;
			if (didCloseInterstitial != null) didCloseInterstitial (location);
			if (_autoCache) cacheInterstitial (location);
		}
	}
}
