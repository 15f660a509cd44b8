using UnityEngine;

/// <summary>
/// Sits beside GoogleAnalyticsV4 on the analytics object and sends hits through it while this
/// component is enabled, that is while the player's consent stands.
/// </summary>
public class GoogleAnalytics : MonoBehaviour {

	static GoogleAnalyticsV4 Tracker ()
	{
		GoogleAnalytics analytics = FindObjectOfType<GoogleAnalytics> ();
		if (analytics == null || !analytics.enabled) {
			return null;
		}
		return analytics.GetComponent<GoogleAnalyticsV4> ();
	}

	public static void LogScreenView (string screenName)
	{
		GoogleAnalyticsV4 tracker = Tracker ();
		if (tracker != null) {
			tracker.LogScreen (screenName);
		}
	}

	public static void LogEvent (string category, string action, string label, long value)
	{
		GoogleAnalyticsV4 tracker = Tracker ();
		if (tracker != null) {
			tracker.LogEvent (category, action, label, value);
		}
	}
}
