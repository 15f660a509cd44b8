/*
 * Withdrawing consent turns ads and analytics off, hides the banner and shows a tick, then after
 * one second pops back to the consent popup state. The cross button only pops this panel.
 */
using UnityEngine;
using System.Collections;

public class GDPRConsentWithdrawal : BasePanel {

	public GameObject tick;
	void Start () {
	
	}
	

	void Update () {
	
	}

	public void OnAgree()
	{
		// Logged before OnAnalyticsComponentDisable runs.
		GoogleAnalytics.LogEvent ("GDPR","GDPR WITHDRAWAL","Agree",0);
		Singleton<GameManager>.Instance.Ads_Enabled = false;
		AdvertisementManager.Instance.HideBannerAd ();
		Singleton<GameManager>.Instance.OnAnalyticsComponentDisable ();
		tick.SetActive (true);
		StartCoroutine ("OnResumeGame");
	}

	public void OnCross()
	{
		GameNavigationController.Instance.PopMenu ();
	}
	IEnumerator OnResumeGame()
	{
		yield return new WaitForSeconds (1.0f);
		GameNavigationController.Instance.PopMenuToState (GameNavigationController.GameState.GDPRConsentPopup);
	}
}
