/// <summary>
/// Where in the game an ad is shown.
/// </summary>
public enum eAdsLoop {
	MAINMENU,
	GAMEOVER,
	INCENTIVIZED
}
