/*
 * Runs the mehndi stage. Start records "Mehndi" as the current scene and hides lock markers on
 * unlocked designs in the book popup. The book opens the popup; an unlocked design is stored in
 * GameManager, drawn in the background and swaps the first table item for the second, while a
 * locked one goes to InAppPurchases and the watch-video popup. Table items named Cone, Fan and
 * Shower each reveal a drag item, and Next hides those drag items, sets the played flag and shows
 * the final screen, with an ad a second later.
 */
using UnityEngine;
using System.Collections;

public class MehndiPanel : BasePanel {

    public GameObject mehndiDesignPopup;

    public UITexture[] tableItems;
    public GameObject[] dragItems;

    public UITexture mehndiDesign;
    public UITexture mehndiInBG;

    public GameObject progressBar;

    public GameObject finalScreen;

    public BaseItem itemsToUnlock;

    public GameObject[] mehndiDesignsInPopup;

    public GameObject buttons;
    public GameObject logos;
    public GameObject nextBtn;
    public GameObject settings;

    // Use this for initialization
    void Start () {
        Singleton<GameManager>.Instance.currentScene = "Mehndi";
        Singleton<SoundManager>.Instance.PlayMehndiBackgroundSound();
        InitializeMehndiDesignArray();
		AdvertisementManager.Instance.ShowBannerAd ();
		GoogleAnalytics.LogScreenView ("Mehndi Screen");
    }

    public void InitializeMehndiDesignArray()
    {
        // Pairs the i-th dictionary key with mehndiDesignsInPopup[i], so that array must match the
        // key order and be at least as long; child 0 of each entry is the lock marker.
        int i = 0;
        foreach (string key in Singleton<GameManager>.Instance.MehndiDictionary.Keys)
        {
            if (!Singleton<GameManager>.Instance.MehndiDictionary[key].isLocked)
            {
                mehndiDesignsInPopup[i].transform.GetChild(0).gameObject.SetActive(false);
            }
            i++;
        }
    }

    // Update is called once per frame
    void Update () {
	}

    public void OnBookClicked()
    {
        mehndiDesignPopup.SetActive(true);
    }

    public void OnPopupCloseButtonClicked()
    {
        mehndiDesignPopup.SetActive(false);
    }

    public void OnMehndiDesignSelected(GameObject obj)
    {
        // The button's name is the dictionary key, so it must match a key exactly or the indexer
        // throws.
        itemsToUnlock = Singleton<GameManager>.Instance.MehndiDictionary[obj.name];

        if (!Singleton<GameManager>.Instance.MehndiDictionary[obj.name].isLocked)
        {
            Singleton<GameManager>.Instance.mehndiDesign = obj.name;
            mehndiInBG.mainTexture = Resources.Load<Texture>("Mehndi/" + obj.name);
            mehndiInBG.gameObject.SetActive(true);
            // Once a design is applied, tableItems[0] is hidden and tableItems[1] shown; choosing
            // another design repeats the same swap.
            tableItems[0].gameObject.SetActive(false);
            tableItems[1].gameObject.SetActive(true);

            mehndiDesignPopup.SetActive(false);
        }
        else
        {
            // Locked design: the item, its name and the button's texture go to InAppPurchases
            // before the watch-video popup is pushed.
            Singleton<InAppPurchases>.Instance.itemToUnlock = itemsToUnlock;
            Singleton<InAppPurchases>.Instance.itemToUnlockText = itemsToUnlock.itemName;
            Singleton<InAppPurchases>.Instance.itemToUnlockTexture = obj.gameObject.GetComponent<UITexture>().mainTexture;
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
        }
    }

    public void OnTableItemsClicked(GameObject item,GameObject gesture)
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        // The gesture hint is hidden for any item, but only the names Cone, Fan and Shower map to
        // drag items 0, 1 and 2; any other name just plays the click and hides the hint.
        gesture.SetActive(false);
        switch (item.name)
        {
            case "Cone":
                dragItems[0].SetActive(true);
                item.SetActive(false);
                break;
            case "Fan":
                // Fan is the only item that also shows the progress bar.
                progressBar.SetActive(true);
                dragItems[1].SetActive(true);
                item.SetActive(false);
                break;
            case "Shower":
                dragItems[2].SetActive(true);
                item.SetActive(false);
                break;
        }
    }

    public void OnNextBtnClicked()
    {
		AdvertisementManager.Instance.HideBannerAd ();
        nextBtn.SetActive(false);
        settings.SetActive(false);
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        // Drag items are hidden before the final screen is activated; Mehndi_Played lets the
        // selection screen open four levels when no later stage flag is set.
        OnFinalScreen();
		Singleton<GameManager>.Instance.Mehndi_Played = true;
        finalScreen.SetActive(true);
        Singleton<SoundManager>.Instance.PlayLevelCompleteSound();
        // Started by name, so the method must stay called WaitBeforeAd.
        StartCoroutine("WaitBeforeAd");
    }

    private IEnumerator WaitBeforeAd()
    {
        yield return new WaitForSeconds(1.0f);
        AdvertisementManager.Instance.ShowAd(eAdsLoop.GAMEOVER);
    }

    public void BackToSelection()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.SelectionScene);
    }

    void OnFinalScreen()
    {
        dragItems[0].SetActive(false);
        dragItems[1].SetActive(false);
        dragItems[2].SetActive(false);
    }

    private void UpdateUIChanges()
    {
        InitializeMehndiDesignArray();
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
        // Buttons swap with logos for 0.7 seconds, then OnButtonsEnable restores them.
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
