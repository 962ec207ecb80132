// Stand-ins for Google Mobile Ads (AdMob) and Google Play Games, which can't be had here: an ad
// that is shown prints one line saying what the player would see.
using System;

namespace GoogleMobileAds.Api {

	public class AdRequest {

		public class Builder {

			public AdRequest Build () {
				return new AdRequest ();
			}
		}
	}

	public class AdSize {

		public static readonly AdSize Banner = new AdSize ();
	}

	public enum AdPosition { Bottom };

	/// <summary>
	/// A full-screen ad: LoadAd loads it at once, Show shows it and uses it up.
	/// </summary>
	public class InterstitialAd {

		bool loaded;

		public InterstitialAd (string adUnitId) {
		}

		public void LoadAd (AdRequest request) {
			loaded = true;
		}

		public bool IsLoaded () {
			return loaded;
		}

		public void Show () {
			if (loaded)
				Console.WriteLine ("ad: a full-screen interstitial");
			loaded = false;
		}

		public void Destroy () {
			loaded = false;
		}
	}

	/// <summary>
	/// A banner shows as soon as it has loaded.
	/// </summary>
	public class BannerView {

		AdPosition position;
		bool shown;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) {
			this.position = position;
		}

		public void LoadAd (AdRequest request) {
			Show ();
		}

		public void Show () {
			if (!shown)
				Console.WriteLine ("ad: a banner at the " + position);
			shown = true;
		}
	}
}

namespace GooglePlayGames {

	/// <summary>
	/// Only the namespace is used.
	/// </summary>
	class Placeholder {
	}
}
