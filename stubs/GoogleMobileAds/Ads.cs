// Stand-in for the mobile ad plugin (GoogleMobileAds.Api): there is no ad network here, so a loaded
// ad is blank, and Show and Hide print one line (which ad, where) so that a run shows what a player
// would see.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public int Width { get; private set; }
		public int Height { get; private set; }
		public string Name { get; private set; }
		AdSize(string name, int width, int height) { Name = name; Width = width; Height = height; }

		public static readonly AdSize SmartBanner = new AdSize("SmartBanner", 0, 50);
		public static readonly AdSize MediumRectangle = new AdSize("MediumRectangle", 300, 250);
	}

	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";
		public List<string> TestDevices { get; private set; }

		public class Builder
		{
			readonly List<string> testDevices = new List<string>();
			public Builder AddTestDevice(string deviceId) { testDevices.Add(deviceId); return this; }
			public AdRequest Build() { return new AdRequest { TestDevices = new List<string>(testDevices) }; }
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class CustomNativeEventArgs : EventArgs { }

	public class BannerView
	{
		readonly string adUnitId;
		readonly AdSize size;
		readonly AdPosition position;
		public bool IsLoaded { get; private set; }
		public bool IsShown { get; private set; }

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			size = adSize;
			this.position = position;
		}

		public void LoadAd(AdRequest request) { IsLoaded = true; }

		public void Show()
		{
			IsShown = true;
			Console.WriteLine("[ad] show " + size.Name + " at " + position);
		}

		public void Hide()
		{
			IsShown = false;
			Console.WriteLine("[ad] hide " + size.Name + " at " + position);
		}

		public void Destroy() { IsLoaded = IsShown = false; }
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;
		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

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
