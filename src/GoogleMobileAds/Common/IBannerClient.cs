/*
 * Defines what a banner ad client must provide: events for loading, load failure, opening, closing
 * and leaving the application, plus operations to create, load, show, hide and destroy a single
 * banner view placed at an AdPosition.
 */
using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	internal interface IBannerClient
	{
		event EventHandler<EventArgs> OnAdLoaded;

		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		
		event EventHandler<EventArgs> OnAdOpening;
		
		event EventHandler<EventArgs> OnAdClosed;
		
		event EventHandler<EventArgs> OnAdLeavingApplication;

		void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

		void LoadAd(AdRequest request);
	
		void ShowBannerView();

		void HideBannerView();

		void DestroyBannerView();
	}
}
