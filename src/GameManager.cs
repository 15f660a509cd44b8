/*
 * Holds game-wide state in one object kept across scene loads. That state covers selections per
 * category, twelve item catalogs built from DataProvider in Awake, pause control through
 * Time.timeScale, and flags persisted in PlayerPrefs. Awake destroys any object that finds more
 * than one object tagged "GameManager", then fills the catalogs, so the dictionary fields stay
 * null until Awake has run. On quit the manager schedules a local notification, and two methods
 * switch the analytics and ads components on or off together.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameManager : Singleton<GameManager> {

    public Player player;
    public bool isPaused;
    public bool isSoundPaused;

    //Lense
    public string  lensName;

    //EyeShadow
    public string eyeShadowName;

    //Bindi
    public string bindiName;  

    //Blush
    public string blushName;

    //LipsStick
    public string lipsName;

    //Hair
    public string hairsName;

    //Dress
    public string dressName;

    //Jewel
    public string jewelName;

    //Mehndi
    public string mehndiDesign;

    //Dolli
    public string doliDesign;

    //Car
    public string carDesign;

    //Mandap
    public string mandapDesign;

    public string currentScene;

    public GameObject mobilePaint;

    public bool onUnlockCharacterClicked;

    /// <summary>
    /// Filled by Awake from DataProvider; each Awake replaces these fields with fresh dictionaries.
    /// </summary>
    public Dictionary<string, BaseItem> CarDictionary;
    public Dictionary<string, BaseItem> DoliDictionary;
    public Dictionary<string, BaseItem> MandapDictionary;

    public Dictionary<string, BaseItem> LenseDictionary;
    public Dictionary<string, BaseItem> EyeShadowDictionary;
    public Dictionary<string, BaseItem> BlushDictionary;
    public Dictionary<string, BaseItem> LipsDictionary;
    public Dictionary<string, BaseItem> BindiDictionary;
    public Dictionary<string, BaseItem> DressDictionary;
    public Dictionary<string, BaseItem> HairDictionary;
    public Dictionary<string, BaseItem> JewelDictionary;
    public Dictionary<string, BaseItem> MehndiDictionary;

    public  bool isFirsttime = true;

    /// <summary>
    /// These strings are the PlayerPrefs keys behind the *_Played properties. Changing one makes
    /// values saved under the old text unreachable, and its getter then reports false.
    /// </summary>
    public const string SPA_PLAYED = "SPA_PLAYED";
    public const string MAKEUP_PLAYED = "MAKEUP_PLAYED";
    public const string DRESSUP_PLAYED = "DRESSUP_PLAYED";
    public const string MEHNDI_PLAYED = "MEHNDI_PLAYED";
    public const string DOLI_PLAYED = "DOLI_PLAYED";
    public const string CAR_PLAYED = "CAR_PLAYED";
    public const string MANDAP_PLAYED = "MANDAP_PLAYED";

    public GameObject _adsManager;
    public GameObject _analytics;

    public const string ADS_ENABLED = "ADS_ENABLED";

    /// <summary>
    /// A timeScale of 0 stops scaled time and physics steps, but Update still runs and unscaled
    /// time keeps advancing.
    /// </summary>
    public void PauseGame()
    {
        isPaused = true;
        Time.timeScale = 0f;
    }

    /// <summary>
    /// Restores timeScale to exactly 1, not to any earlier value.
    /// </summary>
    public void UnPauseGame()
    {
        isPaused = false;
        Time.timeScale = 1f;
    }
    private void Awake()
    {
        // Destroy only takes effect at the end of the frame, so on a duplicate the rest of Awake
        // still runs, including the dictionary setup.
        if (GameObject.FindGameObjectsWithTag("GameManager").Length > 1)
        {
            Destroy(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
        }

        // This goes through the inherited Instance rather than through this object.
        Instance.isSoundPaused = false;
        LenseDictionary = DataProvider.GetLenseList();
        EyeShadowDictionary = DataProvider.GetEyeShadowList();
        LipsDictionary = DataProvider.GetLipsStickList();
        BlushDictionary = DataProvider.GetBlushList();
        BindiDictionary = DataProvider.GetBindiList();
        HairDictionary = DataProvider.GetHairList();
        DressDictionary = DataProvider.GetDressList();
        JewelDictionary = DataProvider.GetJewelList();
        MehndiDictionary = DataProvider.GetMehndiList();
        DoliDictionary = DataProvider.GetDolliList();
        CarDictionary = DataProvider.GetCarList();
        MandapDictionary = DataProvider.GetMandapList();
    }

    public void OnDestroy()
    {
        // FindGameObjectsWithTag returns only active objects, so the inherited
        // applicationIsQuitting flag is set only when no active tagged object remains at that
        // moment.
        if (GameObject.FindGameObjectsWithTag("GameManager").Length < 1)
        {
            applicationIsQuitting = true;
        }
    }

    /// <summary>
    /// Stored as the int 1 or 0. A missing key reads as 0 and gives false, and any non-zero stored
    /// value reads as true. Each get reads PlayerPrefs again. The other *_Played properties and
    /// Ads_Enabled follow the same scheme.
    /// </summary>
    public bool Spa_Played
    {
        get { return PlayerPrefs.GetInt(SPA_PLAYED, 0) == 0 ? false : true; }
        set { PlayerPrefs.SetInt(SPA_PLAYED, value ? 1 : 0); }
    }

    public bool Makeup_Played
    {
        get { return PlayerPrefs.GetInt(MAKEUP_PLAYED, 0) == 0 ? false : true; }
        set { PlayerPrefs.SetInt(MAKEUP_PLAYED, value ? 1 : 0); }
    }

    public bool Dressup_Played
    {
    get { return PlayerPrefs.GetInt(DRESSUP_PLAYED, 0) == 0 ? false : true; }
        set { PlayerPrefs.SetInt(DRESSUP_PLAYED, value ? 1 : 0); }
    }

    public bool Mehndi_Played
    {
        get { return PlayerPrefs.GetInt(MEHNDI_PLAYED, 0) == 0 ? false : true; }
        set { PlayerPrefs.SetInt(MEHNDI_PLAYED, value ? 1 : 0); }
    }

    public bool Doli_Played
    {
        get { return PlayerPrefs.GetInt(DOLI_PLAYED, 0) == 0 ? false : true; }
            set { PlayerPrefs.SetInt(DOLI_PLAYED, value ? 1 : 0); }
    }

    public bool Car_Played
    {
        get { return PlayerPrefs.GetInt(CAR_PLAYED, 0) == 0 ? false : true; }
        set { PlayerPrefs.SetInt(CAR_PLAYED, value ? 1 : 0); }
    }

    public bool Mandap_Played
    {
        get { return PlayerPrefs.GetInt(MANDAP_PLAYED, 0) == 0 ? false : true; }
        set { PlayerPrefs.SetInt(MANDAP_PLAYED, value ? 1 : 0); }
    }

    void OnApplicationQuit()
    {
        ScheduleLocalNotification();
    }

    void ScheduleLocalNotification()
    {

        // Random.Range with int arguments excludes its upper bound, so the index is 0, 1 or 2 and
        // one text is picked per quit.
        string[] texts = new string[] { "Play Rani Padmavati Indian Wedding Makeover to show your creativity",
            "New categories waiting just for you, Rani Padmavati Indian Wedding Makeover now!",
            "Select from range of colors. Rani Padmavati Indian Wedding Makeover now!"
        };

        // Eight hours, zero minutes, zero seconds.
        System.TimeSpan fireTime = new System.TimeSpan(8, 0, 0);

        Assets.SimpleAndroidNotifications.NotificationManager.SendWithAppIcon(fireTime, "Rani Padmavati Indian Wedding Makeover", texts[Random.Range(0, texts.Length)], new Color(0, 0.6f, 1), Assets.SimpleAndroidNotifications.NotificationIcon.Bell);

       
    }

    /// <summary>
    /// Reads as false until a value has been written under the key.
    /// </summary>
    public bool Ads_Enabled
    {
        get { return PlayerPrefs.GetInt(ADS_ENABLED, 0) == 0 ? false : true; }
        set { PlayerPrefs.SetInt(ADS_ENABLED, value ? 1 : 0); }
    }

    public void OnAnalyticsComponentDisable()
    {
        // Each GetComponent call must find its component. A missing one yields null, and the
        // .enabled access then throws, leaving the components after it unchanged.
        _analytics.GetComponent<GoogleAnalyticsV4>().enabled = false;
        _analytics.GetComponent<GoogleAnalytics>().enabled = false;
        _adsManager.GetComponent<AdvertisementManager>().enabled = false;
    }
    public void OnAnalyticsComponentEnable()
    {
        _analytics.GetComponent<GoogleAnalyticsV4>().enabled = true;
        _analytics.GetComponent<GoogleAnalytics>().enabled = true;
        _adsManager.GetComponent<AdvertisementManager>().enabled = true;
    }
}
