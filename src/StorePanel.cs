/*
 * Store screen for three categories. Awake builds the category list before Start reads it. Start
 * greys out the watch-video buttons of unlocked categories and greys out the buy button once
 * everything is unlocked. Clicking a locked category pops the store and puts its label, texture
 * and item into InAppPurchases, which is where WatchVideoPopup reads them. It then requests a
 * rewarded ad.
 */
using UnityEngine;
using System.Collections.Generic;

public class StorePanel : BasePanel {

	public Texture[] itemsTextures;
	public UITexture[] watchVideoButtons;
	List<BaseItem> categoriesList;

	public UIButton buyButton;
	public Texture watchButtonGreyed;
	public Texture buyButtonGreyed;

	void Awake () {
		// The three store categories, locked until a video or a purchase unlocks them.
		categoriesList = new List<BaseItem> ();
		categoriesList.Add (new BaseItem ("0", "StoreCategory", BaseItem.CurrencyType.Default, 0, true));
		categoriesList.Add (new BaseItem ("1", "StoreCategory", BaseItem.CurrencyType.Default, 0, true));
		categoriesList.Add (new BaseItem ("2", "StoreCategory", BaseItem.CurrencyType.Default, 0, true));
	}

	void Start () {
		GoogleAnalytics.LogScreenView ("StoreScreen");

		// Category i matches watchVideoButtons[i], so the button array needs at least as many
		// entries as the list.
		for (int i = 0; i < categoriesList.Count; i++) {
			if(!categoriesList[i].isLocked){
				// Swaps in the greyed texture and disables the UIButton, so an unlocked category
				// offers no video.
				watchVideoButtons[i].mainTexture = watchButtonGreyed;
				watchVideoButtons[i].transform.GetComponent<UIButton>().isEnabled = false;
			}
		}
		if (InAppPurchases.Instance.EverythingUnlocked) {
			buyButton.isEnabled = false;
			buyButton.transform.GetComponent<UITexture>().mainTexture = buyButtonGreyed;
		}
	}

	public void OnCategoryOneClicked () {
		SoundManager.Instance.PlayButtonClickSound ();
		// The store is popped before the lock check, so the click closes it whether or not the
		// category is locked.
		GameNavigationController.Instance.PopMenu ();
		
		if (categoriesList [0].isLocked) {
			InAppPurchases.Instance.itemToUnlockText = "Veggies Category";
			InAppPurchases.Instance.itemToUnlockTexture = itemsTextures[0];
			InAppPurchases.Instance.itemToUnlock = categoriesList[0];
			AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
		}
	}

	public void OnCategoryTwoClicked () {
		SoundManager.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenu ();
		
		if (categoriesList [1].isLocked) {
			InAppPurchases.Instance.itemToUnlockText = "Eggs Category";
			InAppPurchases.Instance.itemToUnlockTexture = itemsTextures[1];
			InAppPurchases.Instance.itemToUnlock = categoriesList[1];
			AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
		}
	}

	public void OnCategoryThreeClicked () {
		SoundManager.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenu ();
		
		if (categoriesList [2].isLocked) {
			InAppPurchases.Instance.itemToUnlockText = "Bacons Category";
			InAppPurchases.Instance.itemToUnlockTexture = itemsTextures[2];
			InAppPurchases.Instance.itemToUnlock = categoriesList[2];
			AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
		}
	}


	/// <summary>
	/// Closes the store and then starts the purchase of everything.
	/// </summary>
	public void OnUnlockEverythingClicked () {
		SoundManager.Instance.PlayButtonClickSound ();	
		GameNavigationController.Instance.PopMenu ();
		InAppPurchases.Instance.purchaseEverything ();
	}
	
	public void OnCloseButtonClicked () {
		SoundManager.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenu ();
	}

	public void OnRestoreButtonClicked () {

	}
}
