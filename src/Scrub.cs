/*
 * Drives the scrub step: touching Face plays the towel sound, staying fills a progress bar, raises
 * the star and builds up scrub foam, and leaving stops the loop sound.
 */
using UnityEngine;

public class Scrub : MonoBehaviour {

	public UITexture progressBar;
	public SpaPanel _panel;
	public UITexture scrubFoam;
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
				progressBar.fillAmount += 0.005f;
				// Foam alpha grows by 0.004 per step, so it rises by about 0.8 over the roughly
				// 200 steps that fill the bar.
				scrubFoam.alpha += 0.004f;
			}else{
				
				Singleton<SoundManager>.Instance.StopInGameLoop();

				temp.y = -180;
				star.transform.localPosition = temp;
				progressBar.fillAmount = 0;
				_panel.ActiveNextTableItem();
				// Only the parent is deactivated, and that also hides this child object.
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
