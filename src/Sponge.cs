/*
 * Drives the sponge step, whose effect depends on a shared GameManager flag: on the first pass it
 * adds water, and on later passes it fades both the water and the soap foam.
 */
using UnityEngine;

public class Sponge : MonoBehaviour {
	
	public UITexture progressBar;
	public SpaPanel _panel;
	public UITexture water;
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
			if(progressBar.fillAmount < 1.0){
				temp.y += 1.7f;
				star.transform.localPosition = temp;
				progressBar.fillAmount += 0.005f;
				// isFirsttime is cleared only at completion below, so every step of the first pass
				// adds water.
				if(Singleton<GameManager>.Instance.isFirsttime){
					water.alpha+=0.003f;
				}
				else{
					water.alpha-=0.003f;
					soapFoam.alpha-=0.003f;
					
				}
			}else{
				Singleton<SoundManager>.Instance.StopInGameLoop();

				temp.y = -180;
				star.transform.localPosition = temp;
				// Clearing the flag here sends the next sponge pass down the fading branch.
				Singleton<GameManager>.Instance.isFirsttime = false;
				_panel.ActiveNextTableItem();
				progressBar.fillAmount = 0;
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
