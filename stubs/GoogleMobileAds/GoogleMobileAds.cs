// Stand-in for the Google Mobile Ads plug-in: banners and interstitials print what a phone would show.
using System;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Bottom }

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView
	{
		readonly string adUnitId;
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) { Console.WriteLine("[banner] loaded " + adUnitId); }
		public void Hide() { Console.WriteLine("[banner] hidden"); }
	}

	/// <summary>Loaded once LoadAd has been called.</summary>
	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;
		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) { loaded = true; Console.WriteLine("[interstitial] loaded " + adUnitId); }
		public bool IsLoaded() { return loaded; }
		public void Show() { Console.WriteLine("[interstitial] shown " + adUnitId); }
	}
}
