// Stand-in for the SimpleAndroidNotifications plugin: prints each notification it would schedule.
// Android is not to be had here.
using System;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
	public enum NotificationIcon { Bell }

	public static class NotificationManager
	{
		public static void SendWithAppIcon (TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon)
		{
			Console.WriteLine ("[notification in " + delay + "] " + title + ": " + message);
		}
	}
}
