// Stand-in for the Google Mobile Ads SDK (namespace GoogleMobileAds.Api), beside the project's own
// src/GoogleMobileAds: no ad service is reached. A load makes an ad ready, and a show of a ready
// ad prints one line naming the network and what it showed.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public class AdRequest
	{
		public class Builder
		{
			public Builder TagForChildDirectedTreatment (bool tag)
			{
				return this;
			}

			public AdRequest Build ()
			{
				return new AdRequest ();
			}
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
	}

	public class CustomNativeEventArgs : EventArgs
	{
	}

	public class BannerView
	{
		readonly AdPosition position;
		bool loaded;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
			this.position = position;
		}

		public void LoadAd (AdRequest request)
		{
			loaded = true;
		}

		public void Show ()
		{
			if (loaded)
				Debug.Log ("AdMob: banner shown at " + position);
		}

		public void Hide ()
		{
			Debug.Log ("AdMob: banner hidden");
		}
	}

	public class InterstitialAd
	{
		bool loaded;

		public InterstitialAd (string adUnitId)
		{
		}

		public void LoadAd (AdRequest request)
		{
			loaded = true;
		}

		public void Show ()
		{
			if (loaded)
				Debug.Log ("AdMob: interstitial shown");
		}
	}
}
