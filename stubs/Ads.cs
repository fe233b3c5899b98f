// Stand-ins for the two ad services, which can't be had here: Unity Ads (UnityEngine.Advertisements)
// and Google Mobile Ads (GoogleMobileAds.Api, GoogleMobileAds.Common). No network, no ad is drawn:
// each writes on the console what it would show. A rewarded ad ends as the environment variable
// ADS_RESULT says (Skipped or Failed), else Finished.
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool IsReady(string placementId) => true;

		public static void Show(string placementId, ShowOptions showOptions)
		{
			var result = Enum.TryParse(Environment.GetEnvironmentVariable("ADS_RESULT"), true, out ShowResult r) ? r : ShowResult.Finished;
			Engine.Write("rewarded ad shown: " + result);
			showOptions.resultCallback?.Invoke(result);
		}
	}
}

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize(320, 50);
		readonly int width, height;
		public AdSize(int width, int height) { this.width = width; this.height = height; }
		public override string ToString() => width + "x" + height;
	}

	public enum AdPosition { Top, Bottom }

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class BannerView
	{
		readonly string adUnitId;
		readonly AdSize adSize;
		readonly AdPosition position;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			this.adSize = adSize;
			this.position = position;
		}

		public void LoadAd(AdRequest request) => Engine.Write($"banner ad {adUnitId}, {adSize}, at the {position}");
	}
}

namespace GoogleMobileAds.Common
{
	public class CustomNativeTemplateAd { }
}
