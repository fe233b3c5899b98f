using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobBannerAds : MonoBehaviour {

	private BannerView _bannerView;
	public string _AndroidAdMobBanner;
	public string _IphoneAdMobBanner;

	private void RequestBanner()
	{
		#if UNITY_ANDROID
		string _adUnitID = _AndroidAdMobBanner;
		#elif UNITY_IPHONE
		string _adUnitID = _IphoneAdMobBanner;
		#else
		string _adUnitID = "unexpected_platform";
		#endif
		
		_bannerView = new BannerView(_adUnitID, AdSize.Banner, AdPosition.Bottom);
		AdRequest _myAdRequest = new AdRequest.Builder().Build();
		_bannerView.LoadAd(_myAdRequest);
	}

	private void Start()
	{
		RequestBanner();
	}
}
