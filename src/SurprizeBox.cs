/*
 * Times a surprise icon that offers the first locked category for a video. Start saves the first
 * locked index under SBOX_ITEMS and hides the icon. If any category is locked, the icon appears
 * after 10 or 25 seconds and stays for 20. A click stages that category in InAppPurchases and
 * opens WatchVideoPopup. RewardUser saves the next index, and the popup's cancel clears the click
 * flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class SurprizeBox : MonoBehaviour {

	int itemsToUnlockCount;
	public string[] categoriesText;
	public Texture[] categoriesTextures;

	bool surprizeBoxUsed = false;
	bool surprizeBoxClick = false;
	int surprizeBoxItemIndex = 0;
	
	List<BaseItem> itemsToUnlock;

	void Start () {
		// The same three categories as the store.
		itemsToUnlock = new List<BaseItem> ();
		itemsToUnlock.Add (new BaseItem ("0", "StoreCategory", BaseItem.CurrencyType.Default, 0, true));
		itemsToUnlock.Add (new BaseItem ("1", "StoreCategory", BaseItem.CurrencyType.Default, 0, true));
		itemsToUnlock.Add (new BaseItem ("2", "StoreCategory", BaseItem.CurrencyType.Default, 0, true));

		itemsToUnlockCount =  itemsToUnlock.Count;

		int index = 0;
		int i = 0;
		// Stops at the first locked entry. If none is locked, i ends equal to itemsToUnlockCount.
		for (; i < itemsToUnlockCount; ++i) {
			if(itemsToUnlock [i].isLocked){
				break;
			}
		}

		index = i;

		PlayerPrefs.SetInt ("SBOX_ITEMS", index);
		PlayerPrefs.Save ();

		gameObject.SetActive(false);
		
		if(index < itemsToUnlockCount){
			
			if(!surprizeBoxUsed){
				// The icon appears after 10 seconds once firstSessionPlayed is set, and after 25
				// seconds otherwise.
				if(AdvertisementManager.Instance.firstSessionPlayed){
					Invoke("TurnOnIcon", 10);
				}else{
					Invoke("TurnOnIcon", 25);
				}
			}
		}else{
			gameObject.SetActive(false);
		}
	}

	void TurnOnIcon () {
		EmitShineParticles.Instance.EmitTheParticles ();
		gameObject.SetActive(true);
		
		Invoke("TurnOffIcon", 20);
	}

	/// <summary>
	/// Plays the scale tween in reverse, then hides the box one second later and marks it used.
	/// </summary>
	void TurnOffIcon () {
		gameObject.GetComponent<TweenScale>().PlayReverse();
		Invoke ("TurnOffSurprizeBox", 1);
	}
	
	public void OnSurprizeBoxClicked () {
		SoundManager.Instance.PlayButtonClickSound ();
		surprizeBoxClick = true;


		int btn_index = PlayerPrefs.GetInt("SBOX_ITEMS", 0);
		
		// Searches again from the saved index. For example, with a saved 1 and item 1 locked,
		// btn_index stays 1 and surprizeBoxItemIndex becomes 2.
		int i = btn_index;
		for(; i < itemsToUnlockCount; ++i){
			if(itemsToUnlock[i].isLocked){
			    break;
			}
		}

		btn_index = i;
		
		PlayerPrefs.SetInt("SBOX_ITEMS", btn_index);
		PlayerPrefs.Save();
		
		// If no item from the saved index on is locked, nothing is staged and no popup opens.
		if(btn_index < itemsToUnlockCount){

			InAppPurchases.Instance.itemToUnlock = itemsToUnlock[btn_index];

			// categoriesText and categoriesTextures must have entries at each category index.
			InAppPurchases.Instance.itemToUnlockText = categoriesText[btn_index];

			InAppPurchases.Instance.itemToUnlockTexture = categoriesTextures[btn_index];
			
			surprizeBoxItemIndex = btn_index+1;
			
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
		}
	}

	public void TurnOffSurprizeBox () {
		surprizeBoxUsed = true;
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Only acts if the box was clicked. It moves the saved index past the offered item and hides
	/// the box.
	/// </summary>
	public void RewardUser () {
		if (surprizeBoxClick) { 
			PlayerPrefs.SetInt("SBOX_ITEMS", surprizeBoxItemIndex);
			TurnOffSurprizeBox();
		}
	}
	
	/// <summary>
	/// Called through the broadcast from WatchVideoPopup's cancel, so a dismissed offer does not
	/// count at reward time.
	/// </summary>
	public void ToggleSurprizeBoxClicked () {
		if (surprizeBoxClick) {
			surprizeBoxClick = false;
		}
	}
}
