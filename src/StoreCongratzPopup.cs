/*
 * Waits five seconds, plays its alpha tween, then pops itself off the menu stack a second later.
 */
using UnityEngine;

public class StoreCongratzPopup : BasePanel {

	void Start () {
		Invoke ("HidePopup", 5);
	}
	
	void HidePopup () {
		gameObject.GetComponent<TweenAlpha> ().PlayForward ();
		Invoke ("PopPanel", 1);
	}

	void PopPanel () {
		GameNavigationController.Instance.PopMenu ();
	}
}
