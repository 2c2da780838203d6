// Stand-in for the Google Mobile Ads plugin (an ad service, not available here): it shows no ad. It
// keeps whether the banner would be shown and counts the interstitials shown and requested.
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
	}

	public class AdRequest
	{
	}
}

public class GoogleMobileAdsDemoScript
{
	public static bool bannerShown;
	public static int interstitialsShown;
	public static int interstitialsRequested;

	public static void ShowBanner() { bannerShown = true; }
	public static void HideBanner() { bannerShown = false; }
	public static void ShowInterstitial() { interstitialsShown++; }
	public static void RequestInterstitial() { interstitialsRequested++; }
}
