/*
 * Shows the stage map. On start it shows ads, animates a pointer toward the next stage based on
 * GameManager.currentScene, and enables level buttons up to the furthest stage whose played flag
 * is set. Tapping a level tweens the pointer to that level's stop and pushes its panel after 2.5
 * seconds. The arrays stops, levels and levelBuildings share one index order (Spa, Makeup,
 * Dressup, Mehndi, Doli, Car, Mandap), and each needs at least seven entries. A level is usable
 * once its BoxCollider is on, and its building turns white when it is opened.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

public class SelectionScreenPanel : BasePanel {

    public TweenPosition pointer;
    /// <summary>
    /// Pointer target positions, one per stage in the shared index order.
    /// </summary>
    public Vector3[] stops;
    public TweenScale[] levels;
	public UITexture[] levelBuildings;

	private static Dictionary<string,int> _UIStrings = null;
	private static Dictionary<string,int> _UIIntegers = null;

    // Use this for initialization
    void Start ()
    {
        AdvertisementManager.Instance.ShowBannerAd();
		AdvertisementManager.Instance.ShowAd (eAdsLoop.MAINMENU);
        MovePointertoPoint();
        Singleton<SoundManager>.Instance.PlaySelectionSound();
        // Flags are checked from the last stage back, so only the furthest one counts: with
        // Doli_Played set and Car_Played and Mandap_Played unset, five levels (indices 0 to 4)
        // open whatever the earlier flags hold. With no flag set, nothing beyond what
        // MovePointertoPoint opened is unlocked.
        if (Singleton<GameManager>.Instance.Mandap_Played)
        {
            UnlockAllLevels();
        }
        else if (Singleton<GameManager>.Instance.Car_Played)
        {
            UnlockSixLevels();
        }
        else if (Singleton<GameManager>.Instance.Doli_Played)
        {
            UnlockFiveLevels();
        }
        else if (Singleton<GameManager>.Instance.Mehndi_Played)
        {
            UnlockFourLevels();
        }
        else if (Singleton<GameManager>.Instance.Dressup_Played)
        {
            UnlockThreeLevels();
        }
        else if (Singleton<GameManager>.Instance.Makeup_Played)
        {
            UnlockTwoLevels();
        }
        else if (Singleton<GameManager>.Instance.Spa_Played)
        {
            UnlockFirstLevel();
        }
    }
	
	// Update is called once per frame
	void Update () {

    }

    public void MovePointer(GameObject obj)
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        switch (obj.name)
        {
            case "Spa":
                // Each case starts the tween from the pointer's current local position, so it
                // moves from wherever it stands.
                pointer.from = pointer.gameObject.transform.localPosition;
                pointer.to = stops[0];
                StartCoroutine(PushPanel(GameNavigationController.GameState.SpaPanel));
                break;
            case "Makeup":
                pointer.from = pointer.gameObject.transform.localPosition;
                pointer.to = stops[1];
                StartCoroutine(PushPanel(GameNavigationController.GameState.MakeupPanel));
                break;
            case "Dressup":
                pointer.from = pointer.gameObject.transform.localPosition;
                pointer.to = stops[2];
                StartCoroutine(PushPanel(GameNavigationController.GameState.DressupPanel));
                break;
            case "Mehndi":
                pointer.from = pointer.gameObject.transform.localPosition;
                pointer.to = stops[3];
                StartCoroutine(PushPanel(GameNavigationController.GameState.MehndiPanel));
                break;
            case "Doli":
                pointer.from = pointer.gameObject.transform.localPosition;
                pointer.to = stops[4];
                StartCoroutine(PushPanel(GameNavigationController.GameState.DoliPanel));
                break;
            case "Car":
                pointer.from = pointer.gameObject.transform.localPosition;
                pointer.to = stops[5];
                StartCoroutine(PushPanel(GameNavigationController.GameState.CarPanel));
                break;
            case "Mandap":
                pointer.from = pointer.gameObject.transform.localPosition;
                pointer.to = stops[6];
                StartCoroutine(PushPanel(GameNavigationController.GameState.MandapPanel));
                break;
            // An unknown name leaves from and to unchanged and pushes no panel, but the tween
            // below still replays.
            default:
                break;
        }

        pointer.enabled = true;
        // ResetToBeginning before PlayForward makes the tween replay from its start even if it
        // already ran.
        pointer.ResetToBeginning();
        pointer.PlayForward();
    }

    public void MovePointertoPoint()
    {
        // currentScene is set by the panel last started, so returning from stage i moves the
        // pointer from stops[i] to stops[i+1] and opens level i+1. For example, from Mehndi (3) it
        // goes to stops[4] and enables the Doli tween, collider and building colour.
        switch (Singleton<GameManager>.Instance.currentScene)
        {
            case "Spa":
                pointer.from = stops[0];
                pointer.to = stops[1];
                levels[1].enabled = true;
                levels[1].gameObject.GetComponent<BoxCollider>().enabled = true;
				levelBuildings [1].color = Color.white;
                break;
            case "Makeup":
                pointer.from = stops[1];
                pointer.to = stops[2];
                levels[2].enabled = true;
                levels[2].gameObject.GetComponent<BoxCollider>().enabled = true;
				levelBuildings [2].color = Color.white;
                break;
            case "Dressup":
                pointer.from = stops[2];
                pointer.to = stops[3];
                levels[3].enabled = true;
                levels[3].gameObject.GetComponent<BoxCollider>().enabled = true;
				levelBuildings [3].color = Color.white;
                break;
            case "Mehndi":
                pointer.from = stops[3];
                pointer.to = stops[4];
                levels[4].enabled = true;
                levels[4].gameObject.GetComponent<BoxCollider>().enabled = true;
				levelBuildings [4].color = Color.white;
                break;
            case "Doli":
                pointer.from = stops[4];
                pointer.to = stops[5];
                levels[5].enabled = true;
                levels[5].gameObject.GetComponent<BoxCollider>().enabled = true;
				levelBuildings [5].color = Color.white;
                break;
            case "Car":
                pointer.from = stops[5];
                pointer.to = stops[6];
                levels[6].enabled = true;
                levels[6].gameObject.GetComponent<BoxCollider>().enabled = true;
				levelBuildings [6].color = Color.white;
                break;
            case "Mandap":
                // From Mandap only the target changes, to the Spa stop, and the Spa level's tween
                // starts; from keeps its previous value and no collider is touched here.
                pointer.to = stops[0];
                levels[0].enabled = true;
                break;
        }
        // A scene name with no case replays the tween with its existing from and to.
        pointer.enabled = true;
        pointer.ResetToBeginning();
        pointer.PlayForward();
    }

    private IEnumerator PushPanel(GameNavigationController.GameState state)
    {
        // The 2.5 second wait lets the pointer tween play before the panel is pushed; tapping
        // again during the wait starts another coroutine, so both pushes happen.
        yield return new WaitForSeconds(2.5f);
        GameNavigationController.Instance.PushPanel(state);
    }

    /// <summary>
    /// Each Unlock method enables colliders and whitens buildings for indices 0 up to its count
    /// minus one; this one covers all seven.
    /// </summary>
    private void UnlockAllLevels()
    {
        levels[0].gameObject.GetComponent<BoxCollider>().enabled = true;
        levels[1].gameObject.GetComponent<BoxCollider>().enabled = true;
        levels[2].gameObject.GetComponent<BoxCollider>().enabled = true;
        levels[3].gameObject.GetComponent<BoxCollider>().enabled = true;
        levels[4].gameObject.GetComponent<BoxCollider>().enabled = true;
        levels[5].gameObject.GetComponent<BoxCollider>().enabled = true;
        levels[6].gameObject.GetComponent<BoxCollider>().enabled = true;
		levelBuildings [0].color = Color.white;
		levelBuildings [1].color = Color.white;
		levelBuildings [2].color = Color.white;
		levelBuildings [3].color = Color.white;
		levelBuildings [4].color = Color.white;
		levelBuildings [5].color = Color.white;
		levelBuildings [6].color = Color.white;
    }

    /// <summary>
    /// Indices 0 to 5, reached when Car is the furthest stage played.
    /// </summary>
    private void UnlockSixLevels()
    {
        levels[0].gameObject.GetComponent<BoxCollider>().enabled = true;
        levels[1].gameObject.GetComponent<BoxCollider>().enabled = true;
        levels[2].gameObject.GetComponent<BoxCollider>().enabled = true;
        levels[3].gameObject.GetComponent<BoxCollider>().enabled = true;
        levels[4].gameObject.GetComponent<BoxCollider>().enabled = true;
        levels[5].gameObject.GetComponent<BoxCollider>().enabled = true;
		levelBuildings [0].color = Color.white;
		levelBuildings [1].color = Color.white;
		levelBuildings [2].color = Color.white;
		levelBuildings [3].color = Color.white;
		levelBuildings [4].color = Color.white;
		levelBuildings [5].color = Color.white;
    }

    /// <summary>
    /// Indices 0 to 4, reached when Doli is the furthest stage played.
    /// </summary>
    private void UnlockFiveLevels()
    {
        levels[0].gameObject.GetComponent<BoxCollider>().enabled = true;
        levels[1].gameObject.GetComponent<BoxCollider>().enabled = true;
        levels[2].gameObject.GetComponent<BoxCollider>().enabled = true;
        levels[3].gameObject.GetComponent<BoxCollider>().enabled = true;
        levels[4].gameObject.GetComponent<BoxCollider>().enabled = true;
		levelBuildings [0].color = Color.white;
		levelBuildings [1].color = Color.white;
		levelBuildings [2].color = Color.white;
		levelBuildings [3].color = Color.white;
		levelBuildings [4].color = Color.white;
    }

    /// <summary>
    /// Indices 0 to 3, reached when Mehndi is the furthest stage played.
    /// </summary>
    private void UnlockFourLevels()
    {
        levels[0].gameObject.GetComponent<BoxCollider>().enabled = true;
        levels[1].gameObject.GetComponent<BoxCollider>().enabled = true;
        levels[2].gameObject.GetComponent<BoxCollider>().enabled = true;
        levels[3].gameObject.GetComponent<BoxCollider>().enabled = true;
		levelBuildings [0].color = Color.white;
		levelBuildings [1].color = Color.white;
		levelBuildings [2].color = Color.white;
		levelBuildings [3].color = Color.white;
    }

    /// <summary>
    /// Indices 0 to 2, reached when Dressup is the furthest stage played.
    /// </summary>
    private void UnlockThreeLevels()
    {
        levels[0].gameObject.GetComponent<BoxCollider>().enabled = true;
        levels[1].gameObject.GetComponent<BoxCollider>().enabled = true;
        levels[2].gameObject.GetComponent<BoxCollider>().enabled = true;
		levelBuildings [0].color = Color.white;
		levelBuildings [1].color = Color.white;
		levelBuildings [2].color = Color.white;
    }

    /// <summary>
    /// Indices 0 and 1, reached when Makeup is the furthest stage played.
    /// </summary>
    private void UnlockTwoLevels()
    {
        levels[0].gameObject.GetComponent<BoxCollider>().enabled = true;
        levels[1].gameObject.GetComponent<BoxCollider>().enabled = true;
		levelBuildings [0].color = Color.white;
		levelBuildings [1].color = Color.white;
    }

    /// <summary>
    /// Index 0 only, reached when Spa is the only stage played.
    /// </summary>
    private void UnlockFirstLevel()
    {
        levels[0].gameObject.GetComponent<BoxCollider>().enabled = true;
		levelBuildings [0].color = Color.white;
    }
}
