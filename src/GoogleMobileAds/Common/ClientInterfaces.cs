/*
 * Internal client contracts for ad loaders, banners and custom native template ads.
 */
using System;
using System.Collections.Generic;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	/// <summary>
	/// Load results arrive through the events, since LoadAd returns nothing.
	/// </summary>
	internal interface IAdLoaderClient
	{
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

		void LoadAd (AdRequest request);
	}

	/// <summary>
	/// Banners are created with a unit id, size and position, then loaded, shown, hidden or
	/// destroyed; lifecycle changes arrive as events.
	/// </summary>
	internal interface IBannerClient
	{
		event EventHandler<EventArgs> OnAdLoaded;

		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		event EventHandler<EventArgs> OnAdOpening;

		event EventHandler<EventArgs> OnAdClosed;

		event EventHandler<EventArgs> OnAdLeavingApplication;

		void CreateBannerView (string adUnitId, AdSize adSize, AdPosition position);

		void LoadAd (AdRequest request);

		void ShowBannerView ();

		void HideBannerView ();

		void DestroyBannerView ();
	}

	/// <summary>
	/// Template assets are read by string key: images as raw bytes, text as strings.
	/// </summary>
	internal interface ICustomNativeTemplateClient
	{
		string GetTemplateId ();

		byte[] GetImageByteArray (string key);

		List<string> GetAvailableAssetNames ();

		string GetText (string key);

		void PerformClick (string assetName);

		void RecordImpression ();
	}
}
