/*
 * Drives the wipe step: touching Face plays the rub sound, staying fills a progress bar, raises
 * the star and fades scrub foam, and leaving stops the loop sound.
 */
using UnityEngine;

public class Wipe : MonoBehaviour {
	
	public UITexture progressBar;
	public SpaPanel _panel;
	public UITexture scrubFoam;
	public GameObject star;
	Vector3 temp;
	public GameObject progress;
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
				// Foam fades at the same 0.004 rate that Scrub adds it, so a full wipe offsets
				// what a full scrub built.
				scrubFoam.alpha -= 0.004f;
			}else{
				Singleton<SoundManager>.Instance.StopInGameLoop();

				temp.y = -180;
				star.transform.localPosition = temp;
				progressBar.fillAmount = 0;
				// On completion the progress display is also hidden before the panel advances.
				progress.SetActive(false);
				  _panel.ActiveNextTableItem();
				transform.parent.gameObject.SetActive(false);
			}
		}
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.CompareTag("Face"))
		{
			Singleton<SoundManager>.Instance.PlayRubSound();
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
