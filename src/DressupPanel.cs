/*
 * Runs the dress-up screen. On start it rebuilds the face from the makeup names stored in
 * GameManager, and hides the first child of each grid cell whose dress, hair or jewel item is
 * unlocked. Category buttons choose which scroll grid is visible. Clicking an item either puts its
 * texture on the girl and records its name in GameManager, or, when the item is locked, hands it
 * to InAppPurchases and opens the watch-video popup. The Next button closes the grids, plays the
 * finishing tweens and shows an ad one second later.
 */
using UnityEngine;
using System.Collections;
using System;

public class DressupPanel : BasePanel {

	public GameObject[] dressupScrolls;
	public UITexture[] faceFeatures;
	public UITexture[] screenItemsDressup;
	public GameObject finalScreen;
	public BaseItem itemsToUnlock;
	/// <summary>
	/// Cell n of each array belongs to the nth key of the matching dictionary, so cells must follow
	/// that key order and there must be at least as many cells as keys.
	/// </summary>
	public GameObject[] dressInGrid,hairsInGrid,jewelInGrid;
	public GameObject _grids;
	public TweenPosition sideGrid,_girl;
	public GameObject buttons,logos,nextBtn,settings;
	/// <summary>
	/// Set by the first TweenGrid call and never reset in this class, so sideGrid is enabled at
	/// most once per panel instance.
	/// </summary>
	bool Once = false;
	// Use this for initialization
	void Start () {
		// Runs before the grids are prepared, so the face already shows the makeup chosen on the
		// makeup screen.
		LoadDefaultCharacter ();
		Singleton<GameManager>.Instance.currentScene ="Dressup";
		Singleton<SoundManager>.Instance.PlayDressupBackgroundSound ();
		InitializeHairArray ();
		InitializeDressArray ();
		InitializeJewelArray ();
		AdvertisementManager.Instance.ShowBannerAd ();
		GoogleAnalytics.LogScreenView("Dressup Screen");

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Walks the dress keys with a running index and deactivates the first child of the matching
	/// cell for every unlocked item. Locked cells keep their child, and nothing here turns a child
	/// back on. More keys than cells throws IndexOutOfRangeException.
	/// </summary>
	public  void InitializeDressArray(){
		int counter = 0;
		foreach (string key in Singleton<GameManager>.Instance.DressDictionary.Keys) {

			if (!Singleton<GameManager>.Instance.DressDictionary [key].isLocked) {
				dressInGrid [counter].transform.GetChild (0).gameObject.SetActive (false);
			}
			counter += 1;
		}
	}


	/// <summary>
	/// Same pass as InitializeDressArray, over HairDictionary and hairsInGrid.
	/// </summary>
	public  void InitializeHairArray(){
		int counter = 0;
		foreach (string key in Singleton<GameManager>.Instance.HairDictionary.Keys) {
			
			if (!Singleton<GameManager>.Instance.HairDictionary [key].isLocked) {
				hairsInGrid [counter].transform.GetChild (0).gameObject.SetActive (false);
			}
			counter += 1;
		}
	}

	public  void InitializeJewelArray(){
		int counter = 0;
		foreach (string key in Singleton<GameManager>.Instance.JewelDictionary.Keys) {
			
			if (!Singleton<GameManager>.Instance.JewelDictionary [key].isLocked) {
				jewelInGrid [counter].transform.GetChild (0).gameObject.SetActive (false);
			}
			counter += 1;
		}
	}

	void LoadDefaultCharacter(){
		// Slots 0 to 4 hold lens, eye shadow, bindi, blush and lipstick, the same order the makeup
		// screen uses. A name with no matching resource gives Resources.Load a null result, so
		// that slot ends up with no texture.
		faceFeatures [0].mainTexture = Resources.Load<Texture> ("Makeup/Lense/"+Singleton<GameManager>.Instance.lensName);
		faceFeatures [1].mainTexture = Resources.Load<Texture> ("Makeup/EyeShadow/"+Singleton<GameManager>.Instance.eyeShadowName);
		faceFeatures [2].mainTexture = Resources.Load<Texture> ("Makeup/Bindi/"+Singleton<GameManager>.Instance.bindiName);
		faceFeatures [3].mainTexture = Resources.Load<Texture> ("Makeup/Blush/"+Singleton<GameManager>.Instance.blushName);
		faceFeatures [4].mainTexture = Resources.Load<Texture> ("Makeup/Lipstick/"+Singleton<GameManager>.Instance.lipsName);
	}

	/// <summary>
	/// The button's own name picks the scroll. For example, "Hair" hides all three scrolls and then
	/// shows dressupScrolls[1], while any other name leaves every scroll hidden.
	/// </summary>
	public void LoadGridItems(GameObject val)
	{

		UnloadOtherGrid ();
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		switch (val.name) {
		case "Dress":
			dressupScrolls [0].SetActive (true);
			break;
		case "Hair":
			dressupScrolls [1].SetActive (true);
			break;
		case "Jewellery":
			dressupScrolls [2].SetActive (true);
			break;
		default:
			break;
		}
	}

	void UnloadOtherGrid(){
		for(int i = 0 ; i < dressupScrolls.Length;i++)
			dressupScrolls [i].SetActive (false);
	}
	public void TweenGrid(){
		if (!Once)
			sideGrid.enabled = true;
		
		Once = true;
	}
	public void ResetTween(GameObject val)
	{
		// Rewinds and replays the first TweenPosition found on val or its children, so the
		// slide-in restarts on every call.
		val.gameObject.GetComponentInChildren<TweenPosition> ().ResetToBeginning ();
		val.gameObject.GetComponentInChildren<TweenPosition> ().PlayForward ();
	}

	//dress
	public void OnDressSelectionClicked(GameObject obj){


		// Button "0" resets the dress to resource "1" and returns before any dictionary lookup, so
		// dressName keeps its last value.
		if (obj.name.Equals("0")) {
			Singleton<SoundManager>.Instance.PlayTrashSound ();
			screenItemsDressup [0].mainTexture = Resources.Load<Texture> ("Dressup/Dress/"+"1");
			return;
		}
		
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		// The name is stored only for an unlocked pick, so a locked one is never worn later.
		// Throws if the button name has no matching dictionary key; button names must equal the
		// keys.
		itemsToUnlock = Singleton<GameManager>.Instance.DressDictionary [obj.name];
		if (!Singleton<GameManager>.Instance.DressDictionary [obj.name].isLocked) {
			
			EmitShineParticles.Instance.EmitTheParticles ();
			Singleton<GameManager>.Instance.dressName = obj.name;
			screenItemsDressup [0].mainTexture = Resources.Load<Texture> ("Dressup/Dress/"+obj.name);
		} else {
			// The locked item, its display name and the clicked button's texture are handed to
			// InAppPurchases before the watch-video popup is pushed.
			Singleton<InAppPurchases>.Instance.itemToUnlock = itemsToUnlock;
			Singleton<InAppPurchases>.Instance.itemToUnlockText = itemsToUnlock.itemName;
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = obj.gameObject.GetComponent<UITexture>().mainTexture;
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
		}
	}

	//hair
	public void OnHairSelectionClicked(GameObject obj){

		// As with the dress, "0" resets hair to resource "1" and leaves hairsName unchanged.
		if (obj.name.Equals("0")) {
			Singleton<SoundManager>.Instance.PlayTrashSound ();
			screenItemsDressup [1].mainTexture = Resources.Load<Texture> ("Dressup/Hair/"+"1");
			return;
		}
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		itemsToUnlock = Singleton<GameManager>.Instance.HairDictionary [obj.name];
		if (!Singleton<GameManager>.Instance.HairDictionary [obj.name].isLocked) {
			
			EmitShineParticles.Instance.EmitTheParticles ();
			Singleton<GameManager>.Instance.hairsName = obj.name;
			screenItemsDressup [1].mainTexture = Resources.Load<Texture> ("Dressup/Hair/"+obj.name);
		} else {
			Singleton<InAppPurchases>.Instance.itemToUnlock = itemsToUnlock;
			Singleton<InAppPurchases>.Instance.itemToUnlockText = itemsToUnlock.itemName;
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = obj.gameObject.GetComponent<UITexture>().mainTexture;
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
		}
	}

	//jewel
	public void OnJewelSelectionClicked(GameObject obj){

		// Unlike dress and hair, "0" only changes the sound here. It still goes through
		// JewelDictionary, so that dictionary needs a "0" key, and an unlocked "0" is stored as
		// jewelName.
		if (obj.name.Equals("0")) {
			Singleton<SoundManager>.Instance.PlayTrashSound ();
		}
		else{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		}
		itemsToUnlock = Singleton<GameManager>.Instance.JewelDictionary [obj.name];
		if (!Singleton<GameManager>.Instance.JewelDictionary [obj.name].isLocked) {
			
			EmitShineParticles.Instance.EmitTheParticles ();
			Singleton<GameManager>.Instance.jewelName = obj.name;
			screenItemsDressup [2].mainTexture = Resources.Load<Texture> ("Dressup/Jewel/"+obj.name);
		} else {
			Singleton<InAppPurchases>.Instance.itemToUnlock = itemsToUnlock;
			Singleton<InAppPurchases>.Instance.itemToUnlockText = itemsToUnlock.itemName;
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = obj.gameObject.GetComponent<UITexture>().mainTexture;
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
		}
	}

	public void OnNextBtnClicked()
	{
		AdvertisementManager.Instance.HideBannerAd ();
		nextBtn.SetActive (false);
		settings.SetActive (false);
		_girl.enabled = true;
		_grids.SetActive (false);
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		Singleton<GameManager>.Instance.Dressup_Played = true;
		finalScreen.SetActive (true);
		Singleton<SoundManager>.Instance.PlayLevelCompleteSound ();
		// Started by name, so renaming WaitBeforeAd breaks this call with no compile error.
		StartCoroutine ("WaitBeforeAd");
	}

	IEnumerator WaitBeforeAd()
	{
		// Gives the level-complete sound and the final screen one second before ShowAd runs with
		// eAdsLoop.GAMEOVER.
		yield return new WaitForSeconds (1.0f);
		AdvertisementManager.Instance.ShowAd (eAdsLoop.GAMEOVER);
	}
	public void BackToSelection()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		// Pops the navigation stack down to SelectionScene, whereas OnReplayButtonClicked pushes
		// it as a new panel.
		GameNavigationController.Instance.PopMenuToState (GameNavigationController.GameState.SelectionScene);
	}
	/// <summary>
	/// Reruns the three unlock passes so cells of items unlocked since Start also lose their first
	/// child. Cells already hidden stay hidden.
	/// </summary>
	void UpdateUIChanges()
	{
		InitializeHairArray ();
		InitializeJewelArray ();
		InitializeDressArray ();
	}

	public void OnReplayButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.SelectionScene);
	}

	public void OnHomeButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.MainMenu);
	}

	public void OnFeedBackClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.RateUsPanel);
	}

	/// <summary>
	/// Shares, then shows the logos in place of the button row for 0.7 s. OnButtonsEnable, invoked
	/// by name, swaps them back.
	/// </summary>
	public void OnShareButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		Singleton<NativeShareTest>.Instance.OnShare ();
		buttons.SetActive (false);
		logos.SetActive (true);
		Invoke ("OnButtonsEnable", 0.7f);
	}
	void OnButtonsEnable()
	{
		buttons.SetActive (true);
		logos.SetActive (false);
	}
}
