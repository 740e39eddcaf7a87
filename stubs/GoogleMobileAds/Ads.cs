// Stand-in for the mobile ad plugin (GoogleMobileAds.Api): there is no ad network here, so a loaded
// ad is blank, and Show and Hide print one line (which ad, where) so that a run shows what a player
// would see.
using System;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public string Name { get; private set; }
		AdSize(string name) { Name = name; }

		public static readonly AdSize SmartBanner = new AdSize("SmartBanner");
		public static readonly AdSize MediumRectangle = new AdSize("MediumRectangle");
	}

	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";

		public class Builder
		{
			public Builder AddTestDevice(string deviceId) { return this; }
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs { }

	public class CustomNativeEventArgs : EventArgs { }

	public class BannerView
	{
		readonly AdSize size;
		readonly AdPosition position;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			size = adSize;
			this.position = position;
		}

		public void LoadAd(AdRequest request) { }
		public void Show() { Console.WriteLine("[ad] show " + size.Name + " at " + position); }
		public void Hide() { Console.WriteLine("[ad] hide " + size.Name + " at " + position); }
		public void Destroy() { }
	}

	public class InterstitialAd
	{
		bool loaded;
		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd(string adUnitId) { }

		public void LoadAd(AdRequest request) { loaded = true; }
		public bool IsLoaded() { return loaded; }

		/// <summary>Shows the blank full-screen ad; the player closes it at once, which raises OnAdClosed.</summary>
		public void Show()
		{
			if (!loaded) return;
			Console.WriteLine("[ad] show Interstitial full screen");
			loaded = false;
			Console.WriteLine("[ad] close Interstitial");
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}

		public void Destroy() { loaded = false; }
	}
}
