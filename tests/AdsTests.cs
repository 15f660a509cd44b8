/*
 * Checks how the consent choice governs analytics and advertising, and where ads appear during
 * play. Each test opens a fresh session with the Play helper and drives it with tap and wait
 * commands. It then asserts on the log lines tagged [analytics] and [ad], on the panel at the top
 * of the stack, and on the enabled flags of components. Relaunch reuses the same save folder, so
 * consent and unlocks written in one launch are checked in the next. Play(consent: false) skips
 * the agree tap, which leaves the consent popup up.
 */
using UnityEngine;
using Xunit;

public class AdsTests
{
	[Fact]
	public void AgreeingEnablesAnalyticsAndAdsAndOpensTheMenuASecondLater ()
	{
		using Play play = new Play (consent: false);
		// Before the player agrees, the menu panel can be pushed without any analytics line being
		// printed, so screen tracking waits on consent.
		Assert.DoesNotContain ("[analytics]", play.Do ("tap PushPanel MainMenu"));
		play.Do ("tap PopMenu");
		// Agreeing prints the consent screen's analytics line within the same tap, so tracking
		// starts at once.
		Assert.Contains ("[analytics] screen: GDPRConsent Screen", play.Do ("tap OnAgree panelContainer"));
		Assert.True (Object.FindObjectOfType<GoogleAnalytics> ().enabled);
		Assert.True (AdvertisementManager.Instance.enabled);
		// A tick shows right after agreeing. The two waits below place the menu's arrival between
		// 0.9 and 1.1 seconds after the tap.
		Assert.True (play.Shown ("tick"));
		play.Do ("wait 0.9");
		Assert.Equal ("GDPRConsentPopup", play.Top);
		play.Do ("wait 0.2");
		Assert.Equal ("MainMenu", play.Top);
		// After a relaunch the saved consent takes effect at once: the menu screen is tracked and
		// ads stay enabled.
		Assert.Contains ("[analytics] screen: Main Menu Screen", play.Relaunch ());
		Assert.True (AdvertisementManager.Instance.enabled);
	}

	[Fact]
	public void WithdrawingConsentStopsAnalyticsAndAdsUntilThePlayerAgreesAgain ()
	{
		using Play play = new Play ();
		// The cross on the withdrawal panel closes it without changing consent and leaves the map,
		// opened by the play button, on top.
		play.Do ("tap OnPlayButtonClicked", "tap PushPanel GDPRConsentWithdrawal", "tap OnCross");
		Assert.Equal ("SelectionScene", play.Top);
		play.Do ("tap PushPanel GDPRConsentWithdrawal");
		string printed = play.Do ("tap OnAgree");
		// The withdrawal's own Agree event is still logged before analytics shuts down; StartsWith
		// pins that order.
		Assert.StartsWith ("[analytics] event: GDPR / GDPR WITHDRAWAL / Agree / 0", printed);
		Assert.Contains ("[ad] banner hidden", printed);
		Assert.False (GameManager.Instance.Ads_Enabled);
		Assert.False (Object.FindObjectOfType<GoogleAnalytics> ().enabled);
		Assert.False (AdvertisementManager.Instance.enabled);
		Assert.True (play.Shown ("tick"));
		play.Do ("wait 1.1");
		// About a second after withdrawing, the stack falls back to the consent popup alone, as on
		// a first launch.
		Assert.Equal ("GDPRConsentPopup", play.Stack);

		// A full stage run plus its end wait would normally print banner and interstitial lines.
		// With consent withdrawn, none may appear.
		printed = play.Do ("tap PushPanel SelectionScene", "tap PushPanel SpaPanel", "tap OnNextBtnClicked", "wait 1.1");
		Assert.DoesNotContain ("[ad]", printed);
		Assert.DoesNotContain ("[analytics]", printed);
		// The withdrawal is saved: a relaunch prints no analytics and reopens only the consent
		// popup.
		Assert.False (play.Relaunch ().Contains ("[analytics]"));
		Assert.Equal ("GDPRConsentPopup", play.Stack);
		// Agreeing again restores tracking, which shows once the 1.1 second wait brings up the
		// menu.
		Assert.Contains ("[analytics] screen: Main Menu Screen", play.Do ("tap OnAgree panelContainer", "wait 1.1"));
	}

	[Fact]
	public void TheMapAndEachStageShowTheirAdsAndTheMenuHidesTheBanner ()
	{
		using Play play = new Play ();
		// Opening the map from the menu shows a banner and a MAINMENU interstitial within a single
		// tap.
		string printed = play.Do ("tap OnPlayButtonClicked");
		Assert.Contains ("[ad] banner shown", printed);
		Assert.Contains ("[ad] interstitial shown (MAINMENU)", printed);
		foreach (string stage in new[] { "SpaPanel", "MakeupPanel", "DressupPanel", "MehndiPanel", "DoliPanel", "CarPanel", "MandapPanel" }) {
			Assert.Contains ("[ad] banner shown", play.Do ("tap PushPanel " + stage));
			// The end interstitial has not shown 0.9 seconds after Next, and it has shown after
			// 0.2 seconds more, so it comes about one second after the tap.
			Assert.DoesNotContain ("GAMEOVER", play.Do ("tap OnNextBtnClicked", "wait 0.9"));
			Assert.Contains ("[ad] interstitial shown (GAMEOVER)", play.Do ("wait 0.2"));
		}
		Assert.Contains ("[ad] banner shown", play.Do ("tap OnReplayButtonClicked"));
		// Going back to the menu hides the banner that the replay showed.
		Assert.Contains ("[ad] banner hidden", play.Do ("tap PushPanel MainMenu"));
	}

