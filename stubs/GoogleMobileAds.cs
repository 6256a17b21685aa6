// Stand-in for the mobile ads service, which can't be had here: no network and no ad. An ad loads
// at once; showing it writes a line and closes it, as a user closing it would.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public Builder AddTestDevice(string deviceId) { return this; }
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class InterstitialAd
	{
		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<EventArgs> AdClosed;
		string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			if (AdLoaded != null) AdLoaded(this, EventArgs.Empty);
		}

		public bool IsLoaded() { return loaded; }

		public void Show()
		{
			loaded = false;
			Console.WriteLine("Interstitial ad shown: " + adUnitId);
			if (AdClosed != null) AdClosed(this, EventArgs.Empty);
		}

		public void Destroy() { loaded = false; }
	}
}
