// Stand-in for the ads SDK's AMEvents.Ad calls (cross promo, interstitials): no ads are shown,
// each call only logs what was asked.
using UnityEngine;

namespace AMEvents
{
	public static class Ad
	{
		public static void EnableCross (bool enable)
		{
			Debug.Log ("Ad: EnableCross(" + enable + ")");
		}

		public static class Interstitial
		{
			public static void ShowInterstitial ()
			{
				Debug.Log ("Ad: ShowInterstitial");
			}
		}
	}
}
