/*
 * Base MonoBehaviour for ad networks: every virtual member does nothing, reports not ready or
 * returns DEFAULT until a subclass overrides it.
 */
using UnityEngine;

public class BasicAdNetwork : MonoBehaviour {
	
	public AdNetworkConfiguration configuration;
	
	public virtual void InitNetwork(){
		
	}
	
	public virtual void ShowAd(){
		
	}
	
	public virtual void HideAd(){
		
	}

	public virtual bool isVideoAdReady(){
		return false;
	}

	public virtual bool isInterstitialAdReady(){
		return false;
	}

	public virtual eAdsNetwork GetAdNetworkInfo(){
		return eAdsNetwork.DEFAULT;
	}
	
}
