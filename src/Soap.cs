/*
 * Drives the soap step: touching Face plays the soap sound, staying fills a progress bar, raises
 * the star and builds up soap foam, and leaving stops the loop sound.
 */
using UnityEngine;

public class Soap : MonoBehaviour {
	
	public UITexture progressBar;
	public SpaPanel _panel;
	public UITexture soapFoam;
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
			// The finishing branch runs on the first stay step after fillAmount reaches 1, not on
			// the step that reaches it.
			if(progressBar.fillAmount < 1.0){
				
				temp.y += 1.7f;
				star.transform.localPosition = temp;
				progressBar.fillAmount += 0.005f;
				soapFoam.alpha += 0.004f;
			}else{
				Singleton<SoundManager>.Instance.StopInGameLoop();

				temp.y = -180;
				star.transform.localPosition = temp;
				progressBar.fillAmount = 0;
				_panel.ActiveNextTableItem();
				transform.parent.gameObject.SetActive(false);
			}
		}
	}
	void OnTriggerEnter(Collider col)
	{	
		if(col.CompareTag("Face"))
		{
			Singleton<SoundManager>.Instance.PlaySoapSound();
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
