/*
 * Drives the main menu. Buttons play a click sound and push panels, the sound toggle mutes or
 * restores the global AudioListener volume, and a chain of Invoke calls keeps the eye blink
 * looping.
 */
using UnityEngine;

public class MainMenuPanel : BasePanel {

	public GameObject soundOn,soundOff;
	/// <summary>
	/// True means sound is on. Start sets it false when the volume is already 0, so the toggle
	/// matches the real state.
	/// </summary>
	private bool isPressed = true;
	public GameObject eyeBlinks;
	// Use this for initialization
	void Start () {
		
		AdvertisementManager.Instance.HideBannerAd ();
		// AudioListener.volume is global, so a mute set earlier still holds when the menu is shown
		// again.
		if (AudioListener.volume == 0) {
			soundOff.SetActive (true);
			soundOn.SetActive (false);
			isPressed = false;
		} else {
			soundOff.SetActive (false);
			soundOn.SetActive (true);
		}

		Singleton<SoundManager>.Instance.PlayBackgroundSound ();

		GoogleAnalytics.LogScreenView ("Main Menu Screen");
		OnEyeBlinks ();
	}

	// Update is called once per frame
	void Update () {
	
	}
	public void OnPlayButtonClicked()
	{
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.SelectionScene);
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();

	}
	public void OnMoreGamesButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
	}

	public void OnFeedBackClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
	    GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.RateUsPanel);
	}
	public void OnStoreButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.Store);
	}
	public void OnDailyBonusClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.DailyBonusPopup);
	}

	public void OnPrivacyPolicyButtonClicked()
	{
		Singleton<SoundManager> .Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.PrivacyPolicyPanel);
	}

	public void OnSoundButtonClicked()
	{
		if (isPressed) {
			// The volume drops to 0 before the click sound plays, so muting is silent and only the
			// unmute click is heard.
			AudioListener.volume = 0;
			Singleton<SoundManager>.Instance.PlayButtonClickSound ();
			soundOff.SetActive (true);
			soundOn.SetActive (false);
			isPressed = false;
		} else {
			AudioListener.volume = 1;
			Singleton<SoundManager>.Instance.PlayButtonClickSound ();
			soundOn.SetActive (true);
			soundOff.SetActive (false);
			isPressed = true;
		}
	}

	/// <summary>
	/// Each step schedules the next one by name: shown 0.2 s, hidden 3 s, shown 0.2 s, hidden 0.7
	/// s, shown 0.2 s, hidden 3 s, then back here. That makes a 7.3 s cycle.
	/// </summary>
	void OnEyeBlinks()
	{
		eyeBlinks.SetActive (true);
		Invoke ("OnEyesClosed", 0.2f);
	}
	void OnEyesClosed()
	{
		eyeBlinks.SetActive (false);
		Invoke ("OnEyeBlinks2", 3f);
	}

	void OnEyeBlinks2()
	{
		eyeBlinks.SetActive (true);
		Invoke ("OnEyesClosed2", 0.2f);
	}
	void OnEyesClosed2()
	{
		eyeBlinks.SetActive (false);
		Invoke ("OnEyeBlinks3", 0.7f);
	}

	void OnEyeBlinks3()
	{
		eyeBlinks.SetActive (true);
		Invoke ("OnEyesClosed3", 0.2f);
	}
	void OnEyesClosed3()
	{
		eyeBlinks.SetActive (false);
		Invoke ("OnEyeBlinks", 3f);
	}
}
