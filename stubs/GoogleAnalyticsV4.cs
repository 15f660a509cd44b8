// Stand-in for the Google Analytics v4 plugin: prints each hit it would send. The analytics
// service is not to be had here.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
	public void LogScreen (string title)
	{
		print ("[analytics] screen: " + title);
	}

	public void LogEvent (string category, string action, string label, long value)
	{
		print ("[analytics] event: " + category + " / " + action + " / " + label + " / " + value);
	}
}
