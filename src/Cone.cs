/*
 * Counts mehndi pieces the cone touches and, after 110, swaps the cone for the table fan. Pressing
 * shows the paint layer using the chosen design as its pattern, and releasing hides it.
 */
using UnityEngine;
using unitycoder_MobilePaint;
public class Cone : MonoBehaviour {

	int count = 0;

	public GameObject tableFan;
	public GameObject tableCone;
	public GameObject screenCone;
	public Transform conePosition;
	public MobilePaint mobilePaintLayer;
	public Texture2D[] mehndiDesign;

	void Start () {
	
	}

	void Update () {
	}

	public void OnPressed () {
		// GameManager holds the design as a string, parsed here as an index into mehndiDesign.
		// Non-numeric text makes int.Parse throw.
		mobilePaintLayer.customPatterns [0] = mehndiDesign[int.Parse(GameManager.Instance.mehndiDesign)];
		mobilePaintLayer.gameObject.SetActive (true);
	}

	public void OnReleased () {
		mobilePaintLayer.gameObject.SetActive (false);
	}

	void OnTriggerEnter (Collider col) {
		if (col.CompareTag ("Mehndi")) {
			// Turns off the piece's BoxCollider so it does not add to the count again.
			col.GetComponent<BoxCollider>().enabled = false;
			count ++;
			// The 111th piece is the first to pass this check.
			if (count > 110) {
				screenCone.SetActive (false);
				tableCone.SetActive (false);
				tableFan.SetActive (true);
			}
		}
	}
}
