/*
 * Runs the makeup screen. On start it hides the first child of each grid cell whose lens, eye
 * shadow, blush, lipstick or bindi item is unlocked, then starts the music and the banner.
 * Category buttons choose which of five grids is visible. Clicking an item either applies its
 * texture to the matching face slot and saves its name in GameManager for the dress-up screen, or
 * passes a locked item to InAppPurchases and opens the watch-video popup. Next hides the grids,
 * runs the girl's position and scale tweens, and shows an ad after one second.
 */
using UnityEngine;
using System.Collections;

public class MakeUpPanel : BasePanel {

	public GameObject[] makeupItemsGrid;
	/// <summary>
	/// Slots 0 to 4 are lens, eye shadow, bindi, blush and lipstick. The dress-up screen loads the
	/// same order into faceFeatures.
	/// </summary>
	public UITexture[] features;
	/// <summary>
	/// Holds the last clicked item, locked or not, because it is assigned before the lock check.
	/// </summary>
	public BaseItem itemsToUnlock;
	public GameObject finalScreen;
	/// <summary>
	/// Cell n of each array belongs to the nth key of its dictionary, so cells must follow that key
	/// order and there must be at least as many cells as keys.
	/// </summary>
	public GameObject[] lenseInGrid,eyeshadowInGrid,blushInGrid,lipsInGrid,bindiInGrid;
	public GameObject _grids;
	public TweenPosition _girlPos;
	public TweenScale _girlScale;
	public GameObject buttons,logos,nextBtn,settings;
	public TweenPosition sideGrid;
	/// <summary>
	/// Set by the first TweenGrid call and never reset here, so sideGrid is enabled at most once.
	/// </summary>
	bool Once = false;
	// Use this for initialization
	void Start () {
		Singleton<GameManager>.Instance.currentScene ="Makeup";
		Singleton<SoundManager>.Instance.PlayMakeupBackgroundSound ();
		InitializeLenseArray ();
		InitializeEyeShadowArray ();
		InitializeBlushArray ();
		InitializeLipsArray ();
		InitializeBindiArray ();
		AdvertisementManager.Instance.ShowBannerAd ();
		GoogleAnalytics.LogScreenView("Makeup Screen");

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Deactivates the first child of the cell at the same running index for each unlocked lens.
	/// Locked cells keep theirs, and no child is ever turned back on.
	/// </summary>
	public void InitializeLenseArray(){
		int counter = 0;
		foreach (string key in Singleton<GameManager>.Instance.LenseDictionary.Keys) {

			if (!Singleton<GameManager>.Instance.LenseDictionary [key].isLocked) {
				lenseInGrid [counter].transform.GetChild (0).gameObject.SetActive (false);
			}
			counter += 1;
		}
	}

	public void InitializeEyeShadowArray(){
		int counter = 0;
		foreach (string key in Singleton<GameManager>.Instance.EyeShadowDictionary.Keys) {
			
			if (!Singleton<GameManager>.Instance.EyeShadowDictionary [key].isLocked) {
				eyeshadowInGrid [counter].transform.GetChild (0).gameObject.SetActive (false);
			}
			counter += 1;
		}
	}

	public void InitializeBlushArray(){
		int counter = 0;
		foreach (string key in Singleton<GameManager>.Instance.BlushDictionary.Keys) {
			
			if (!Singleton<GameManager>.Instance.BlushDictionary [key].isLocked) {
				blushInGrid [counter].transform.GetChild (0).gameObject.SetActive (false);
			}
			counter += 1;
		}
	}

	public void InitializeLipsArray(){
		int counter = 0;
		foreach (string key in Singleton<GameManager>.Instance.LipsDictionary.Keys) {
			
			if (!Singleton<GameManager>.Instance.LipsDictionary [key].isLocked) {
				lipsInGrid [counter].transform.GetChild (0).gameObject.SetActive (false);
			}
			counter += 1;
		}
	}
	public void InitializeBindiArray(){
		int counter = 0;
		foreach (string key in Singleton<GameManager>.Instance.BindiDictionary.Keys) {
			
			if (!Singleton<GameManager>.Instance.BindiDictionary [key].isLocked) {
				bindiInGrid [counter].transform.GetChild (0).gameObject.SetActive (false);
			}
			counter += 1;
		}
	}
	public void LoadGridItems(GameObject val)
	{
		
		UnloadOtherGrid ();
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		// The button name selects the grid: "Lense" 0, "EyeShadow" 1, "Bindi" 2, "BlushOn" 3,
		// "Lips" 4. For example, "BlushOn" hides all five grids and shows makeupItemsGrid[3],
		// while an unknown name leaves all of them hidden.
		switch (val.name) {
		case "Lense":
			makeupItemsGrid [0].SetActive (true);
			break;
		case "EyeShadow":
			makeupItemsGrid [1].SetActive (true);
			break;
		case "Bindi":
			makeupItemsGrid [2].SetActive (true);
			break;
		case "BlushOn":
			makeupItemsGrid [3].SetActive (true);
			break;
		case "Lips":
			makeupItemsGrid [4].SetActive (true);
			break;
		default:
			break;
		}
	}
	
	void UnloadOtherGrid(){
		for(int i = 0 ; i < makeupItemsGrid.Length;i++)
			makeupItemsGrid [i].SetActive (false);
	}

	/// <summary>
	/// Restarts the first TweenPosition on val or its children from the beginning on every call.
	/// </summary>
	public void ResetTween(GameObject val)
	{
		val.gameObject.GetComponentInChildren<TweenPosition> ().ResetToBeginning ();
		val.gameObject.GetComponentInChildren<TweenPosition> ().PlayForward ();
	}

	public void OnEyeLenseSelectionClicked(GameObject obj){
		// Button "0" only changes the sound. It still goes through LenseDictionary, so a "0" key
		// must exist, and an unlocked "0" is saved as lensName and loaded like any other lens.
		if (obj.name.Equals("0")) {
			Singleton<SoundManager>.Instance.PlayTrashSound ();
		}
		else{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		}
		// Only an unlocked pick becomes the lens name that the dress-up screen loads later.
		itemsToUnlock = Singleton<GameManager>.Instance.LenseDictionary [obj.name];
		if (!Singleton<GameManager>.Instance.LenseDictionary [obj.name].isLocked) {
			
			EmitShineParticles.Instance.EmitTheParticles ();
			Singleton<GameManager>.Instance.lensName = obj.name;
			features [0].mainTexture = Resources.Load<Texture> ("Makeup/Lense/"+obj.name);
		} else {
			// The locked item, its display name and the clicked button's texture are handed to
			// InAppPurchases before the popup is pushed.
			Singleton<InAppPurchases>.Instance.itemToUnlock = itemsToUnlock;
			Singleton<InAppPurchases>.Instance.itemToUnlockText = itemsToUnlock.itemName;
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = obj.gameObject.GetComponent<UITexture>().mainTexture;
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
		}

	}
	public void OnEyeShadowSelectionClicked(GameObject obj){
		if (obj.name.Equals("0")) {
			Singleton<SoundManager>.Instance.PlayTrashSound ();
		}
		else{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		}
		// The stored name of an unlocked pick is read by the dress-up screen to rebuild the face.
		itemsToUnlock = Singleton<GameManager>.Instance.EyeShadowDictionary [obj.name];
		if (!Singleton<GameManager>.Instance.EyeShadowDictionary [obj.name].isLocked) {
			
			EmitShineParticles.Instance.EmitTheParticles ();
			Singleton<GameManager>.Instance.eyeShadowName = obj.name;
			features [1].mainTexture = Resources.Load<Texture> ("Makeup/EyeShadow/"+obj.name);
		} else {
			Singleton<InAppPurchases>.Instance.itemToUnlock = itemsToUnlock;
			Singleton<InAppPurchases>.Instance.itemToUnlockText = itemsToUnlock.itemName;
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = obj.gameObject.GetComponent<UITexture>().mainTexture;
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
		}
	}
	public void OnBindiSelectionClicked(GameObject obj){
		if (obj.name.Equals("0")) {
			Singleton<SoundManager>.Instance.PlayTrashSound ();
		}
		else{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		}
		itemsToUnlock = Singleton<GameManager>.Instance.BindiDictionary [obj.name];
		if (!Singleton<GameManager>.Instance.BindiDictionary [obj.name].isLocked) {
			
			EmitShineParticles.Instance.EmitTheParticles ();
			Singleton<GameManager>.Instance.bindiName = obj.name;
			// Bindi uses slot 2 even though Start prepares it last. The slots follow the
			// makeupItemsGrid order, not the order of the Start calls.
			features [2].mainTexture = Resources.Load<Texture> ("Makeup/Bindi/"+obj.name);
		} else {
			Singleton<InAppPurchases>.Instance.itemToUnlock = itemsToUnlock;
			Singleton<InAppPurchases>.Instance.itemToUnlockText = itemsToUnlock.itemName;
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = obj.gameObject.GetComponent<UITexture>().mainTexture;
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
		}
	}
	public void OnBlushSelectionClicked(GameObject obj){
		if (obj.name.Equals("0")) {
			Singleton<SoundManager>.Instance.PlayTrashSound ();
		}
		else{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		}
		itemsToUnlock = Singleton<GameManager>.Instance.BlushDictionary [obj.name];
		if (!Singleton<GameManager>.Instance.BlushDictionary [obj.name].isLocked) {
			
			EmitShineParticles.Instance.EmitTheParticles ();
			Singleton<GameManager>.Instance.blushName = obj.name;
			features [3].mainTexture = Resources.Load<Texture> ("Makeup/Blush/"+obj.name);
		} else {
			Singleton<InAppPurchases>.Instance.itemToUnlock = itemsToUnlock;
			Singleton<InAppPurchases>.Instance.itemToUnlockText = itemsToUnlock.itemName;
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = obj.gameObject.GetComponent<UITexture>().mainTexture;
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
		}
	}
	public void OnLipstickSelectionClicked(GameObject obj){
		if (obj.name.Equals("0")) {
			Singleton<SoundManager>.Instance.PlayTrashSound ();
		}
		else{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();}
		// Same rule: only an unlocked lipstick is saved as lipsName.
		itemsToUnlock = Singleton<GameManager>.Instance.LipsDictionary [obj.name];
		if (!Singleton<GameManager>.Instance.LipsDictionary [obj.name].isLocked) {
			
			EmitShineParticles.Instance.EmitTheParticles ();
			Singleton<GameManager>.Instance.lipsName = obj.name;
			features [4].mainTexture = Resources.Load<Texture> ("Makeup/Lipstick/"+obj.name);
		} else {
			Singleton<InAppPurchases>.Instance.itemToUnlock = itemsToUnlock;
			Singleton<InAppPurchases>.Instance.itemToUnlockText = itemsToUnlock.itemName;
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = obj.gameObject.GetComponent<UITexture>().mainTexture;
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
		}
		
	}

	/// <summary>
	/// Sets Makeup_Played and enables both girl tweens. The ad is left to WaitBeforeAd.
	/// </summary>
	public void OnNextBtnClicked()
	{
		AdvertisementManager.Instance.HideBannerAd ();
		nextBtn.SetActive (false);
		settings.SetActive (false);
		_girlPos.enabled = true;
		_girlScale.enabled = true;
		_grids.SetActive (false);
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		Singleton<GameManager>.Instance.Makeup_Played = true;
		finalScreen.SetActive (true);
		Singleton<SoundManager>.Instance.PlayLevelCompleteSound ();
		// Started by name, so renaming WaitBeforeAd breaks this call with no compile error.
		StartCoroutine ("WaitBeforeAd");
	}
	public void TweenGrid(){
		if (!Once)
			sideGrid.enabled = true;
		Once = true;
	}

	IEnumerator WaitBeforeAd()
	{
		yield return new WaitForSeconds (1.0f);
		AdvertisementManager.Instance.ShowAd (eAdsLoop.GAMEOVER);
	}
	public void BackToSelection()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		// Pops down to SelectionScene, whereas OnReplayButtonClicked pushes it.
		GameNavigationController.Instance.PopMenuToState (GameNavigationController.GameState.SelectionScene);
	}

	/// <summary>
	/// Reruns the five unlock passes so items unlocked since Start also lose their first child.
	/// </summary>
	void UpdateUIChanges()
	{
		InitializeLenseArray ();
		InitializeEyeShadowArray ();
		InitializeBlushArray ();
		InitializeLipsArray ();
		InitializeBindiArray ();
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
	/// Shows the logos in place of the button row for 0.7 s. OnButtonsEnable is invoked by name to
	/// swap them back.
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
