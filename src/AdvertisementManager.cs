using UnityEngine;

/// <summary>
/// Shows the banner and the ads of each loop through the scene's ad networks, and unlocks the item
/// waiting on InAppPurchases once a rewarded video has been watched. Shows nothing while disabled,
/// that is without the player's consent.
/// </summary>
public class AdvertisementManager : Singleton<AdvertisementManager> {

	public BasicAdNetwork[] adNetworks;
	public bool firstSessionPlayed;

	private const string FIRST_SESSION_PLAYED = "FIRST_SESSION_PLAYED";

	void Awake () {
		firstSessionPlayed = PlayerPrefs.GetInt (FIRST_SESSION_PLAYED, 0) == 1;
		PlayerPrefs.SetInt (FIRST_SESSION_PLAYED, 1);
	}

	void Start () {
		foreach (BasicAdNetwork network in adNetworks) {
			network.InitNetwork ();
		}
	}

	public void ShowBannerAd ()
	{
		if (!enabled) {
			return;
		}
		foreach (BasicAdNetwork network in adNetworks) {
			if (network.configuration.adType == eAdsType.BANNER) {
				network.ShowAd ();
			}
		}
	}

	public void HideBannerAd ()
	{
		foreach (BasicAdNetwork network in adNetworks) {
			if (network.configuration.adType == eAdsType.BANNER) {
				network.HideAd ();
			}
		}
	}

	/// <summary>
	/// Shows, of the networks set up for this loop, the first by adPriority whose ad is ready. With
	/// no rewarded video ready, the player is asked to try later.
	/// </summary>
	public void ShowAd (eAdsLoop loop)
	{
		if (!enabled) {
			return;
		}
		BasicAdNetwork chosen = null;
		foreach (BasicAdNetwork network in adNetworks) {
			AdNetworkConfiguration config = network.configuration;
			bool ready = config.adType == eAdsType.VIDEO ? network.isVideoAdReady () : network.isInterstitialAdReady ();
			if (config.showAdAt == loop && config.adType != eAdsType.BANNER && ready
				&& (chosen == null || config.adPriority < chosen.configuration.adPriority)) {
				chosen = network;
			}
		}
		if (chosen != null) {
			chosen.ShowAd ();
		} else if (loop == eAdsLoop.INCENTIVIZED) {
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.TryLaterVideoPopup);
		}
	}

	public void OnRewardedVideoWatched ()
	{
		InAppPurchases.Instance.itemToUnlock.isLocked = false;
		PlayerPrefs.Save ();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.Congratulations);
		NGUITools.Broadcast ("UpdateUIChanges");
		NGUITools.Broadcast ("RewardUser");
	}
}
