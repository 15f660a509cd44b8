/*
 * Drives the spa level, one table item at a time. Clicking an item shows its drag tool and greys
 * the item out. The cucumber advances straight away. Pimple Pop and Dropper fade a black panel and
 * then open their own sub-panel. count tracks which item is current and is shared with
 * OnNextBtnClicked. popCount tracks the taps in the zit sub-panel. GameManager's isFirsttime flips
 * on each Pimple Pop click and decides which magnifier and spot the next round uses.
 */
using UnityEngine;
using System.Collections;

public class SpaPanel : BasePanel {

	public GameObject[] dragItems;
	public UITexture[] tableItems;
	public GameObject cucumberOnScreen;
	public GameObject[] magnigfyGlass;
	public GameObject[] zit;
	public GameObject[] spots;
	public GameObject zitGesture;
	public GameObject zitPanel;
	public GameObject dropperPanel;
	public TweenAlpha blackPanel;
	public GameObject finalScreen;
	public GameObject nextBtn;
	public GameObject settings;
	public GameObject buttons;
	public GameObject logos;

	int count = 0;
	int popCount = 0;

	void Start () {
		GameManager.Instance.currentScene = "Spa";
		SoundManager.Instance.PlaySpaSound ();
		AdvertisementManager.Instance.ShowBannerAd ();
		GoogleAnalytics.LogScreenView ("Spa Screen");
	}

	void Update () {
	
	}

	public void OnTableItemsClicked (GameObject item) {
		SoundManager.Instance.PlayButtonClickSound ();

		// The item's name selects the case. Each case greys out its table item and turns off its
		// scale tween and collider, so it cannot be clicked twice.
		switch (item.name) {
		case "MakeupRemover":
			dragItems[0].SetActive(true);
			
			tableItems [0].color = Color.grey;
			
			tableItems [0].gameObject.GetComponent<TweenScale>().enabled = false;
			
			tableItems[0].gameObject.GetComponent<BoxCollider>().enabled = false;
			
			break;

		case "Shower":
			
			dragItems[1].SetActive(true);
			
			tableItems [1].color = Color.grey;
			
			tableItems [1].gameObject.GetComponent<TweenScale>().enabled = false;
			
			tableItems[1].gameObject.GetComponent<BoxCollider>().enabled = false;
			
			break;

		case "Soap":
			
			dragItems[2].SetActive(true);
			
			tableItems [2].color = Color.grey;
			
			tableItems [2].gameObject.GetComponent<TweenScale>().enabled = false;
			
			tableItems[2].gameObject.GetComponent<BoxCollider>().enabled = false;
			
			break;
		case "Cleanser":

			dragItems[3].SetActive(true);

			tableItems [3].color = Color.grey;

			tableItems [3].gameObject.GetComponent<TweenScale>().enabled = false;

			tableItems[3].gameObject.GetComponent<BoxCollider>().enabled = false;

			break;
		
		case "Scrub":
			
			dragItems[4].SetActive(true);
			
			tableItems [4].color = Color.grey;
			
			tableItems [4].gameObject.GetComponent<TweenScale>().enabled = false;
			
			tableItems[4].gameObject.GetComponent<BoxCollider>().enabled = false;
			
			break;
		
		case "Wipe":
			
			dragItems[5].SetActive(true);
			
			tableItems [5].color = Color.grey;
			
			tableItems [5].gameObject.GetComponent<TweenScale>().enabled = false;
			
			tableItems[5].gameObject.GetComponent<BoxCollider>().enabled = false;
			
			break;
		
		case "Cucumber":

			cucumberOnScreen.SetActive(true);

			tableItems[6].color = Color.grey;

			tableItems[6].gameObject.GetComponent<TweenScale>().enabled = false;

			tableItems[6].gameObject.GetComponent<BoxCollider>().enabled = false;

			ActiveNextTableItem();

			break;
		
		case "PimplePop":
			
			StartCoroutine(WaitBeforeBlackPanel(item.name));

			// isFirsttime alternates on each click. When it starts false, magnifier 0 is shown and
			// the flag becomes true. On the next click, magnifier 1 is shown and the flag goes
			// back to false. OnPimplePop reads the flag after this flip.
			if(!GameManager.Instance.isFirsttime){
				magnigfyGlass[0].SetActive(true);
				magnigfyGlass[1].SetActive(false);
				GameManager.Instance.isFirsttime = true;
			}else{
				magnigfyGlass[1].SetActive(true);
				magnigfyGlass[0].SetActive(false);
				GameManager.Instance.isFirsttime = false;
			}
			
			tableItems [7].color = Color.grey;
			
			tableItems [7].GetComponent<TweenScale>().enabled = false;
			
			tableItems[7].GetComponent<BoxCollider>().enabled = false;
			
			break;
		
		case "Dropper":
			
			StartCoroutine(WaitBeforeBlackPanel(item.name));
			
			tableItems [8].color = Color.grey;
			
			tableItems [8].gameObject.GetComponent<TweenScale>().enabled = false;
			
			tableItems[8].gameObject.GetComponent<BoxCollider>().enabled = false;
			
			break;

		default:
			break;
		}
	}

