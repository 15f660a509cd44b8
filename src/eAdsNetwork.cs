/// <summary>
/// An enum with a single value, DEFAULT, which is also its zero value.
/// </summary>
public enum eAdsNetwork {
	DEFAULT
}
