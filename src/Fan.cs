/*
 * Spins the fan while it is pressed. While a hand stays inside the trigger, it fills a progress
 * bar and raises a star. When the bar is full, it hands over to the shower and resets both.
 */
using UnityEngine;

public class Fan : MonoBehaviour {

	public GameObject fanBlades;
	public UITexture progressBar;
	public GameObject star;
	Vector3 temp;

	public GameObject tableShower;
	public GameObject tableFan;
	public GameObject screenFan;

	void Start () {
		temp = star.transform.localPosition;
	}
	
	void Update () {
	
	}

	public void OnPressedDown () {
		fanBlades.GetComponent<TweenRotation> ().enabled = true;
	}

	public void OnPressedUp () {
		fanBlades.GetComponent<TweenRotation> ().enabled = false;
	}

	/// <summary>
	/// Runs on each physics step while the hand stays inside. Each step adds 0.0025 to the bar and
	/// 0.85 to the star's height, so an empty bar needs about 400 steps and the star rises about
	/// 340 units from its start.
	/// </summary>
	void OnTriggerStay (Collider col) {
		if (col.CompareTag ("Hand")) {
			if (progressBar.fillAmount < 1) {
				temp.y += 0.85f;
				star.transform.localPosition = temp;
				progressBar.fillAmount += 0.0025f;
			} else {
				SoundManager.Instance.StopInGameLoop ();
				tableShower.SetActive (true);
				tableFan.SetActive (false);
				screenFan.SetActive (false);

				// Puts the star at height -180 and empties the bar, ready for the next use.
				temp.y = -180f;
				star.transform.localPosition = temp;
				progressBar.fillAmount = 0;
			}
		}
	}

	/// <summary>
	/// Entering starts the fan sound, and leaving or finishing stops the loop.
	/// </summary>
	void OnTriggerEnter (Collider col) {
		if (col.CompareTag ("Hand")) {
			SoundManager.Instance.PlayFanSound();
		}
	}

	void OnTriggerExit (Collider col) {
		if (col.CompareTag ("Hand")) {
			SoundManager.Instance.StopInGameLoop ();
		}
	}

}