	/// <summary>
	/// Slides the current item, at index count - 1, from x=0 to x=-585. It then sets up the next
	/// item, at the new count, to slide in from x=525 to 0. On the first call, count goes from 0 to
	/// 1, so item 0 leaves and item 1 arrives. tableItems must have more than count entries.
	/// </summary>
	public void ActiveNextTableItem () {
		EmitShineParticles.Instance.EmitTheParticles ();
		count++;
		tableItems [(count - 1)].GetComponent<TweenPosition> ().to = new Vector3 (-585, -380, 0);
		tableItems [(count - 1)].GetComponent<TweenPosition> ().from = new Vector3 (0, -380, 0);
		// ResetToBeginning is needed before PlayForward so the tween replays from the new from
		// value.
		tableItems [(count - 1)].GetComponent<TweenPosition> ().ResetToBeginning ();
		tableItems [(count - 1)].GetComponent<TweenPosition> ().PlayForward ();

		tableItems [(count - 1)].GetComponent<TweenScale> ().enabled = false;

		tableItems [count].GetComponent<TweenPosition> ().from = new Vector3 (525, -380, 0);
		tableItems [count].GetComponent<TweenPosition> ().to = new Vector3 (0, -380, 0);

		// Enabling the NGUI tween starts the next item's slide-in.
		tableItems [count].GetComponent<TweenPosition> ().enabled = true;
	}

	public void OnNextButtonClicked () {
		SoundManager.Instance.PlayButtonClickSound ();	
	}

	/// <summary>
	/// Pimple Pop waits an extra two seconds first. Enabling blackPanel runs its fade, and after
	/// 1.5 seconds the fade is set to run from 1 to 0 to reveal the sub-panel.
	/// </summary>
	IEnumerator WaitBeforeBlackPanel (string name) {
		
		if (name.Equals ("PimplePop")) {
			yield return new WaitForSeconds(2);
		}

		blackPanel.enabled = true;
		
		yield return new WaitForSeconds(1.5f);
		
		// Item 7 is set back to white for both Pimple Pop and Dropper.
		tableItems [7].color = Color.white;
		
		blackPanel.to = 0;
		blackPanel.from = 1;
		blackPanel.ResetToBeginning ();
		blackPanel.PlayForward ();

		if (name.Equals ("PimplePop")) {
			zitPanel.SetActive(true);
		} else {
			dropperPanel.SetActive(true);
		}
	}

	/// <summary>
	/// The first tap shows zit 0. The second tap shows zit 1, hides the gesture and starts the
	/// reset. If isFirsttime is true, magnifier 0 was used and spot 0 is cleared. Otherwise spot 1
	/// is cleared and the table moves to the next item. Taps before the reset only raise popCount.
	/// </summary>
	public void OnPimplePop () {
		SoundManager.Instance.PlayPimplePopSound ();
		if (popCount == 0) {
			zit[0].SetActive(true);
		} else if (popCount == 1) {
			zit[1].SetActive(true);
			zitGesture.SetActive(false);
			StartCoroutine(WaitBeforeNextZit());

			if(!GameManager.Instance.isFirsttime){
				spots[1].SetActive(false);
				ActiveNextTableItem ();
			}else{
				spots[0].SetActive(false);
			}
		}
		popCount ++;
	}

	/// <summary>
	/// After half a second it closes the zit panel and makes item 7 clickable again for the second
	/// round. It also restores the gesture at scale zero and sets popCount back to 0.
	/// </summary>
	IEnumerator WaitBeforeNextZit () {
		magnigfyGlass [0].SetActive (false);
		magnigfyGlass [1].SetActive (false);

		yield return new WaitForSeconds (0.5f);

		zitPanel.SetActive (false);
		tableItems [7].GetComponent<TweenScale> ().enabled = true;
		tableItems [7].GetComponent<BoxCollider> ().enabled = true;
		zitGesture.transform.localScale = new Vector3 (0, 0, 0);
		zitGesture.SetActive (true);
		EmitShineParticles.Instance.EmitTheParticles ();
		zit [0].SetActive (false);
		zit [1].SetActive (false);

		popCount = 0;
	}

	public void OnNextBtnClicked () {
		AdvertisementManager.Instance.HideBannerAd ();
		nextBtn.SetActive (false);
		settings.SetActive (false);
		// Hides the table item and drag tool at the current count, so dragItems needs an entry at
		// that index.
		tableItems [count].gameObject.SetActive (false);
		dragItems[count].gameObject.SetActive (false);
		SoundManager.Instance.PlayButtonClickSound ();
		finalScreen.SetActive (true);
		SoundManager.Instance.PlayLevelCompleteSound ();
		// Started by name, so the one-second delay before the game-over ad runs as a coroutine.
		StartCoroutine ("WaitBeforeAd");
		GameManager.Instance.Spa_Played = true;
	}

	IEnumerator WaitBeforeAd () {
		yield return new WaitForSeconds (1);
		AdvertisementManager.Instance.ShowAd(eAdsLoop.GAMEOVER);
	}

	public void BackToSelection () {
		SoundManager.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.SelectionScene);
	}

	public void OnReplayButtonClicked () {
		SoundManager.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.SelectionScene);
	}

	public void OnHomeButtonClicked () {
		SoundManager.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.MainMenu);
	}

	public void OnFeedBackClicked () {
		SoundManager.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.RateUsPanel);
	}

	/// <summary>
	/// Swaps the buttons for the logos, and OnButtonsEnable swaps them back 0.7 seconds later.
	/// </summary>
	public void OnShareButtonClicked () {
		SoundManager.Instance.PlayButtonClickSound ();
		NativeShareTest.Instance.OnShare ();
		buttons.SetActive (false);
		logos.SetActive (true);

		Invoke ("OnButtonsEnable", 0.7f);
	}

	void OnButtonsEnable () {
		buttons.SetActive (true);
		logos.SetActive (false);
	}
}
