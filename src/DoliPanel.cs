/*
 * Start records the scene as "Doli", starts its music and the banner ad, and hides lock overlays
 * for unlocked items. SelectDoli either applies an unlocked texture and stores the name in
 * GameManager.doliDesign, or passes the locked item with its name and texture to InAppPurchases
 * and opens the watch-video popup. Finishing hides the banner, shows the final screen and shows an
 * interstitial one second later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Palanquin decoration screen, mirroring CarPanel with DoliDictionary, "Doli/" resources and
/// Doli_Played.
/// </summary>
public class DoliPanel : BasePanel {
	
	public UITexture decorationOnScreen;
	public GameObject doliPopup;
	public GameObject finalScreen;
	public BaseItem itemsToUnlock;
	public GameObject[] doliDecorationInPopup;
	public GameObject buttons;
	public GameObject logos;
	public GameObject nextBtn;
	public GameObject settings;

	// Use this for initialization
	void Start () {
		Singleton<GameManager>.Instance.currentScene="Doli";
		Singleton<SoundManager>.Instance.PlayDolliBackgroundSound();
		InitializeDoliDecorationArray();
		AdvertisementManager.Instance.ShowBannerAd();
        GoogleAnalytics.LogScreenView ("Dolli Screen");
	}
	
	/// <summary>
	/// Pairs DoliDictionary keys with doliDecorationInPopup by position. The array must follow the
	/// dictionary's enumeration order and be at least as long, or indexing throws. Child 0 of each
	/// entry is only ever hidden here.
	/// </summary>
	public void InitializeDoliDecorationArray()
	{
		int j=0;
		foreach(string key in Singleton<GameManager>.Instance.DoliDictionary.Keys)
		{
			if(!Singleton<GameManager>.Instance.DoliDictionary[key].isLocked)
			{
				doliDecorationInPopup[j].transform.GetChild(0).gameObject.SetActive(false);
			}
			j++;
		}	
	}

	// Update is called once per frame
	void Update () {
	}
	
	public void SelectDoli(GameObject obj)
	{
		// obj.name must be a DoliDictionary key, with a texture at Resources "Doli/<name>".
		itemsToUnlock = Singleton<GameManager>.Instance.DoliDictionary[obj.name];
		if(!Singleton<GameManager>.Instance.DoliDictionary[obj.name].isLocked)
		{
			// Stores the chosen name for other code to read, then closes the picker.
			Singleton<GameManager>.Instance.doliDesign = obj.name;
			decorationOnScreen.mainTexture = Resources.Load<Texture> ("Doli/"+obj.name);
			doliPopup.SetActive(false);
		}
		else
		{
			// CongratzPopup later shows this same name and texture once the item is unlocked.
			Singleton<InAppPurchases>.Instance.itemToUnlock = itemsToUnlock;
			Singleton<InAppPurchases>.Instance.itemToUnlockText = itemsToUnlock.itemName;
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = obj.gameObject.GetComponent<UITexture>().mainTexture;
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
		}
	}
	public void ThaalClicked(GameObject obj)
	{
		// Disables the tapped object's scale tween so it stops animating once the picker is open.
		obj.GetComponent<TweenScale>().enabled = false;
		doliPopup.SetActive(true);
	}
	public void OnPopupCloseButtonClicked()
	{
		doliPopup.SetActive(false);
	}
	public void OnNextBtnClicked()
	{
		AdvertisementManager.Instance.HideBannerAd();
		nextBtn.SetActive(false);
		settings.SetActive(false);
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		finalScreen.SetActive(true);
		Singleton<GameManager>.Instance.Doli_Played = true;
		Singleton<SoundManager>.Instance.PlayLevelCompleteSound();
        // Started by name, so the coroutine must keep the name WaitBeforeAd. The one-second wait
        // lets the level-complete sound start before the ad.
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
	/// Reruns the overlay pass. Since that pass only hides overlays, newly unlocked items lose
	/// theirs, but none is ever shown again.
	/// </summary>
	void UpdateUIChanges()
	{
		InitializeDoliDecorationArray();
	}
	public void OnReplayButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		// Pushes SelectionScene, unlike BackToSelection, which pops the stack down to it.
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
		// Hides the buttons and shows the logos while sharing. OnButtonsEnable reverses this after
		// 0.7 seconds, and the Invoke string must match its name.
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
