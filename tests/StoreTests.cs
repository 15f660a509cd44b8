/*
 * Checks the store: which watch and buy buttons are greyed, category unlocks through rewarded
 * video, the paid unlock-everything purchase from each of its entry points, and the surprise box
 * timer. Category builds the BaseItem for a store category id so a test can set or read its lock.
 * Greyed requires a disabled button to also wear its greyed texture. BillingStore.TestSetPaid
 * decides whether a purchase goes through.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreTests
{
	static BaseItem Category (int id) { return new BaseItem (id.ToString (), "StoreCategory", BaseItem.CurrencyType.Default, 0, true); }

	static bool Greyed (Play play, string path, string greyed)
	{
		bool off = !play.Get<UIButton> (path).isEnabled;
		Assert.Equal (off, play.Texture (path) == greyed);
		return off;
	}

	[Fact]
	public void StoreGreysWhatIsUnlockedAndCloses ()
	{
		using Play play = new Play ();
		// With category id 1 unlocked, watch button 1 is the only one greyed.
		Category (1).isLocked = false;
		play.Do ("tap OnStoreButtonClicked");
		Assert.Equal ("Store", play.Top);
		Assert.Equal (new[] { false, true, false }, new[] { 0, 1, 2 }.Select (i => Greyed (play, "watchVideoButtons/" + i, "watchButtonGreyed")));
		Assert.False (Greyed (play, "buyButton", "buyButtonGreyed"));
		play.Do ("tap OnCloseButtonClicked");
		Assert.Equal ("MainMenu", play.Top);

		// Once everything is unlocked, the buy button greys too.
		InAppPurchases.Instance.EverythingUnlocked = true;
		play.Do ("tap OnStoreButtonClicked");
		Assert.True (Greyed (play, "buyButton", "buyButtonGreyed"));
	}

	[Fact]
	public void ALockedCategoryPlaysAVideoThatUnlocksItAndAnUnlockedOneOnlyCloses ()
	{
		using Play play = new Play ();
		Category (1).isLocked = false;
		play.Do ("wait 5", "tap OnStoreButtonClicked");
		// OnCategoryOneClicked stands for category id 0. Its video closes the store, and two
		// seconds later the congratulations popup names the category and id 0 is unlocked.
		Assert.Contains ("[ad] rewarded video plays", play.Do ("tap OnCategoryOneClicked"));
		Assert.Equal ("MainMenu", play.Top);
		play.Do ("wait 2");
		Assert.Equal ("Congratulations", play.Top);
		Assert.Equal ("Veggies Category", play.Get<UILabel> ("imageName").text);
		Assert.False (Category (0).isLocked);
		play.Do ("tap PopMenu", "tap OnStoreButtonClicked");
		Assert.True (Greyed (play, "watchVideoButtons/0", "watchButtonGreyed"));

		// Category id 1, behind OnCategoryTwoClicked, is already unlocked, so the tap plays no
		// video and only closes the store.
		play.Do ("wait 6");
		Assert.DoesNotContain ("[ad]", play.Do ("tap OnCategoryTwoClicked", "wait 3"));
		Assert.Equal ("MainMenu", play.Top);
	}

	[Fact]
	public void UnlockEverythingNeedsAPaidStoreFromEachOfItsThreeButtons ()
	{
		using Play play = new Play ();
		// While the store is unpaid, the purchase prints not paid, closes the store and unlocks
		// nothing.
		Assert.Contains ("[billing] purchase of unlock_everything: not paid", play.Do ("tap OnStoreButtonClicked", "tap OnUnlockEverythingClicked", "wait 0.1"));
		Assert.Equal ("MainMenu", play.Top);
		Assert.False (InAppPurchases.Instance.EverythingUnlocked);
		Assert.True (GameManager.Instance.LenseDictionary ["9"].isLocked);

		BillingStore.TestSetPaid (true);
		play.Do ("tap PushPanel MakeupPanel");
		foreach ((string popup, string[] opening) in new[] {
			("TryLaterVideoPopup", new[] { "tap OnEyeLenseSelectionClicked lenseInGrid/9", "tap OnWatchVideoButtonClicked" }),
			("WatchVideoPopUp", new[] { "tap OnEyeLenseSelectionClicked lenseInGrid/9" }),
			("Store", new[] { "tap PushPanel Store" }) }) {
			// Each round relocks lens 9 and clears the flag, so the lens tap again opens a video
			// popup and every entry point starts from the same state.
			PlayerPrefs.SetString ("9_Lense", "True");
			InAppPurchases.Instance.EverythingUnlocked = false;
			play.Do (opening);
			Assert.Equal (popup, play.Top);
			play.Do ("tap OnUnlockEverythingClicked", "wait 0.1");
			// Whichever popup the purchase started from, it is removed and the success popup sits
			// directly above the makeup panel.
			Assert.Equal ("MakeupPanel > StoreCongratzPopup", play.Stack.Substring (play.Stack.IndexOf ("MakeupPanel")));
			Assert.True (InAppPurchases.Instance.EverythingUnlocked);
			GameManager game = GameManager.Instance;
			// A single purchase unlocks every item in each checked dictionary, and the on-screen
			// lock of lens 9 goes too.
			Assert.All (new[] { game.LenseDictionary, game.BindiDictionary, game.HairDictionary, game.MandapDictionary }, c => Assert.All (c.Values, i => Assert.False (i.isLocked)));
			Assert.False (play.Shown ("lenseInGrid/9/lock"));
			// The success popup starts fading between 4.8 and 5.0 seconds and is gone a second
			// later.
			play.Do ("wait 4.8");
			Assert.False (play.Get<TweenAlpha> ("StoreCongratzPopup").enabled);
			play.Do ("wait 0.2");
			Assert.True (play.Get<TweenAlpha> ("StoreCongratzPopup").enabled);
			play.Do ("wait 1");
			Assert.Equal ("MakeupPanel", play.Top);
		}
	}

	[Fact]
	public void SurpriseBoxOffersTheFirstLockedCategoryAndAdvancesOnlyOnItsOwnReward ()
	{
		using Play play = new Play ();
		// The surprise box first appears between 24.7 and 25.0 seconds after launch. Its video
		// unlocks the first locked category, id 0, and stores a count of 1 in SBOX_ITEMS.
		play.Do ("wait 24.7");
		Assert.False (play.Shown ("SurprizeBox"));
		play.Do ("wait 0.3");
		Assert.True (play.Shown ("SurprizeBox"));
		play.Do ("tap OnSurprizeBoxClicked", "tap OnWatchVideoButtonClicked", "wait 2");
		Assert.Equal ("Congratulations", play.Top);
		Assert.Equal ("Veggies Category", play.Get<UILabel> ("imageName").text);
		Assert.False (Category (0).isLocked);
		Assert.Equal (1, PlayerPrefs.GetInt ("SBOX_ITEMS"));
		Assert.False (play.Shown ("SurprizeBox"));

		play.Relaunch ();
		// After a relaunch the box appears between 9.8 and 10.1 seconds and offers category id 1,
		// now the first one still locked.
		play.Do ("wait 9.8");
		Assert.False (play.Shown ("SurprizeBox"));
		play.Do ("wait 0.3");
		Assert.True (play.Shown ("SurprizeBox"));
		play.Do ("tap OnSurprizeBoxClicked");
		Assert.Equal ("Eggs Category", play.Get<UILabel> ("itemToUnloclText").text);
		// Unlocking category id 2 from the store leaves id 1 locked and the box's count unchanged,
		// and the box stays up until the 19.5 second wait hides it.
		play.Do ("tap OnCancelButtonClicked", "tap OnStoreButtonClicked", "tap OnCategoryThreeClicked", "wait 2");
		Assert.False (Category (2).isLocked);
		Assert.True (Category (1).isLocked);
		Assert.Equal (1, PlayerPrefs.GetInt ("SBOX_ITEMS"));
		Assert.True (play.Shown ("SurprizeBox"));
		play.Do ("wait 19.5");
		Assert.False (play.Shown ("SurprizeBox"));
	}
}
