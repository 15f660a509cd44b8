/*
 * Runs the shower step: OnPressed and OnReleased switch particle emission on and off, and while a
 * Hand-tagged collider stays in the trigger the bar fills; when it is full, the progress display
 * is hidden and both next-button objects are shown.
 */
using UnityEngine;

public class Shower : MonoBehaviour {
	
	public UITexture progressBar;
	public GameObject star;
	Vector3 temp;
	public GameObject nextBtn;
	public GameObject progress;
	public GameObject NextBtn;
	public EllipsoidParticleEmitter showerParticle;
	// Use this for initialization
	void Start () {
		temp = star.transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
	 
	}

	public void OnPressed()
	{

		showerParticle.emit = true;
	}

	public void OnReleased()
	{
		showerParticle.emit = false;
	}

	void OnTriggerStay(Collider col)
	{
		if(col.CompareTag("Hand"))
		{
			if(progressBar.fillAmount < 1.0){
				temp.y += 0.85f;
				star.transform.localPosition = temp;
				// This is half the rate of the face tools, so the bar takes about 400 steps to
				// fill and the star still rises about 340 units.
				progressBar.fillAmount += 0.0025f;
			}else{
				// Bar and star keep their final values here, and nothing resets them.
				Singleton<SoundManager>.Instance.StopInGameLoop();
				progress.SetActive(false);
				NextBtn.SetActive(true);
				nextBtn.SetActive(true);
				gameObject.SetActive(false);
				showerParticle.gameObject.SetActive(false);
			}
		}
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.CompareTag("Hand"))
		{
			Singleton<SoundManager>.Instance.PlayShowerSound();
		}
	}
	
	void OnTriggerExit(Collider col)
	{
		if(col.CompareTag("Hand"))
		{	
			Singleton<SoundManager>.Instance.StopInGameLoop();
		}
	}
}
