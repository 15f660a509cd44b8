/*
 * Shows a tick for each of nine fixed items, one from each GameManager dictionary, that is already
 * unlocked. The close button pops the popup.
 */
using UnityEngine;

public class DailyBonusPopup : BasePanel {
	
	public GameObject[] tick;

	// Use this for initialization
	void Start () {
		OnDailyBonusTickMark();
	}
	
	public void OnDailyBonusTickMark()
	{
		// tick must hold at least nine entries in this order, and each key must exist or the
		// dictionary lookup throws. Ticks are only switched on, so a tick left active in the scene
		// stays active.
		if(!Singleton<GameManager>.Instance.EyeShadowDictionary["16"].isLocked)
		{tick[0].SetActive(true);}
		if(!Singleton<GameManager>.Instance.LenseDictionary["9"].isLocked)
		{tick[1].SetActive(true);}
		if(!Singleton<GameManager>.Instance.LipsDictionary["16"].isLocked)
		{tick[2].SetActive(true);}
		if(!Singleton<GameManager>.Instance.HairDictionary["9"].isLocked)
		{tick[3].SetActive(true);}
		if(!Singleton<GameManager>.Instance.DressDictionary["10"].isLocked)
		{tick[4].SetActive(true);}
		if(!Singleton<GameManager>.Instance.MehndiDictionary["5"].isLocked)
		{tick[5].SetActive(true);}
		if(!Singleton<GameManager>.Instance.DoliDictionary["4"].isLocked)
		{tick[6].SetActive(true);}
		if(!Singleton<GameManager>.Instance.CarDictionary["4"].isLocked)
		{tick[7].SetActive(true);}
        if (!Singleton<GameManager>.Instance.MandapDictionary["4"].isLocked)
        { tick[8].SetActive(true); }
	}
	
	public void OnCloseButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
	}
}
