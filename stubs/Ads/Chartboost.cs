// Stand-in for the Chartboost SDK (namespace ChartboostSDK), beside the project's own
// src/ChartboostSDK: no ad service is reached. A cache makes the location's interstitial ready,
// and a show of it prints one line.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation ("Default");

		readonly string name;

		CBLocation (string name)
		{
			this.name = name;
		}

		public override string ToString ()
		{
			return name;
		}
	}

	public static class Chartboost
	{
		static readonly HashSet<CBLocation> cached = new HashSet<CBLocation> ();

		public static void cacheInterstitial (CBLocation location)
		{
			cached.Add (location);
		}

		public static void showInterstitial (CBLocation location)
		{
			if (cached.Contains (location))
				Debug.Log ("Chartboost: interstitial shown at " + location);
		}
	}
}
