/*
 * Drives the final wedding-ceremony stage. On start it records "Mandap" as the current scene,
 * dresses the character from the choices stored in GameManager and hides lock markers on unlocked
 * decorations. Play runs in a fixed order: the first thaal tap opens the decoration popup, and
 * picking an unlocked decoration enables the girl and thaal tweens. Tapping the thaal swaps it for
 * the garland and sindoor, tapping the sindoor reveals Next, and Next shows the final screen, sets
 * the played flag and queues an ad. A locked decoration is handed to InAppPurchases and the
 * watch-video popup instead.
 */
using UnityEngine;
using System.Collections;

public class MandapPanel : BasePanel {

    public UITexture[] faceFeatures;
    public UITexture[] dressFeatures;

    public TweenPosition Girl;
    public TweenScale thaal;
    public TweenScale sindoor;

    public GameObject girlHaar;
    public GameObject girlSindoor;

    public UITexture decorationOnScreen;

    public GameObject mandapPopup;

    public GameObject finalScreen;

    /// <summary>
    /// Last decoration the player picked, kept so that a locked choice can be passed on to
    /// InAppPurchases.
    /// </summary>
    public BaseItem itemsToUnlock;

    public GameObject[] mandapDecorationInPopup;

    public GameObject buttons;
    public GameObject logos;
    public GameObject nextBtn;
    public GameObject settings;

	/// <summary>
	/// True until the first thaal tap; it gates the one-time activation of the thaal object in
	/// FirstTimeThaalClicked.
	/// </summary>
	private bool Once = true;

    // Use this for initialization
    void Start () {
        // SelectionScreenPanel reads this value to decide where its pointer moves and which next
        // level it opens.
        Singleton<GameManager>.Instance.currentScene = "Mandap";
        Singleton<SoundManager>.Instance.PlayMandapBackgroundSound();
        LoadDefaultCharacter();
        InitializeMandapDecorationArray();
		AdvertisementManager.Instance.ShowBannerAd ();
		GoogleAnalytics.LogScreenView ("Mandap Screen");
    }

    public void InitializeMandapDecorationArray()
    {
        // Entry i of mandapDecorationInPopup is paired with the i-th key the dictionary
        // enumerates, so the popup array must follow that key order and hold at least as many
        // entries; child 0 of each entry is the lock marker hidden for unlocked items.
        int i = 0;
        foreach (string key in Singleton<GameManager>.Instance.MandapDictionary.Keys)
        {
            if (!Singleton<GameManager>.Instance.MandapDictionary[key].isLocked)
            {
                mandapDecorationInPopup[i].transform.GetChild(0).gameObject.SetActive(false);
            }
            i++;
        }
    }
	
	// Update is called once per frame
	void Update () {
    }


   
    void LoadDefaultCharacter()
    {
        // Each slot index is tied to one category folder under Resources and the file name comes
        // from GameManager; a name with no matching asset gives a null texture.
        faceFeatures[0].mainTexture = Resources.Load<Texture>("Makeup/Lense/" + Singleton<GameManager>.Instance.lensName);
        faceFeatures[1].mainTexture = Resources.Load<Texture>("Makeup/EyeShadow/" + Singleton<GameManager>.Instance.eyeShadowName);
        faceFeatures[2].mainTexture = Resources.Load<Texture>("Makeup/Bindi/" + Singleton<GameManager>.Instance.bindiName);
        faceFeatures[3].mainTexture = Resources.Load<Texture>("Makeup/Blush/" + Singleton<GameManager>.Instance.blushName);
        faceFeatures[4].mainTexture = Resources.Load<Texture>("Makeup/Lipstick/" + Singleton<GameManager>.Instance.lipsName);

        dressFeatures[0].mainTexture = Resources.Load<Texture>("Dressup/Dress/" + Singleton<GameManager>.Instance.dressName);
        dressFeatures[1].mainTexture = Resources.Load<Texture>("Dressup/Hair/" + Singleton<GameManager>.Instance.hairsName);
        dressFeatures[2].mainTexture = Resources.Load<Texture>("Dressup/Jewel/" + Singleton<GameManager>.Instance.jewelName);
    }

