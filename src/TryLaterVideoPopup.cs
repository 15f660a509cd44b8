/*
 * Popup offering to buy everything or dismiss. Starting it clears GameManager's
 * onUnlockCharacterClicked flag, and both buttons pop it off the menu stack.
 */
using UnityEngine;

public class TryLaterVideoPopup : BasePanel {

	void Start () {
		if(GameManager.Instance.onUnlockCharacterClicked){
			GameManager.Instance.onUnlockCharacterClicked = false;
		}
	}

	public void OnUnlockEverythingClicked () {
		SoundManager.Instance.PlayButtonClickSound ();
		
		InAppPurchases.Instance.purchaseEverything ();
		
		GameNavigationController.Instance.PopMenu ();
	}

	public void OnOKButtonClicked () {
		SoundManager.Instance.PlayButtonClickSound ();
		
		GameNavigationController.Instance.PopMenu ();
	}
}
