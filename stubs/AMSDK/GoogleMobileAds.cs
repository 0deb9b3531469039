// Stand-in for the mobile ads SDK: InterstitialManager only names its two namespaces in usings
// and uses nothing from them, so each namespace holds one empty placeholder type.
namespace GoogleMobileAds
{
	internal static class GoogleMobileAdsPlaceholder
	{
	}
}

namespace GoogleMobileAds.Api
{
	internal static class GoogleMobileAdsApiPlaceholder
	{
	}
}
