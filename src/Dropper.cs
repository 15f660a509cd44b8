/*
 * Lets a held dropper kill germs it touches. Once the first three germs are inactive, it emits
 * shine particles, shows the next button, hides two zit spots, and closes its panel two seconds
 * later.
 */
using UnityEngine;
using System.Collections;

public class Dropper : MonoBehaviour {

	public GameObject drop;
	public GameObject[] germs;
	public GameObject dropperPanel;
	public GameObject nextBtn;
	public GameObject[] zitSpots;

	bool isCleaned;

	void Start () {
	
	}
	
	void Update () {
	
	}

	public void OnPointerDown () {
		drop.SetActive (true);
	}

	public void OnPointerUp () {
		drop.SetActive (false);
	}

	void OnTriggerEnter (Collider col) {
		if (col.CompareTag ("Germ")) {
			// A germ only dies while the drop is showing, which is between OnPointerDown and
			// OnPointerUp.
			if(drop.activeSelf){
				SoundManager.Instance.PlayKillSound ();
				col.gameObject.SetActive (false);
				CheckOnGerms ();
			}
		}
	}

	void CheckOnGerms () {
		isCleaned = true;
		// Only germs 0 to 2 are checked, so the array needs at least three entries.
		for (int i = 0; i < 3; i++) {
			if(germs[i].activeSelf){
				isCleaned = false;
			}
		}

		if (isCleaned) {
			EmitShineParticles.Instance.EmitTheParticles();
			StartCoroutine(WaitBeforeCleanup());
		}
	}

	IEnumerator WaitBeforeCleanup () {
		nextBtn.SetActive (true);

		zitSpots [0].SetActive (false);
		zitSpots [1].SetActive (false);

		yield return new WaitForSeconds (2);

		dropperPanel.SetActive (false);
	}
}