    public void SelectMandap(GameObject obj)
    {
        // obj.name must be a key of MandapDictionary; the button's name is the lookup key, so
        // renaming a popup button breaks the lookup.
        itemsToUnlock = Singleton<GameManager>.Instance.MandapDictionary[obj.name];

        if (!Singleton<GameManager>.Instance.MandapDictionary[obj.name].isLocked)
        {
            // Enabling the thaal's collider here makes it clickable for the next step, and the
            // design name is both saved to GameManager and used as the texture path under Mandap/.
            Girl.enabled = true;
            thaal.enabled = true;
            thaal.gameObject.GetComponent<BoxCollider>().enabled = true;
            Singleton<GameManager>.Instance.mandapDesign = obj.name;
            decorationOnScreen.mainTexture = Resources.Load<Texture>("Mandap/" + obj.name);
            mandapPopup.SetActive(false);
        }
        else
        {
            // Locked: the purchase flow receives the item, its name and the button's own texture,
            // then the watch-video popup is pushed on top, and nothing on this screen changes.
            Singleton<InAppPurchases>.Instance.itemToUnlock = itemsToUnlock;
            Singleton<InAppPurchases>.Instance.itemToUnlockText = itemsToUnlock.itemName;
            Singleton<InAppPurchases>.Instance.itemToUnlockTexture = obj.gameObject.GetComponent<UITexture>().mainTexture;
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
        }
    }

    public void FirstTimeThaalClicked(GameObject obj)
    {
		// Only the first call activates the thaal; later calls just reopen the popup and stop the
		// tapped object's scale tween.
		if (Once) {
			thaal.gameObject.SetActive(true);
		}
		Once = false;

		mandapPopup.SetActive (true);

		obj.GetComponent<TweenScale>().enabled = false;
    }

    public void ThaalClicked()
    {
        // Swaps the thaal for the garland on the girl and brings in the sindoor for the next tap.
        girlHaar.SetActive(true);
        thaal.gameObject.SetActive(false);
        sindoor.gameObject.SetActive(true);
    }

    public void OnPopupCloseButtonClicked()
    {
        mandapPopup.SetActive(false);
    }

    public void SindoorClicked()
    {
        nextBtn.SetActive(true);
        // Stopping the sindoor's scale tween leaves it still while the sindoor appears on the girl
        // along with the Next button.
        sindoor.enabled = false;
        girlSindoor.SetActive(true);
    }

    public void OnNextBtnClicked()
    {
		AdvertisementManager.Instance.HideBannerAd ();
        nextBtn.SetActive(false);
        settings.SetActive(false);
        finalScreen.SetActive(true);
        // ResetToBeginning runs before from and to change, then the old end point becomes the
        // start, so the girl slides from where the earlier tween left her to local position (120,
        // 0, 0).
        Girl.ResetToBeginning();
        Girl.from = Girl.to;
        Girl.to = new Vector3(120, 0, 0);
        Girl.PlayForward();
        Singleton<SoundManager>.Instance.PlayLevelCompleteSound();
		// With this flag set, SelectionScreenPanel's Start opens all seven levels.
		Singleton<GameManager>.Instance.Mandap_Played = true;
        // Started by name, so the method must stay called WaitBeforeAd; the ad shows one second
        // after the final screen appears.
        StartCoroutine("WaitBeforeAd");
    }

    private IEnumerator WaitBeforeAd()
    {
        yield return new WaitForSeconds(1.0f);
        AdvertisementManager.Instance.ShowAd(eAdsLoop.GAMEOVER);      
    }

    public void BackToSelection()
    {
        GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.SelectionScene);
    }

    /// <summary>
    /// Re-runs the lock-marker pass so items unlocked since Start lose their markers.
    /// </summary>
    private void UpdateUIChanges()
    {
        InitializeMandapDecorationArray();
    }

    #region GameOverButtons

    /// <summary>
    /// Raises the replay button clicked event.
    /// </summary>
    public void OnReplayButtonClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.SelectionScene);
    }

    /// <summary>
    /// Raises the home button clicked event.
    /// </summary>
    public void OnHomeButtonClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.MainMenu);
    }

    /// <summary>
    /// Raises the feed back clicked event.
    /// </summary>
    public void OnFeedBackClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.RateUsPanel);
    }

    /// <summary>
    /// Raises the share button clicked event.
    /// </summary>
    public void OnShareButtonClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        Singleton<NativeShareTest>.Instance.OnShare();
        // Buttons are hidden and logos shown for 0.7 seconds, then OnButtonsEnable, invoked by
        // name, restores them.
        buttons.SetActive(false);
        logos.SetActive(true);
        Invoke("OnButtonsEnable", 0.7f);
    }

    private void OnButtonsEnable()
    {
        buttons.SetActive(true);
        logos.SetActive(false);
    }

    #endregion

}
