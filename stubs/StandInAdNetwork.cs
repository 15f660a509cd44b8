// Stand-in for the ad service: one BasicAdNetwork that prints the banner, interstitial or video it
// shows. A video loads a few seconds after the network starts and again after each showing, and
// reports back once it has been watched. The ad service is not to be had here.
using UnityEngine;

public class StandInAdNetwork : BasicAdNetwork
{
	public float videoLoadSeconds = 5;
	public float videoSeconds = 2;
	bool videoLoaded;
	bool bannerShown;

	public override void InitNetwork ()
	{
		if (configuration.adType == eAdsType.VIDEO) Invoke ("VideoLoaded", videoLoadSeconds);
	}

	void VideoLoaded () { videoLoaded = configuration.AdReady = true; }

	public override void ShowAd ()
	{
		if (configuration.adType == eAdsType.BANNER) {
			print ("[ad] banner shown");
			bannerShown = true;
		} else if (configuration.adType == eAdsType.INTERSTITIAL) {
			print ("[ad] interstitial shown (" + configuration.showAdAt + ")");
		} else {
			print ("[ad] rewarded video plays");
			videoLoaded = configuration.AdReady = false;
			Invoke ("VideoWatched", videoSeconds);
			Invoke ("VideoLoaded", videoSeconds + videoLoadSeconds);
		}
	}

	void VideoWatched ()
	{
		print ("[ad] rewarded video watched");
		AdvertisementManager.Instance.OnRewardedVideoWatched ();
	}

	public override void HideAd ()
	{
		if (bannerShown) print ("[ad] banner hidden");
		bannerShown = false;
	}

	public override bool isVideoAdReady () { return videoLoaded; }
	public override bool isInterstitialAdReady () { return configuration.adType == eAdsType.INTERSTITIAL; }
}
