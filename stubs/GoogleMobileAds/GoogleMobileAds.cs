// Stand-in for the AdMob plug-in's banner client interfaces (GoogleMobileAds.Common) and its
// Android client (GoogleMobileAds.Android): showing a banner prints one line; nothing goes over the network.
using UnityEngine;

namespace GoogleMobileAds.Common
{
	public interface IAdListener
	{
	}

	public interface IGoogleMobileAdsBannerClient
	{
		void ShowBannerView();
	}
}

namespace GoogleMobileAds.Android
{
	using GoogleMobileAds.Common;

	public class AndroidBannerClient : IGoogleMobileAdsBannerClient
	{
		readonly IAdListener listener;

		public AndroidBannerClient(IAdListener listener)
		{
			this.listener = listener;
		}

		public void ShowBannerView()
		{
			EngineHost.Log("ad: banner shown");
		}
	}
}
