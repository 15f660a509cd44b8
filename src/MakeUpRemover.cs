/*
 * Drives the makeup-removal step: touching a Face-tagged collider plays the towel sound, staying
 * fills a progress bar while the star rises and the eye makeup fades, and leaving stops the loop
 * sound.
 */
using UnityEngine;

public class MakeUpRemover : MonoBehaviour {
	
	public UITexture progressBar;
	public SpaPanel _panel;
	public UITexture eyeMakeup;
	public GameObject star;
	Vector3 temp;
	// Use this for initialization
	void Start () {
		temp = star.transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
	 
	}
	void OnTriggerStay(Collider col)
	{
		if(col.CompareTag("Face"))
		{
			if(progressBar.fillAmount < 1.0){
				temp.y += 1.7f;
				star.transform.localPosition = temp;
				// About 200 stay callbacks at 0.005 fill the bar, which lifts the star roughly 340
				// units.
				progressBar.fillAmount += 0.005f;
				eyeMakeup.alpha -= 0.004f;
			}else{
				

				Singleton<SoundManager>.Instance.StopInGameLoop();

				// The star goes back to y -180 and the bar to empty before control passes to the
				// next table item.
				temp.y = -180;
				star.transform.localPosition = temp;
				progressBar.fillAmount = 0;
				_panel.ActiveNextTableItem();
				gameObject.SetActive(false);
				transform.parent.gameObject.SetActive(false);
			}
		}
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.CompareTag("Face"))
		{
			Singleton<SoundManager>.Instance.PlayTowelSound();
		}
	}
	
	void OnTriggerExit(Collider col)
	{
		if(col.CompareTag("Face"))
		{
			Singleton<SoundManager>.Instance.StopInGameLoop();
		}
	}
}
