using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Common;

/// <summary>
/// Shows the game's ads: showads on pause and exit, calling_admob when a level ends.
/// </summary>
public class HeyzapAdding : MonoBehaviour, IAdListener {

	private IGoogleMobileAdsBannerClient bannerClient;

	void Awake () {
		bannerClient = GoogleMobileAdsClientFactory.GetGoogleMobileAdsBannerClient(this);
	}

	public void showads () {
		bannerClient.ShowBannerView();
	}

	void calling_admob () {
		bannerClient.ShowBannerView();
	}
}
