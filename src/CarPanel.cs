/*
 * Runs the car decoration screen. Start records the scene, starts the car music and banner ad, and
 * hides lock overlays for unlocked cars. Tapping a car in the picker either applies its texture
 * from Resources "Car/<name>" and stores the name in GameManager.carDesign, or hands the locked
 * item, its name and its texture to InAppPurchases and opens the watch-video popup. The Next
 * button shows the final screen, sets Car_Played and shows an interstitial one second later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CarPanel : BasePanel {
	
	public UITexture decorationOnScreen;
	public GameObject carPopup;
	public GameObject finalScreen;
	public BaseItem itemsToUnlock;
	public GameObject[] carDecorationInPopup;
	public GameObject buttons;
	public GameObject logos;
	public GameObject nextBtn;
	public GameObject settings;

	// Use this for initialization
	void Start () {
        Singleton<GameManager>.Instance.currentScene = "Car";
		Singleton<SoundManager>.Instance.PlayCarBackgroundSound();
		InitializeCarDecorationArray();
		AdvertisementManager.Instance.ShowBannerAd();
        GoogleAnalytics.LogScreenView ("Car Screen");
	}
	
	/// <summary>
	/// Pairs CarDictionary keys with carDecorationInPopup by position, so the array must follow the
	/// dictionary's enumeration order and hold at least as many entries. Child 0 of each entry is
	/// hidden for unlocked cars, and this pass only hides, never reshows.
	/// </summary>
	public void InitializeCarDecorationArray()
	{
		int j=0;
		foreach(string key in Singleton<GameManager>.Instance.CarDictionary.Keys)
		{
			if(!Singleton<GameManager>.Instance.CarDictionary[key].isLocked)
			{
				carDecorationInPopup[j].transform.GetChild(0).gameObject.SetActive(false);
			}
			j++;
		}	
	}

	// Update is called once per frame
	void Update () {
	}
	
	public void SelectCar(GameObject obj)
	{
		// obj.name must be a CarDictionary key. The item is kept in itemsToUnlock on both
		// branches.
		itemsToUnlock = Singleton<GameManager>.Instance.CarDictionary[obj.name];
		if(!Singleton<GameManager>.Instance.CarDictionary[obj.name].isLocked)
		{
			Singleton<GameManager>.Instance.carDesign = obj.name;
			decorationOnScreen.mainTexture = Resources.Load<Texture> ("Car/"+obj.name);
			carPopup.SetActive(false);
		}
		else
		{
			// CongratzPopup later shows this same name and texture.
			Singleton<InAppPurchases>.Instance.itemToUnlock = itemsToUnlock;
			Singleton<InAppPurchases>.Instance.itemToUnlockText = itemsToUnlock.itemName;
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = obj.gameObject.GetComponent<UITexture>().mainTexture;
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
		}
	}
	public void ThaalClicked(GameObject obj)
	{
		// Turns off the tapped object's scale tween before opening the picker.
		obj.GetComponent<TweenScale>().enabled = false;
		carPopup.SetActive(true);
	}
	public void OnPopupCloseButtonClicked()
	{
		carPopup.SetActive(false);
	}
	public void OnNextBtnClicked()
	{
		AdvertisementManager.Instance.HideBannerAd();
		nextBtn.SetActive(false);
		settings.SetActive(false);
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		finalScreen.SetActive(true);
		Singleton<GameManager>.Instance.Car_Played= true;
		Singleton<SoundManager>.Instance.PlayLevelCompleteSound();
        // Started by name, so the coroutine must keep the name WaitBeforeAd.
        StartCoroutine("WaitBeforeAd");
		
	}

    IEnumerator WaitBeforeAd()
    {
        yield return new WaitForSeconds(1f);
        AdvertisementManager.Instance.ShowAd(eAdsLoop.GAMEOVER);
    }
    public void BackToSelection()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.SelectionScene);
	}
	/// <summary>
	/// Reruns the overlay pass. Because that pass only hides overlays, it picks up newly unlocked
	/// cars but never shows an overlay again.
	/// </summary>
	void UpdateUIChanges()
	{
		InitializeCarDecorationArray();
	}
	public void OnReplayButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		// Pushes SelectionScene, where BackToSelection pops back down to it.
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.SelectionScene);
	}
	public void OnHomeButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.MainMenu);
	}
	public void OnFeedBackClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.RateUsPanel);
		
	}
	public void OnShareButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		Singleton<NativeShareTest>.Instance.OnShare();
		// Swaps the buttons for the logos during sharing. OnButtonsEnable restores them after 0.7
		// seconds, and the Invoke string must match that method's name.
		buttons.SetActive(false);
		logos.SetActive(true);
		Invoke ("OnButtonsEnable", .7f);
	}
	void OnButtonsEnable()
	{
		buttons.SetActive(true);
		logos.SetActive(false);
	}
}
