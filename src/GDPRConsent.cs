/*
 * Shows the consent panel only when ads are not yet enabled. Agreeing enables ads and analytics,
 * shows a tick, and moves to the main menu one second later.
 */
using UnityEngine;
using System.Collections;

public class GDPRConsent : BasePanel {

	public GameObject tick,panelContainer;

	void Start () 
	{
		// If consent was already given, the panel is skipped and the game goes straight to the
		// main menu.
		if (Singleton<GameManager>.Instance.Ads_Enabled) {
			Singleton<GameManager> .Instance.OnAnalyticsComponentEnable ();
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.MainMenu);
		} else {
			panelContainer.GetComponent<TweenScale> ().PlayForward ();
		}
	}
	

	void Update () {
	
	}

	public void OnAgree(GameObject Obj)
	{
		Singleton<GameManager>.Instance.Ads_Enabled = true;
		Singleton<GameManager> .Instance.OnAnalyticsComponentEnable ();  
		GoogleAnalytics.LogScreenView ("GDPRConsent Screen");
		Obj.GetComponent<TweenScale> ().enabled = false;
		tick.SetActive (true);
		StartCoroutine ("OnResumeGame");
	}

	IEnumerator OnResumeGame()
	{
		yield return new WaitForSeconds (1.0f);
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.MainMenu);
	}
}
