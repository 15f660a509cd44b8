using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The scene's one panel stack. Each state has a panel prefab; pushing a state puts a new copy of
/// its prefab on top, so the panel starts afresh.
/// </summary>
public class GameNavigationController : Singleton<GameNavigationController> {

	public enum GameState {
		GDPRConsentPopup,
		GDPRConsentWithdrawal,
		MainMenu,
		SelectionScene,
		SpaPanel,
		MakeupPanel,
		DressupPanel,
		MehndiPanel,
		DoliPanel,
		CarPanel,
		MandapPanel,
		RateUsPanel,
		PrivacyPolicyPanel,
		Store,
		StoreCongratzPopup,
		DailyBonusPopup,
		WatchVideoPopUp,
		TryLaterVideoPopup,
		Congratulations
	}

	/// <summary>
	/// One prefab per state, in the order of GameState.
	/// </summary>
	public BasePanel[] panelPrefabs;

	List<BasePanel> panels = new List<BasePanel> ();
	List<GameState> states = new List<GameState> ();

	void Start () {
		PushPanel (GameState.GDPRConsentPopup);
	}

	public void PushPanel (GameState state)
	{
		BasePanel panel = Instantiate (panelPrefabs [(int)state]);
		panel.transform.parent = transform;
		panel.gameObject.SetActive (true);
		panels.Add (panel);
		states.Add (state);
	}

	public void PopMenu ()
	{
		if (panels.Count == 0) {
			return;
		}
		Destroy (panels [panels.Count - 1].gameObject);
		panels.RemoveAt (panels.Count - 1);
		states.RemoveAt (states.Count - 1);
	}

	/// <summary>
	/// Closes the panels above the nearest one of that state, or pushes the state when the stack
	/// holds none.
	/// </summary>
	public void PopMenuToState (GameState state)
	{
		int index = states.LastIndexOf (state);
		if (index < 0) {
			PushPanel (state);
			return;
		}
		while (panels.Count > index + 1) {
			PopMenu ();
		}
	}
}
