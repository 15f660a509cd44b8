/*
 * Checks the daily unlock clock kept in the GameLastOpened preference and the local notifications
 * the game schedules, as read from its printed log. Tests move the stored time back to simulate
 * elapsed hours, then relaunch on the same save folder.
 */
using System;
using UnityEngine;
using Xunit;

public class DailyBonusTests
{
	[Fact]
	public void FirstLaunchStartsTheBonusClockAndSchedulesTheFirstItemsReminder ()
	{
		using Play play = new Play (consent: false);
		// Within 3 seconds of a first launch, even before consent, a reminder is scheduled a day
		// ahead for the first bonus item and the launch time is stored.
		Assert.Contains ("[notification in 1.00:00:00] Congratulations: You have just unlocked Eye Shadow 16.", play.Do ("wait 3"));
		Assert.NotEqual ("", PlayerPrefs.GetString ("GameLastOpened"));
		Assert.True (GameManager.Instance.EyeShadowDictionary ["16"].isLocked);
		Assert.Equal ("GDPRConsentPopup", play.Stack);
	}

	[Fact]
	public void ALaunchADayAfterTheLastUnlockUnlocksTheNextItemAndASoonerOneNothing ()
	{
		using Play play = new Play ();
		// 24.1 hours back is just past the one-day threshold; the 23.9 hours used later checks the
		// other side of it.
		PlayerPrefs.SetString ("GameLastOpened", DateTime.Now.AddHours (-24.1).ToString ());
		string printed = play.Relaunch ();
		// Crossing the threshold unlocks Eye Shadow 16 and schedules the reminder for the next
		// item, Lens 9.
		Assert.Contains ("[notification in 1.00:00:00] Congratulations: You have just unlocked Lens 9", printed);
		Assert.False (GameManager.Instance.EyeShadowDictionary ["16"].isLocked);
		// The congratulations popup for Eye Shadow 16 arrives between 1.8 and 2.0 seconds after
		// the relaunch.
		play.Do ("wait 1.8");
		Assert.Equal ("MainMenu", play.Top);
		play.Do ("wait 0.2");
		Assert.Equal ("Congratulations", play.Top);
		Assert.Equal ("Eye Shadow 16", play.Get<UILabel> ("imageName").text);
		Assert.Equal ("Makeup/EyeShadow/16", play.Texture ("imageHolder"));

		PlayerPrefs.SetString ("GameLastOpened", DateTime.Now.AddHours (-23.9).ToString ());
		// Under a day, neither the relaunch nor the following 3 seconds unlock or announce
		// anything, and lens 9 stays locked.
		Assert.DoesNotContain ("You have just unlocked", play.Relaunch () + play.Do ("wait 3"));
		Assert.False (GameManager.Instance.EyeShadowDictionary ["16"].isLocked);
		Assert.True (GameManager.Instance.LenseDictionary ["9"].isLocked);
		Assert.Equal ("MainMenu", play.Top);
	}

	[Fact]
	public void DailyBonusPopupTicksEachUnlockedBonusItemAndCloses ()
	{
		using Play play = new Play ();
		GameManager.Instance.LenseDictionary ["9"].isLocked = false;
		GameManager.Instance.CarDictionary ["4"].isLocked = false;
		play.Do ("tap OnDailyBonusClicked");
		// With lens 9 and car 4 unlocked, ticks 1 and 7 are the only ones shown among the nine.
		for (int i = 0; i < 9; i++) Assert.Equal (i == 1 || i == 7, play.Shown ("tick/" + i));
		play.Do ("tap OnCloseButtonClicked");
		Assert.Equal ("MainMenu", play.Top);
	}

	[Fact]
	public void LeavingTheGameSchedulesTheComeBackReminderEightHoursAhead ()
	{
		using Play play = new Play ();
		string reminder = "[notification in 08:00:00] " + Constants.GAME_NAME + ": ";
		string[] texts = { "Play " + Constants.GAME_NAME + " to show your creativity",
			"New categories waiting just for you, " + Constants.GAME_NAME + " now!", "Select from range of colors. " + Constants.GAME_NAME + " now!" };
		// Each of twelve relaunches schedules a reminder eight hours out. Its text, cut at the end
		// of the line, must be one of the three messages.
		for (int launch = 0; launch < 12; launch++) {
			string printed = play.Relaunch ();
			Assert.Contains (printed.Substring (printed.IndexOf (reminder) + reminder.Length).Split ('\n') [0], texts);
		}
	}
}
