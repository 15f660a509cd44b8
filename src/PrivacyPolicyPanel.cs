using UnityEngine;

/// <summary>
/// Shows the privacy notice; OK closes it and returns to the panel below.
/// </summary>
public class PrivacyPolicyPanel : BasePanel {

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Raises the ok button clicked event.
	/// </summary>
	public void OnOkButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		// Pops instead of pushing, so the notice closes back to whatever opened it.
		GameNavigationController.Instance.PopMenu ();
	}
}
