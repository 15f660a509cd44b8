/*
 * Rating popup. Tapping a star fills that many star textures, and Rate closes the popup and routes
 * by the last count: one to three stars open a feedback email, while four or more open the store
 * page.
 */
using UnityEngine;
using System.Collections.Generic;

public class RateScript : BasePanel {

	public Texture emptyStar;
	public Texture fullStar;

	List<GameObject> stars;

	public GameObject starsRoot;

	private string rateUsURL = "market://details?id="+Constants.GAME_BUNDLE_ID;
	
	int currentStars = 1;

	// Use this for initialization
	void Start () {
		stars = new List<GameObject> ();
		foreach (Transform child in starsRoot.transform) {
			stars.Add (child.gameObject);
		}
		currentStars = 1;
	}

	void DisableAll()
	{
		foreach (GameObject star in stars) {
			star.GetComponent<UITexture>().mainTexture = emptyStar;
		}
	}

	void Enable(int count)
	{
		DisableAll ();
		for (int i=0; i<count; i++) {
			stars [i].GetComponent<UITexture>().mainTexture = fullStar;	
		}
	}

	public void btnStarClicked (GameObject star) {
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		// Star objects must be named by their count: "3" fills stars 0 to 2, and a count above the
		// number of children under starsRoot throws in Enable.
		int starCount = int.Parse(star.gameObject.name);
		Enable (starCount);
		currentStars = starCount;
	}

	public void btnNotNow () {
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GoogleAnalytics.LogEvent("Feedback", "Not Now", "Button Clicked", 0);
		GameNavigationController.Instance.PopMenu ();
	}
	
	public void btnRate () {
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenu ();
		
		// Because the count starts at 1, pressing Rate without tapping a star leads to the email;
		// a count of 0 goes to the store.
		if (currentStars <= 3 && currentStars > 0){
			GoogleAnalytics.LogEvent("Feedback", "Rate", "Email", 0);
			SendEmail();
		}else if (currentStars > 3 || currentStars == 0){
			GoogleAnalytics.LogEvent("Feedback", "Rate", "Store", 0);
			Application.OpenURL (rateUsURL);
		}
	}

	void SendEmail ()
	{
		string email = "feedback@gamestudio.example";
		string subject = MyEscapeURL("Deficiencies in "+Constants.GAME_NAME);
		string body = MyEscapeURL("Hello! Following is what I think can improve the game "+Constants.GAME_NAME+"\n");
		Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}

	private string MyEscapeURL (string url)
	{
		// EscapeURL writes spaces as '+', which a mailto URI does not read as a space, so each one
		// is turned into %20.
		return WWW.EscapeURL(url).Replace("+","%20");
	}
}
