// Stand-in for the mobile ads plug-in (not the ad service): no ad is fetched or shown to anyone. A load makes
// the ad ready at once; showing a ready rewarded video rewards the player and uses the ad up.
using System;

namespace GoogleMobileAds.Api
{
	public enum AdPosition
	{
		Top,
		Bottom
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class Reward : EventArgs
	{
		public string Type { get; set; }
		public double Amount { get; set; }
	}

	public class BannerView
	{
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<EventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		public bool IsLoaded { get; private set; }
		public bool IsShown { get; private set; }

		public BannerView(string adUnitId, AdSize size, AdPosition position)
		{
		}

		public void LoadAd(AdRequest request)
		{
			IsLoaded = true;
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public void Show() => IsShown = true;

		public void Hide() => IsShown = false;
	}

	public class RewardBasedVideoAd
	{
		public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<Reward> OnAdRewarded;

		string loadedUnit;

		public void LoadAd(AdRequest request, string adUnitId) => loadedUnit = adUnitId;

		public bool IsLoaded() => loadedUnit != null;

		// A ready video plays to its end and rewards; one not ready fails as the service would.
		public void Show()
		{
			if (loadedUnit == null)
			{
				OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No ad loaded" });
				return;
			}
			loadedUnit = null;
			OnAdRewarded?.Invoke(this, new Reward { Type = "lives", Amount = 1 });
		}
	}
}
