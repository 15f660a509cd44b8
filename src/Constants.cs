/// <summary>
/// Holds the game's package identifier and display name as string constants.
/// </summary>
public static class Constants {

	public const string GAME_BUNDLE_ID = "com.zalvovo.android.ranipadmavatiweddingmakeover";
	public const string GAME_NAME = "Rani Padmavati Indian Wedding Makeover";
}
