// Stand-in for the Google Mobile Ads plug-in (AdMob), not Google's code: an ad service that is not
// rebuilt here. Each call prints one line.
using UnityEngine;

namespace GoogleMobileAds.Api {

	public class AdSize {
		public static AdSize Banner = new AdSize (320, 50);
		int _width, _height;

		public AdSize (int width, int height) {
			_width = width;
			_height = height;
		}

		public override string ToString () {
			return _width + "x" + _height;
		}
	}

	public enum AdPosition { Bottom }

	public class AdRequest {
		public class Builder {
			public AdRequest Build () {
				return new AdRequest ();
			}
		}
	}

	public class InterstitialAd {
	}

	public class BannerView {
		string _adUnitId;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) {
			_adUnitId = adUnitId;
			Debug.Log ("[BannerView] new " + adUnitId + " " + adSize + " " + position);
		}

		public void LoadAd (AdRequest request) {
			Debug.Log ("[BannerView] LoadAd " + _adUnitId);
		}

		public void Show () {
			Debug.Log ("[BannerView] Show " + _adUnitId);
		}

		public void Hide () {
			Debug.Log ("[BannerView] Hide " + _adUnitId);
		}
	}
}
