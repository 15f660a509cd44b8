/*
 * Keeps the item a rewarded video will unlock and sells one product that unlocks every catalog
 * item. purchaseEverything passes the product id and OnPurchaseEverythingResult to BillingStore.
 * On a paid result, the flag is stored, every item in GameManager's twelve catalogs is unlocked,
 * prefs are saved and the store's congratulations popup is pushed.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the item waiting to be unlocked by a video, and buys the unlock-everything product from
/// the billing store.
/// </summary>
public class InAppPurchases : Singleton<InAppPurchases> {

	public BaseItem itemToUnlock;
	public string itemToUnlockText;
	public Texture itemToUnlockTexture;

	public const string UNLOCK_EVERYTHING_PRODUCT = "unlock_everything";
	private const string EVERYTHING_UNLOCKED = "EVERYTHING_UNLOCKED";

	public bool EverythingUnlocked
	{
		// The flag is stored in PlayerPrefs as 1 or 0, and a missing key reads as not unlocked.
		get { return PlayerPrefs.GetInt (EVERYTHING_UNLOCKED, 0) == 1; }
		set { PlayerPrefs.SetInt (EVERYTHING_UNLOCKED, value ? 1 : 0); }
	}

	public void purchaseEverything ()
	{
		BillingStore.Purchase (UNLOCK_EVERYTHING_PRODUCT, OnPurchaseEverythingResult);
	}

	void OnPurchaseEverythingResult (bool paid)
	{
		// An unpaid result changes nothing.
		if (!paid) {
			return;
		}
		EverythingUnlocked = true;
		GameManager manager = GameManager.Instance;
		Dictionary<string, BaseItem>[] catalogs = { manager.LenseDictionary, manager.EyeShadowDictionary, manager.BlushDictionary,
			manager.LipsDictionary, manager.BindiDictionary, manager.DressDictionary, manager.HairDictionary, manager.JewelDictionary,
			manager.MehndiDictionary, manager.DoliDictionary, manager.CarDictionary, manager.MandapDictionary };
		// Only items already in these dictionaries are unlocked.
		foreach (Dictionary<string, BaseItem> catalog in catalogs) {
			foreach (BaseItem item in catalog.Values) {
				item.isLocked = false;
			}
		}
		// Prefs are saved before the popup and the UI refresh.
		PlayerPrefs.Save ();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.StoreCongratzPopup);
		NGUITools.Broadcast ("UpdateUIChanges");
	}
}
