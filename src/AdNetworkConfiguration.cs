/*
 * Serializable record of one ad slot's loop point, category, type and priority, plus readiness and
 * load-failure flags that both start false.
 */
using UnityEngine;

[System.Serializable]
public class AdNetworkConfiguration {
	
	public eAdsLoop showAdAt;
	
	public eAdsCategory adCategory;
	
	public eAdsType adType;
	
	public int adPriority;
	
	private bool adReady;
	
	public bool AdReady{
		get{ return adReady;}
		set{ adReady = value;}
	}
	
	private bool adFailedToLoad = false;
	
	public bool AdFailedToLoad{
		get{ return adFailedToLoad; }
		set{ adFailedToLoad = value; }
	}
	
}
