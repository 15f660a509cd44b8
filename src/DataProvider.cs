/*
 * Builds fixed catalogs of BaseItem records for twelve customization categories, and records
 * chosen item/image pairs in PlayerPrefs. Every catalog method creates a brand-new Dictionary
 * keyed by the strings "0", "1" and so on, filled with new BaseItem objects on each call. Callers
 * such as GameManager.Awake therefore get independent copies, and changing one returned item never
 * affects a later call. No catalog reads PlayerPrefs, and SaveDataToPrefs touches no catalog. The
 * methods share no state and can be called in any order.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The class has no fields, so every result is rebuilt from the literals below and nothing needs to
/// be initialized before first use.
/// </summary>
public static class DataProvider  {


    /// <summary>
    /// Marks a pair as saved by writing the constant "True" under the key itemName + "_" +
    /// imageName. For example, ("Dress", "3") writes the key "Dress_3". Saving the same pair twice
    /// leaves one entry with the same value. A null argument concatenates as an empty string, so
    /// (null, "3") writes "_3".
    /// </summary>
    public static void SaveDataToPrefs(string itemName, string imageName)
    {
        // The key is a plain concatenation, so only the joined text matters: ("A_B", "C") and
        // ("A", "B_C") both address "A_B_C".
        PlayerPrefs.SetString(itemName + "_" + imageName, "True");
    }

    /// <summary>
    /// Ten lens entries, keys "0" to "9". In every catalog here the first BaseItem argument repeats
    /// the dictionary key. The next three arguments are the category string, CurrencyType.Default
    /// and 0 throughout, and only the fifth argument varies.
    /// </summary>
    public static Dictionary<string,BaseItem> GetLenseList()
    {
        Dictionary<string, BaseItem> lenselist = new Dictionary<string, BaseItem>();
        // Add throws ArgumentException on a repeated key, so a key string duplicated while editing
        // these lines fails on the first call instead of silently replacing an entry.
        lenselist.Add("0", new BaseItem("0", "Lense", BaseItem.CurrencyType.Default, 0, false));
        lenselist.Add("1", new BaseItem("1", "Lense", BaseItem.CurrencyType.Default, 0, false));
        lenselist.Add("2", new BaseItem("2", "Lense", BaseItem.CurrencyType.Default, 0, false));
        lenselist.Add("3", new BaseItem("3", "Lense", BaseItem.CurrencyType.Default, 0, false));
        lenselist.Add("4", new BaseItem("4", "Lense", BaseItem.CurrencyType.Default, 0, false));
        lenselist.Add("5", new BaseItem("5", "Lense", BaseItem.CurrencyType.Default, 0, false));
        // From key "6" onward the fifth argument switches to true, while keys "0" to "5" pass
        // false, giving a six/four split.
        lenselist.Add("6", new BaseItem("6", "Lense", BaseItem.CurrencyType.Default, 0, true));
        lenselist.Add("7", new BaseItem("7", "Lense", BaseItem.CurrencyType.Default, 0, true));
        lenselist.Add("8", new BaseItem("8", "Lense", BaseItem.CurrencyType.Default, 0, true));
        lenselist.Add("9", new BaseItem("9", "Lense", BaseItem.CurrencyType.Default, 0, true));
        return lenselist;
    }

    /// <summary>
    /// Seventeen eye shadow entries, keys "0" to "16". The keys are text, so a caller holding an
    /// int index must convert it first (12 becomes "12") before looking it up.
    /// </summary>
    public static Dictionary<string, BaseItem> GetEyeShadowList()
    {

        Dictionary<string, BaseItem> eyeShadowList = new Dictionary<string, BaseItem>();
        // Because the keys are strings, sorting them as text puts "10" before "2", so an ordinal
        // sort of the keys does not give numeric order.
        eyeShadowList.Add("0", new BaseItem("0", "EyeShadow", BaseItem.CurrencyType.Default, 0, false));
        eyeShadowList.Add("1", new BaseItem("1", "EyeShadow", BaseItem.CurrencyType.Default, 0, false));
        eyeShadowList.Add("2", new BaseItem("2", "EyeShadow", BaseItem.CurrencyType.Default, 0, false));
        eyeShadowList.Add("3", new BaseItem("3", "EyeShadow", BaseItem.CurrencyType.Default, 0, false));
        eyeShadowList.Add("4", new BaseItem("4", "EyeShadow", BaseItem.CurrencyType.Default, 0, false));
        eyeShadowList.Add("5", new BaseItem("5", "EyeShadow", BaseItem.CurrencyType.Default, 0, false));
        eyeShadowList.Add("6", new BaseItem("6", "EyeShadow", BaseItem.CurrencyType.Default, 0, false));
        eyeShadowList.Add("7", new BaseItem("7", "EyeShadow", BaseItem.CurrencyType.Default, 0, false));
        eyeShadowList.Add("8", new BaseItem("8", "EyeShadow", BaseItem.CurrencyType.Default, 0, false));
        eyeShadowList.Add("9", new BaseItem("9", "EyeShadow", BaseItem.CurrencyType.Default, 0, false));
        // Keys "10" through "16" pass true as the fifth argument and "0" to "9" pass false. The
        // blush and lipstick catalogs share this ten/seven split.
        eyeShadowList.Add("10", new BaseItem("10", "EyeShadow", BaseItem.CurrencyType.Default, 0, true));
        eyeShadowList.Add("11", new BaseItem("11", "EyeShadow", BaseItem.CurrencyType.Default, 0, true));
        eyeShadowList.Add("12", new BaseItem("12", "EyeShadow", BaseItem.CurrencyType.Default, 0, true));
        eyeShadowList.Add("13", new BaseItem("13", "EyeShadow", BaseItem.CurrencyType.Default, 0, true));
        eyeShadowList.Add("14", new BaseItem("14", "EyeShadow", BaseItem.CurrencyType.Default, 0, true));
        eyeShadowList.Add("15", new BaseItem("15", "EyeShadow", BaseItem.CurrencyType.Default, 0, true));
        eyeShadowList.Add("16", new BaseItem("16", "EyeShadow", BaseItem.CurrencyType.Default, 0, true));
        return eyeShadowList;
    }

    /// <summary>
    /// Same shape as the eye shadow catalog, with seventeen entries and true from "10", differing
    /// only in the category string "Blush".
    /// </summary>
    public static Dictionary<string, BaseItem> GetBlushList()
    {
        Dictionary<string, BaseItem> blushList = new Dictionary<string, BaseItem>();
        blushList.Add("0", new BaseItem("0", "Blush", BaseItem.CurrencyType.Default, 0, false));
        blushList.Add("1", new BaseItem("1", "Blush", BaseItem.CurrencyType.Default, 0, false));
        blushList.Add("2", new BaseItem("2", "Blush", BaseItem.CurrencyType.Default, 0, false));
        blushList.Add("3", new BaseItem("3", "Blush", BaseItem.CurrencyType.Default, 0, false));
        blushList.Add("4", new BaseItem("4", "Blush", BaseItem.CurrencyType.Default, 0, false));
        blushList.Add("5", new BaseItem("5", "Blush", BaseItem.CurrencyType.Default, 0, false));
        blushList.Add("6", new BaseItem("6", "Blush", BaseItem.CurrencyType.Default, 0, false));
        blushList.Add("7", new BaseItem("7", "Blush", BaseItem.CurrencyType.Default, 0, false));
        blushList.Add("8", new BaseItem("8", "Blush", BaseItem.CurrencyType.Default, 0, false));
        blushList.Add("9", new BaseItem("9", "Blush", BaseItem.CurrencyType.Default, 0, false));
        blushList.Add("10", new BaseItem("10", "Blush", BaseItem.CurrencyType.Default, 0, true));
        blushList.Add("11", new BaseItem("11", "Blush", BaseItem.CurrencyType.Default, 0, true));
        blushList.Add("12", new BaseItem("12", "Blush", BaseItem.CurrencyType.Default, 0, true));
        blushList.Add("13", new BaseItem("13", "Blush", BaseItem.CurrencyType.Default, 0, true));
        blushList.Add("14", new BaseItem("14", "Blush", BaseItem.CurrencyType.Default, 0, true));
        blushList.Add("15", new BaseItem("15", "Blush", BaseItem.CurrencyType.Default, 0, true));
        blushList.Add("16", new BaseItem("16", "Blush", BaseItem.CurrencyType.Default, 0, true));
        return blushList;
    }

    /// <summary>
    /// The category string is spelled "LipsStick" here, so any code matching on the second BaseItem
    /// argument must use that exact text.
    /// </summary>
    public static Dictionary<string, BaseItem> GetLipsStickList()
    {
        Dictionary<string, BaseItem> lipsStickList = new Dictionary<string, BaseItem>();
        lipsStickList.Add("0", new BaseItem("0", "LipsStick", BaseItem.CurrencyType.Default, 0, false));
        lipsStickList.Add("1", new BaseItem("1", "LipsStick", BaseItem.CurrencyType.Default, 0, false));
        lipsStickList.Add("2", new BaseItem("2", "LipsStick", BaseItem.CurrencyType.Default, 0, false));
        lipsStickList.Add("3", new BaseItem("3", "LipsStick", BaseItem.CurrencyType.Default, 0, false));
        lipsStickList.Add("4", new BaseItem("4", "LipsStick", BaseItem.CurrencyType.Default, 0, false));
        lipsStickList.Add("5", new BaseItem("5", "LipsStick", BaseItem.CurrencyType.Default, 0, false));
        lipsStickList.Add("6", new BaseItem("6", "LipsStick", BaseItem.CurrencyType.Default, 0, false));
        lipsStickList.Add("7", new BaseItem("7", "LipsStick", BaseItem.CurrencyType.Default, 0, false));
        lipsStickList.Add("8", new BaseItem("8", "LipsStick", BaseItem.CurrencyType.Default, 0, false));
        lipsStickList.Add("9", new BaseItem("9", "LipsStick", BaseItem.CurrencyType.Default, 0, false));
        // Again true for "10" to "16" and false for every key below.
        lipsStickList.Add("10", new BaseItem("10", "LipsStick", BaseItem.CurrencyType.Default, 0, true));
        lipsStickList.Add("11", new BaseItem("11", "LipsStick", BaseItem.CurrencyType.Default, 0, true));
        lipsStickList.Add("12", new BaseItem("12", "LipsStick", BaseItem.CurrencyType.Default, 0, true));
        lipsStickList.Add("13", new BaseItem("13", "LipsStick", BaseItem.CurrencyType.Default, 0, true));
        lipsStickList.Add("14", new BaseItem("14", "LipsStick", BaseItem.CurrencyType.Default, 0, true));
        lipsStickList.Add("15", new BaseItem("15", "LipsStick", BaseItem.CurrencyType.Default, 0, true));
        lipsStickList.Add("16", new BaseItem("16", "LipsStick", BaseItem.CurrencyType.Default, 0, true));
        return lipsStickList;
    }

    /// <summary>
    /// Seven bindi entries: keys "0" to "3" pass false and "4" to "6" pass true.
    /// </summary>
    public static Dictionary<string, BaseItem> GetBindiList()
    {
        Dictionary<string, BaseItem> bindiList = new Dictionary<string, BaseItem>();
        bindiList.Add("0", new BaseItem("0", "Bindi", BaseItem.CurrencyType.Default, 0,false));
        bindiList.Add("1", new BaseItem("1", "Bindi", BaseItem.CurrencyType.Default, 0, false));
        bindiList.Add("2", new BaseItem("2", "Bindi", BaseItem.CurrencyType.Default, 0, false));
        bindiList.Add("3", new BaseItem("3", "Bindi", BaseItem.CurrencyType.Default, 0, false));
        bindiList.Add("4", new BaseItem("4", "Bindi", BaseItem.CurrencyType.Default, 0, true));
        bindiList.Add("5", new BaseItem("5", "Bindi", BaseItem.CurrencyType.Default, 0, true));
        bindiList.Add("6", new BaseItem("6", "Bindi", BaseItem.CurrencyType.Default, 0, true));
        return bindiList;
    }

    /// <summary>
    /// Eleven dress entries, keys "0" to "10". This is the only catalog with exactly eleven items.
    /// </summary>
    public static Dictionary<string, BaseItem> GetDressList()
    {
        Dictionary<string, BaseItem> dressList = new Dictionary<string, BaseItem>();
        dressList.Add("0", new BaseItem("0", "Dress", BaseItem.CurrencyType.Default, 0, false));
        dressList.Add("1", new BaseItem("1", "Dress", BaseItem.CurrencyType.Default, 0, false));
        dressList.Add("2", new BaseItem("2", "Dress", BaseItem.CurrencyType.Default, 0, false));
        dressList.Add("3", new BaseItem("3", "Dress", BaseItem.CurrencyType.Default, 0, false));
        dressList.Add("4", new BaseItem("4", "Dress", BaseItem.CurrencyType.Default, 0, false));
        dressList.Add("5", new BaseItem("5", "Dress", BaseItem.CurrencyType.Default, 0, false));
        // The fifth argument turns true at "6" and stays true through "10", so five of the eleven
        // entries carry true.
        dressList.Add("6", new BaseItem("6", "Dress", BaseItem.CurrencyType.Default, 0, true));
        dressList.Add("7", new BaseItem("7", "Dress", BaseItem.CurrencyType.Default, 0, true));
        dressList.Add("8", new BaseItem("8", "Dress", BaseItem.CurrencyType.Default, 0, true));
        dressList.Add("9", new BaseItem("9", "Dress", BaseItem.CurrencyType.Default, 0, true));
        dressList.Add("10", new BaseItem("10", "Dress", BaseItem.CurrencyType.Default, 0, true));
        return dressList;
    }

    /// <summary>
    /// Ten hair entries in the same layout as the lens catalog: false for "0" to "5", true for "6"
    /// to "9".
    /// </summary>
    public static Dictionary<string, BaseItem> GetHairList()
    {
        Dictionary<string, BaseItem> hairList = new Dictionary<string, BaseItem>();
        hairList.Add("0", new BaseItem("0", "Hair", BaseItem.CurrencyType.Default, 0, false));
        hairList.Add("1", new BaseItem("1", "Hair", BaseItem.CurrencyType.Default, 0, false));
        hairList.Add("2", new BaseItem("2", "Hair", BaseItem.CurrencyType.Default, 0, false));
        hairList.Add("3", new BaseItem("3", "Hair", BaseItem.CurrencyType.Default, 0, false));
        hairList.Add("4", new BaseItem("4", "Hair", BaseItem.CurrencyType.Default, 0, false));
        hairList.Add("5", new BaseItem("5", "Hair", BaseItem.CurrencyType.Default, 0, false));
        hairList.Add("6", new BaseItem("6", "Hair", BaseItem.CurrencyType.Default, 0, true));
        hairList.Add("7", new BaseItem("7", "Hair", BaseItem.CurrencyType.Default, 0, true));
        hairList.Add("8", new BaseItem("8", "Hair", BaseItem.CurrencyType.Default, 0, true));
        hairList.Add("9", new BaseItem("9", "Hair", BaseItem.CurrencyType.Default, 0, true));
    
        return hairList;
    }

    /// <summary>
    /// Six jewel entries: "0" to "3" pass false, "4" and "5" pass true.
    /// </summary>
    public static Dictionary<string, BaseItem> GetJewelList()
    {
        Dictionary<string, BaseItem> jewelList = new Dictionary<string, BaseItem>();
        jewelList.Add("0", new BaseItem("0", "Jewel", BaseItem.CurrencyType.Default, 0, false));
        jewelList.Add("1", new BaseItem("1", "Jewel", BaseItem.CurrencyType.Default, 0, false));
        jewelList.Add("2", new BaseItem("2", "Jewel", BaseItem.CurrencyType.Default, 0, false));
        jewelList.Add("3", new BaseItem("3", "Jewel", BaseItem.CurrencyType.Default, 0, false));
        jewelList.Add("4", new BaseItem("4", "Jewel", BaseItem.CurrencyType.Default, 0, true));
        jewelList.Add("5", new BaseItem("5", "Jewel", BaseItem.CurrencyType.Default, 0, true));
        return jewelList;
    }

    /// <summary>
    /// Six mehndi entries split evenly: "0" to "2" pass false, "3" to "5" pass true.
    /// </summary>
    public static Dictionary<string, BaseItem> GetMehndiList()
    {
        Dictionary<string, BaseItem> mehndiList = new Dictionary<string, BaseItem>();
        mehndiList.Add("0", new BaseItem("0", "Mehndi", BaseItem.CurrencyType.Default, 0, false));
        mehndiList.Add("1", new BaseItem("1", "Mehndi", BaseItem.CurrencyType.Default, 0, false));
        mehndiList.Add("2", new BaseItem("2", "Mehndi", BaseItem.CurrencyType.Default, 0, false));
        mehndiList.Add("3", new BaseItem("3", "Mehndi", BaseItem.CurrencyType.Default, 0, true));
        mehndiList.Add("4", new BaseItem("4", "Mehndi", BaseItem.CurrencyType.Default, 0, true));
        mehndiList.Add("5", new BaseItem("5", "Mehndi", BaseItem.CurrencyType.Default, 0, true));
        return mehndiList;
 
    }

    /// <summary>
    /// Six entries under the category "Dolli". Unlike the catalogs above, the true values do not
    /// form a trailing block: only "3" and "4" pass true.
    /// </summary>
    public static Dictionary<string, BaseItem> GetDolliList()
        {
        Dictionary<string, BaseItem> dolliList = new Dictionary<string, BaseItem>();
        dolliList.Add("0", new BaseItem("0", "Dolli", BaseItem.CurrencyType.Default, 0, false));
        dolliList.Add("1", new BaseItem("1", "Dolli", BaseItem.CurrencyType.Default, 0, false));
        dolliList.Add("2", new BaseItem("2", "Dolli", BaseItem.CurrencyType.Default, 0, false));
        dolliList.Add("3", new BaseItem("3", "Dolli", BaseItem.CurrencyType.Default, 0, true));
        dolliList.Add("4", new BaseItem("4", "Dolli", BaseItem.CurrencyType.Default, 0, true));
        // Key "5" passes false again, so the pattern used by the earlier catalogs, where every key
        // from some point upward passes true, does not hold here.
        dolliList.Add("5", new BaseItem("5", "Dolli", BaseItem.CurrencyType.Default, 0, false));
        
        return dolliList;
    }

    /// <summary>
    /// Six car entries with the same pattern as the "Dolli" catalog: false for "0", "1", "2" and
    /// "5", true for "3" and "4".
    /// </summary>
    public static Dictionary<string, BaseItem> GetCarList()
    {
        Dictionary<string, BaseItem> carList = new Dictionary<string, BaseItem>();

        carList.Add("0", new BaseItem("0", "Car", BaseItem.CurrencyType.Default, 0, false));
        carList.Add("1", new BaseItem("1", "Car", BaseItem.CurrencyType.Default, 0, false));
        carList.Add("2", new BaseItem("2", "Car", BaseItem.CurrencyType.Default, 0, false));
        carList.Add("3", new BaseItem("3", "Car", BaseItem.CurrencyType.Default, 0, true));
        carList.Add("4", new BaseItem("4", "Car", BaseItem.CurrencyType.Default, 0, true));
        carList.Add("5", new BaseItem("5", "Car", BaseItem.CurrencyType.Default, 0, false));
        return carList;
    }

    /// <summary>
    /// Six mandap entries, again true only for "3" and "4", with "5" back to false.
    /// </summary>
    public static Dictionary<string, BaseItem> GetMandapList()
    {

        Dictionary<string, BaseItem> mandapList = new Dictionary<string, BaseItem>();

        mandapList.Add("0", new BaseItem("0", "Mandap", BaseItem.CurrencyType.Default, 0, false));
        mandapList.Add("1", new BaseItem("1", "Mandap", BaseItem.CurrencyType.Default, 0, false));
        mandapList.Add("2", new BaseItem("2", "Mandap", BaseItem.CurrencyType.Default, 0, false));
        mandapList.Add("3", new BaseItem("3", "Mandap", BaseItem.CurrencyType.Default, 0, true));
        mandapList.Add("4", new BaseItem("4", "Mandap", BaseItem.CurrencyType.Default, 0, true));
        mandapList.Add("5", new BaseItem("5", "Mandap", BaseItem.CurrencyType.Default, 0, false));

        // The returned dictionary belongs to the caller; GameManager.Awake stores it directly in a
        // field without copying.
        return mandapList;
    }
}
