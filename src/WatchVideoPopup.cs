/*
 * Shows the item that InAppPurchases has staged and offers a rewarded video, the store, or buying
 * everything. Each choice pops this popup first.
 */
using UnityEngine;

public class WatchVideoPopup : BasePanel {

	public UITexture itemToUnlockTexture;
	public UILabel itemToUnloclText;
	
	void Start () {
		itemToUnlockTexture.mainTexture = InAppPurchases.Instance.itemToUnlockTexture;
		itemToUnloclText.text = InAppPurchases.Instance.itemToUnlockText;
		// After the pixel-perfect size, the longer side is capped at 90 and the other side follows
		// the aspect ratio. For example, a 120x200 texture is based on height and becomes 54x90. A
		// square texture takes the width branch.
		itemToUnlockTexture.MakePixelPerfect();

		if (InAppPurchases.Instance.itemToUnlockTexture.height > InAppPurchases.Instance.itemToUnlockTexture.width){
			if (InAppPurchases.Instance.itemToUnlockTexture.height > 90) {
				itemToUnlockTexture.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
				itemToUnlockTexture.height = 90;
			}
		} else {
			if (InAppPurchases.Instance.itemToUnlockTexture.width > 90) {
				itemToUnlockTexture.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
				itemToUnlockTexture.width = 90;
			}
		}
	}
	
	public void OnWatchVideoButtonClicked () {
		SoundManager.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenu ();
		AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
	}
	
	public void OnStoreButtonClicked () {
		SoundManager.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenu ();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.Store);
	}
	
	public void OnUnlockEverythingClicked () {
		SoundManager.Instance.PlayButtonClickSound ();	
		InAppPurchases.Instance.purchaseEverything ();
		GameNavigationController.Instance.PopMenu ();
	}
	
	public void OnCancelButtonClicked () {
		if(GameManager.Instance.onUnlockCharacterClicked){
			GameManager.Instance.onUnlockCharacterClicked = false;
		}
		SoundManager.Instance.PlayButtonClickSound ();
		// NGUITools.Broadcast reaches SurprizeBox.ToggleSurprizeBoxClicked, which clears its click
		// flag so cancelling grants no reward.
		NGUITools.Broadcast ("ToggleSurprizeBoxClicked");
		GameNavigationController.Instance.PopMenu ();
	}
}
