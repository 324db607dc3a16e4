// Stand-in for the Chartboost ad SDK: no network and no ads, only printed lines. A show uses the
// interstitial cached for that location, if any.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation HomeScreen = new CBLocation("HomeScreen");

		string location;

		CBLocation(string location)
		{
			this.location = location;
		}

		public override string ToString()
		{
			return location;
		}
	}

	public static class Chartboost
	{
		internal static HashSet<CBLocation> Cached = new HashSet<CBLocation>();

		public static void cacheInterstitial(CBLocation location)
		{
			Cached.Add(location);
			Engine.Print("ad: cached interstitial at " + location);
		}

		public static void showInterstitial(CBLocation location)
		{
			if (Cached.Remove(location))
			{
				Engine.Print("ad: shown interstitial at " + location);
			}
			else
			{
				Engine.Print("ad: no interstitial ready at " + location);
			}
		}
	}
}