	/// <summary>
	/// Each row gives a stage, the tap handler of its picker, a slot path that starts locked, and
	/// the label the unlock popups show. The label also serves as the item category for BaseItem
	/// below.
	/// </summary>
	public static readonly (string stage, string tap, string slot, string item)[] lockedItems = {
		("MakeupPanel", "OnEyeLenseSelectionClicked", "lenseInGrid/7", "Lense"),
		("MakeupPanel", "OnEyeShadowSelectionClicked", "eyeshadowInGrid/12", "EyeShadow"),
		("MakeupPanel", "OnBindiSelectionClicked", "bindiInGrid/5", "Bindi"),
		("MakeupPanel", "OnBlushSelectionClicked", "blushInGrid/11", "Blush"),
		("MakeupPanel", "OnLipstickSelectionClicked", "lipsInGrid/13", "LipsStick"),
		("DressupPanel", "OnDressSelectionClicked", "dressInGrid/8", "Dress"),
		("DressupPanel", "OnHairSelectionClicked", "hairsInGrid/7", "Hair"),
		("DressupPanel", "OnJewelSelectionClicked", "jewelInGrid/5", "Jewel"),
		("MehndiPanel", "OnMehndiDesignSelected", "mehndiDesignsInPopup/3", "Mehndi"),
		("DoliPanel", "SelectDoli", "doliDecorationInPopup/4", "Dolli"),
		("CarPanel", "SelectCar", "carDecorationInPopup/3", "Car"),
		("MandapPanel", "SelectMandap", "mandapDecorationInPopup/4", "Mandap"),
	};

	[Fact]
	public void AWatchedVideoUnlocksTheLockedItemOfEveryStage ()
	{
		using Play play = new Play ();
		foreach ((string stage, string tap, string slot, string item) in lockedItems) {
			// The 7 second wait gives a rewarded video time to become ready. Without any wait, the
			// cancel test below gets the try-later popup instead.
			play.Do ("wait 7", "tap PushPanel " + stage, "tap " + tap + " " + slot);
			Assert.Equal ("WatchVideoPopUp", play.Top);
			UITexture thumbnail = play.Get<UITexture> ("itemToUnlockTexture");
			// The popup's thumbnail reuses the slot's own texture, drawn at 60 by 90.
			Assert.Equal ((play.Texture (slot), 60, 90), (thumbnail.mainTexture.name, thumbnail.width, thumbnail.height));
			Assert.Equal (item, play.Get<UILabel> ("itemToUnloclText").text);

			Assert.Contains ("[ad] rewarded video plays", play.Do ("tap OnWatchVideoButtonClicked"));
			Assert.Equal (stage, play.Top);
			// While the video plays, the stage is back on top and the slot keeps its lock. The
			// unlock lands only when the 2 second wait reports the video watched.
			Assert.True (play.Shown (slot + "/lock"));
			Assert.Contains ("[ad] rewarded video watched", play.Do ("wait 2"));
			Assert.Equal ("Congratulations", play.Top);
			Assert.Equal (item, play.Get<UILabel> ("imageName").text);
			UITexture image = play.Get<UITexture> ("imageHolder");
			// The congratulations image is drawn at 193 by 290, larger than the thumbnail.
			Assert.Equal ((193, 290), (image.width, image.height));
			Assert.False (play.Shown (slot + "/lock"));
			// The congratulations popup starts fading between 4.9 and 5.1 seconds after it opens,
			// and the stage is on top again a second later.
			play.Do ("wait 4.9");
			Assert.False (play.Get<TweenAlpha> ("Congratulations").enabled);
			play.Do ("wait 0.2");
			Assert.True (play.Get<TweenAlpha> ("Congratulations").enabled);
			play.Do ("wait 1");
			Assert.Equal (stage, play.Top);
			play.Do ("tap PopMenu");
		}
		play.Relaunch ();
		// After the relaunch, a new BaseItem built from the slot's number and the row's label
		// reports itself unlocked, so each unlock persists across launches.
		foreach ((string stage, string tap, string slot, string item) in lockedItems)
			Assert.False (new BaseItem (slot.Split ('/')[1], item, BaseItem.CurrencyType.Default, 0, true).isLocked);
	}

	[Fact]
	public void CancelUnlocksNothingAndWithNoVideoReadyThePlayerIsAskedToTryLater ()
	{
		using Play play = new Play ();
		// No wait has passed since launch, so no video is ready and the watch tap brings up the
		// try-later popup.
		play.Do ("tap PushPanel MakeupPanel", "tap OnEyeLenseSelectionClicked lenseInGrid/8", "tap OnWatchVideoButtonClicked");
		Assert.Equal ("TryLaterVideoPopup", play.Top);
		play.Do ("tap OnOKButtonClicked");
		Assert.Equal ("MakeupPanel", play.Top);
		// Cancelling the watch popup, then waiting past the length of a video, leaves lens 8
		// locked both on screen and in the lens dictionary.
		play.Do ("wait 5", "tap OnEyeLenseSelectionClicked lenseInGrid/8", "tap OnCancelButtonClicked", "wait 3");
		Assert.Equal ("MakeupPanel", play.Top);
		Assert.True (play.Shown ("lenseInGrid/8/lock"));
		Assert.True (GameManager.Instance.LenseDictionary ["8"].isLocked);
	}
}
