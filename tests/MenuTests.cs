/*
 * Checks navigation at menu level: consent on first launch, the main menu's music, blink and sound
 * toggle, the panels its buttons push, the rate-us flow and the level map. Top is the newest
 * panel, and Stack lists panels from oldest to newest. Open both reports whether a level can be
 * tapped and checks that its building's tint agrees with its collider.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void FirstLaunchAsksForConsentAndALaterLaunchGoesStraightToTheMenu ()
	{
		using Play play = new Play (consent: false);
		Assert.Equal ("GDPRConsentPopup", play.Stack);
		// Relaunching without agreeing still shows only the consent popup.
		play.Relaunch ();
		Assert.Equal ("GDPRConsentPopup", play.Stack);
		play.Do ("tap OnAgree panelContainer", "wait 1.1");
		play.Relaunch ();
		// After the player agrees, a relaunch pushes the menu above the consent popup, which stays
		// at the bottom of the stack.
		Assert.Equal ("GDPRConsentPopup > MainMenu", play.Stack);
	}

	[Fact]
	public void MainMenuPlaysMusicMutesBlinksAndOpensItsPanels ()
	{
		using Play play = new Play ();
		Assert.Contains ("[audio] menuBGSound", play.Relaunch ());
		// The eyes blink: shown at launch, hidden by 0.2 seconds, and shown again by 3.2 seconds.
		Assert.True (play.Shown ("eyeBlinks"));
		play.Do ("wait 0.2");
		Assert.False (play.Shown ("eyeBlinks"));
		play.Do ("wait 3");
		Assert.True (play.Shown ("eyeBlinks"));

		// Muting sets the listener volume to 0, so the click of that very tap prints no sound.
		// Unmuting prints it again.
		Assert.DoesNotContain ("[sound]", play.Do ("tap OnSoundButtonClicked"));
		Assert.Equal (0, AudioListener.volume);
		Assert.True (play.Shown ("soundOff"));
		Assert.False (play.Shown ("soundOn"));
		Assert.Contains ("[sound] buttonClickSound", play.Do ("tap OnSoundButtonClicked"));
		Assert.True (play.Shown ("soundOn"));

		Assert.Contains ("[sound] buttonClickSound", play.Do ("tap OnMoreGamesButtonClicked"));
		// Each button pushes its own panel, and PopMenu always returns to the menu.
		foreach ((string button, string panel) in new[] { ("OnPlayButtonClicked", "SelectionScene"), ("OnFeedBackClicked", "RateUsPanel"),
			("OnStoreButtonClicked", "Store"), ("OnDailyBonusClicked", "DailyBonusPopup"), ("OnPrivacyPolicyButtonClicked", "PrivacyPolicyPanel") }) {
			play.Do ("tap " + button);
			Assert.Equal (panel, play.Top);
			play.Do ("tap PopMenu");
			Assert.Equal ("MainMenu", play.Top);
		}
	}

	[Fact]
	public void PrivacyPolicyOkReturnsToTheMenu ()
	{
		using Play play = new Play ();
		play.Do ("tap OnPrivacyPolicyButtonClicked");
		Assert.Equal ("GDPRConsentPopup > MainMenu > PrivacyPolicyPanel", play.Stack);
		play.Do ("tap OnOkButtonClicked");
		Assert.Equal ("GDPRConsentPopup > MainMenu", play.Stack);
	}

	[Fact]
	public void RateUsFillsStarsAndSendsLowRatingsToEmailAndHighOnesToTheStore ()
	{
		using Play play = new Play ();
		// Two stars fill stars 1 and 2 and leave stars 3 to 5 empty.
		play.Do ("tap OnFeedBackClicked", "tap btnStarClicked 2");
		for (int star = 1; star <= 5; star++)
			Assert.Equal (star <= 2 ? "fullStar" : "emptyStar", play.Texture ("starsRoot/" + star));
		// At two stars, Rate logs an Email event and opens a mail link. At four stars it logs
		// Store and opens the store page instead.
		string printed = play.Do ("tap btnRate");
		Assert.Contains ("[analytics] event: Feedback / Rate / Email / 0", printed);
		Assert.Contains ("[open url] mailto:feedback@gamestudio.example?subject=Deficiencies%20in%20Rani%20Padmavati%20Indian%20Wedding%20Makeover&body=Hello!%20Following%20is%20what%20I%20think%20can%20improve%20the%20game%20Rani%20Padmavati%20Indian%20Wedding%20Makeover%0A", printed);
		Assert.Equal ("MainMenu", play.Top);

		printed = play.Do ("tap OnFeedBackClicked", "tap btnStarClicked 4", "tap btnRate");
		Assert.Contains ("[analytics] event: Feedback / Rate / Store / 0", printed);
		Assert.Contains ("[open url] market://details?id=" + Constants.GAME_BUNDLE_ID, printed);

		// Not Now logs its own event and opens nothing.
		printed = play.Do ("tap OnFeedBackClicked", "tap btnNotNow");
		Assert.Contains ("[analytics] event: Feedback / Not Now / Button Clicked / 0", printed);
		Assert.DoesNotContain ("[open url]", printed);
		Assert.Equal ("MainMenu", play.Top);
	}

	/// <summary>
	/// A level counts as open when its collider is enabled. The helper also requires its building
	/// to be white when open and grey when closed.
	/// </summary>
	static bool Open (Play play, string level)
	{
		bool open = play.Get<BoxCollider> ("levels/" + level).enabled;
		Assert.Equal (open ? "white" : "grey", play.Get<UITexture> ("levels/" + level + "/building").color.ToString ());
		return open;
	}

	[Fact]
	public void LevelMapOpensLevelsAsPlayedAndOpensTheTappedStage ()
	{
		using Play play = new Play ();
		string[] levels = { "Spa", "Makeup", "Dressup", "Mehndi", "Doli", "Car", "Mandap" };
		string[] flags = { "SPA_PLAYED", "MAKEUP_PLAYED", "DRESSUP_PLAYED", "MEHNDI_PLAYED", "DOLI_PLAYED", "CAR_PLAYED", "MANDAP_PLAYED" };
		play.Do ("tap OnPlayButtonClicked");
		// Only the first level is open before anything has been played.
		Assert.Equal (new[] { true, false, false, false, false, false, false }, System.Array.ConvertAll (levels, l => Open (play, l)));
		for (int played = 1; played <= 7; played++) {
			// Each played flag saved to preferences opens one more level once the map reopens, so
			// level i is open exactly when i is less than the number played.
			PlayerPrefs.SetInt (flags [played - 1], 1);
			play.Do ("tap PopMenu", "tap OnPlayButtonClicked");
			for (int i = 0; i < 7; i++) Assert.Equal (i < played, Open (play, levels [i]));
		}

		// Back from the dress-up stage pushes the map above it instead of popping.
		play.Do ("tap PopMenu", "tap PushPanel DressupPanel", "tap BackToSelection");
		Assert.Equal ("GDPRConsentPopup > MainMenu > DressupPanel > SelectionScene", play.Stack);
		SelectionScreenPanel map = play.Find ("SelectionScene").GetComponent<SelectionScreenPanel> ();
		// Arriving from dress-up, the pointer's tween runs from stop entry 2 to entry 3.
		Assert.Equal (map.stops [2].ToString (), map.pointer.from.ToString ());
		Assert.Equal (map.stops [3].ToString (), map.pointer.to.ToString ());

		// Moving the pointer to a level opens that stage between 2.3 and 2.5 seconds later.
		play.Do ("tap MovePointer Mehndi", "wait 2.3");
		Assert.Equal ("SelectionScene", play.Top);
		play.Do ("wait 0.2");
		Assert.Equal ("MehndiPanel", play.Top);
		play.Do ("tap BackToSelection");
		Assert.Equal ("SelectionScene", play.Top);
	}

	[Fact]
	public void TapsReachOnlyWhatAPlayerCouldPress ()
	{
		using Play play = new Play ();
		play.Do ("tap OnPlayButtonClicked");
		// A tap on a level that is not yet open throws ArgumentException, and the map is still on
		// top 3 seconds later.
		Assert.Throws<System.ArgumentException> (() => play.Do ("tap MovePointer Makeup"));
		play.Do ("wait 3");
		Assert.Equal ("SelectionScene", play.Top);
		play.Do ("tap MovePointer Spa", "wait 3");
		Assert.Equal ("SpaPanel", play.Top);

		play.Do ("tap PopMenu", "tap PopMenu", "tap PushPanel TryLaterVideoPopup");
		// With the try-later popup on top, a menu button beneath it cannot be tapped and the stack
		// stays as it was.
		Assert.Throws<System.ArgumentException> (() => play.Do ("tap OnStoreButtonClicked"));
		Assert.Equal ("GDPRConsentPopup > MainMenu > TryLaterVideoPopup", play.Stack);
		play.Do ("tap OnOKButtonClicked");
		Assert.Equal ("GDPRConsentPopup > MainMenu", play.Stack);
	}
}
