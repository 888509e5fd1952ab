// Stand-in for the mobile ad network's Unity plugin (GoogleMobileAds.Api): no ads are fetched or
// shown. A load succeeds at once unless the ad unit id is empty; what is shown is logged.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public Builder AddTestDevice(string deviceId) => this;
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class Reward : EventArgs
	{
		public double Amount { get; set; }
	}

	public class BannerView
	{
		/// <summary>The last banner made, for the host.</summary>
		public static BannerView last;
		public readonly string ad_unit_id;
		public bool showing, destroyed;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			ad_unit_id = adUnitId;
			last = this;
		}

		public void LoadAd(AdRequest request)
		{
		}

		public void Show()
		{
			showing = true;
			Debug.Log("[ads] banner shown");
		}

		public void Hide()
		{
			showing = false;
			Debug.Log("[ads] banner hidden");
		}

		public void Destroy()
		{
			showing = false;
			destroyed = true;
			Debug.Log("[ads] banner destroyed");
		}
	}

	public class InterstitialAd
	{
		/// <summary>The last interstitial made, for the host.</summary>
		public static InterstitialAd last;
		public readonly string ad_unit_id;
		public int shows;
		bool loaded;

		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public InterstitialAd(string adUnitId)
		{
			ad_unit_id = adUnitId;
			last = this;
		}

		public void LoadAd(AdRequest request)
		{
			loaded = ad_unit_id != "";
			if (!loaded)
				OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "no ad unit" });
		}

		public bool IsLoaded() => loaded;

		/// <summary>Spends the ad; the viewer closes it at once.</summary>
		public void Show()
		{
			if (!loaded)
				return;
			loaded = false;
			shows++;
			Debug.Log("[ads] interstitial shown");
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}
	}

	public class RewardBasedVideoAd
	{
		public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();
		/// <summary>Each ad unit's reward, a setting of the unit that the host sets.</summary>
		public static readonly Dictionary<string, Reward> unit_rewards = new Dictionary<string, Reward>();
		string loaded_unit;

		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdStarted, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<Reward> OnAdRewarded;

		public void LoadAd(AdRequest request, string adUnitId)
		{
			if (string.IsNullOrEmpty(adUnitId))
			{
				OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "no ad unit" });
				return;
			}
			loaded_unit = adUnitId;
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public bool IsLoaded() => loaded_unit != null;

		/// <summary>Plays the video through: opening, started, rewarded, closed; the ad is spent.</summary>
		public void Show()
		{
			if (loaded_unit == null)
				return;
			unit_rewards.TryGetValue(loaded_unit, out Reward reward);
			loaded_unit = null;
			Debug.Log("[ads] video shown");
			OnAdOpening?.Invoke(this, EventArgs.Empty);
			OnAdStarted?.Invoke(this, EventArgs.Empty);
			OnAdRewarded?.Invoke(this, reward ?? new Reward { Amount = 0 });
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}
	}
}
