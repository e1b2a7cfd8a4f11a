/*
 * Supplies the banner ad client, always an AndroidBannerClient wrapping the given listener.
 */
using GoogleMobileAds.Common;
using GoogleMobileAds.Android;
namespace GoogleMobileAds
{
    internal class GoogleMobileAdsClientFactory
    {
        internal static IGoogleMobileAdsBannerClient GetGoogleMobileAdsBannerClient(IAdListener listener)
        {

                return new AndroidBannerClient(listener);
         
        }

    }
}
