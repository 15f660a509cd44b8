/// <summary>
/// Ad kinds; StandInAdNetwork treats any value but BANNER and INTERSTITIAL as video.
/// </summary>
public enum eAdsType {
	BANNER,
	INTERSTITIAL,
	VIDEO
}
