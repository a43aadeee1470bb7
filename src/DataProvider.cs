/*
 * Supplies the fixed item catalogues for six categories, each built fresh as a dictionary keyed by
 * item name on every call. Before building a catalogue, each getter writes a PlayerPrefs flag for
 * the first three items of its category through SaveDataToPrefs, so asking for a catalogue also
 * records those entries on the device. All six share one pattern: the first three constructor
 * arguments repeat the key, and the last argument is false for items 1 to 3 and true for every
 * later item. Callers get a new dictionary each time, so changes to one result do not affect the
 * next.
 */
using System.Collections.Generic;
using UnityEngine;

public static class DataProvider
{
    /// <summary>
    /// Stores the string "True" under the key name + "_" + imageName, so ("Hairs1", "Hairs1") gives
    /// "Hairs1_Hairs1". Writing an existing key again just overwrites it with the same value, so
    /// repeated calls are harmless. Save runs after every single write, so each call flushes prefs
    /// to storage rather than batching.
    /// </summary>
    public static void SaveDataToPrefs(string name,string imageName)
    {
        PlayerPrefs.SetString(name + "_"+ imageName, "True");
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Returns eight entries, Hairs1 to Hairs8, and writes prefs flags for Hairs1 to Hairs3 as a
    /// side effect of every call.
    /// </summary>
    public static Dictionary<string, BaseItem> GetHairsDictionary()
    {
        // The flags go in before the dictionary is built, so they stay saved even if the caller
        // discards the result or a later Add throws.
        SaveDataToPrefs("Hairs1", "Hairs1");
        SaveDataToPrefs("Hairs2", "Hairs2");
        SaveDataToPrefs("Hairs3", "Hairs3");

        Dictionary<string, BaseItem> dictionary = new Dictionary<string, BaseItem>();

        // Dictionary.Add throws on a repeated key, so a copied line whose key is left unchanged
        // fails on the first call instead of silently replacing an entry.
        dictionary.Add("Hairs1", new BaseItem("Hairs1","Hairs1","Hairs1",true,false,0,false));
        dictionary.Add("Hairs2", new BaseItem("Hairs2", "Hairs2", "Hairs2", true, false, 0, false));
        dictionary.Add("Hairs3", new BaseItem("Hairs3", "Hairs3", "Hairs3", true, false, 0, false));
        // From here on the last argument is true; only the three entries above also get a prefs
        // flag.
        dictionary.Add("Hairs4", new BaseItem("Hairs4", "Hairs4", "Hairs4", true, false, 0, true));
        dictionary.Add("Hairs5", new BaseItem("Hairs5", "Hairs5", "Hairs5", true, false, 0, true));
        dictionary.Add("Hairs6", new BaseItem("Hairs6", "Hairs6", "Hairs6", true, false, 0, true));
        dictionary.Add("Hairs7", new BaseItem("Hairs7", "Hairs7", "Hairs7", true, false, 0, true));
        dictionary.Add("Hairs8", new BaseItem("Hairs8", "Hairs8", "Hairs8", true, false, 0, true));

        return dictionary;
    }
    /// <summary>
    /// Nine entries, Dress1 to Dress9, following the hair pattern, with flags written for Dress1 to
    /// Dress3.
    /// </summary>
    public static Dictionary<string, BaseItem> GetDressesDictionary()
    {
        SaveDataToPrefs("Dress1", "Dress1");
        SaveDataToPrefs("Dress2", "Dress2");
        SaveDataToPrefs("Dress3", "Dress3");

        Dictionary<string, BaseItem> dictionary = new Dictionary<string, BaseItem>();

        dictionary.Add("Dress1", new BaseItem("Dress1", "Dress1", "Dress1", true, false, 0, false));
        dictionary.Add("Dress2", new BaseItem("Dress2", "Dress2", "Dress2", true, false, 0, false));
        dictionary.Add("Dress3", new BaseItem("Dress3", "Dress3", "Dress3", true, false, 0, false));
        dictionary.Add("Dress4", new BaseItem("Dress4", "Dress4", "Dress4", true, false, 0, true));
        dictionary.Add("Dress5", new BaseItem("Dress5", "Dress5", "Dress5", true, false, 0, true));
        dictionary.Add("Dress6", new BaseItem("Dress6", "Dress6", "Dress6", true, false, 0, true));
        dictionary.Add("Dress7", new BaseItem("Dress7", "Dress7", "Dress7", true, false, 0, true));
        dictionary.Add("Dress8", new BaseItem("Dress8", "Dress8", "Dress8", true, false, 0, true));
        dictionary.Add("Dress9", new BaseItem("Dress9", "Dress9", "Dress9", true, false, 0, true));

        return dictionary;
    }

    /// <summary>
    /// Nine entries, Shoes1 to Shoes9, with flags written for Shoes1 to Shoes3.
    /// </summary>
    public static Dictionary<string, BaseItem> GetShoesDictionary()
    {
        SaveDataToPrefs("Shoes1", "Shoes1");
        SaveDataToPrefs("Shoes2", "Shoes2");
        SaveDataToPrefs("Shoes3", "Shoes3");

        Dictionary<string, BaseItem> dictionary = new Dictionary<string, BaseItem>();

        dictionary.Add("Shoes1", new BaseItem("Shoes1", "Shoes1", "Shoes1", true, false, 0, false));
        dictionary.Add("Shoes2", new BaseItem("Shoes2", "Shoes2", "Shoes2", true, false, 0, false));
        dictionary.Add("Shoes3", new BaseItem("Shoes3", "Shoes3", "Shoes3", true, false, 0, false));
        dictionary.Add("Shoes4", new BaseItem("Shoes4", "Shoes4", "Shoes4", true, false, 0, true));
        dictionary.Add("Shoes5", new BaseItem("Shoes5", "Shoes5", "Shoes5", true, false, 0, true));
        dictionary.Add("Shoes6", new BaseItem("Shoes6", "Shoes6", "Shoes6", true, false, 0, true));
        dictionary.Add("Shoes7", new BaseItem("Shoes7", "Shoes7", "Shoes7", true, false, 0, true));
        dictionary.Add("Shoes8", new BaseItem("Shoes8", "Shoes8", "Shoes8", true, false, 0, true));
        dictionary.Add("Shoes9", new BaseItem("Shoes9", "Shoes9", "Shoes9", true, false, 0, true));

        return dictionary;
    }

    /// <summary>
    /// Ten entries, Crown1 to Crown10, the only catalogue with a two-digit key; flags are written
    /// for Crown1 to Crown3.
    /// </summary>
    public static Dictionary<string, BaseItem> GetCrownDictionary()
    {
        SaveDataToPrefs("Crown1", "Crown1");
        SaveDataToPrefs("Crown2", "Crown2");
        SaveDataToPrefs("Crown3", "Crown3");

        Dictionary<string, BaseItem> dictionary = new Dictionary<string, BaseItem>();

        dictionary.Add("Crown1", new BaseItem("Crown1", "Crown1", "Crown1", true, false, 0, false));
        dictionary.Add("Crown2", new BaseItem("Crown2", "Crown2", "Crown2", true, false, 0, false));
        dictionary.Add("Crown3", new BaseItem("Crown3", "Crown3", "Crown3", true, false, 0, false));
        dictionary.Add("Crown4", new BaseItem("Crown4", "Crown4", "Crown4", true, false, 0, true));
        dictionary.Add("Crown5", new BaseItem("Crown5", "Crown5", "Crown5", true, false, 0, true));
        dictionary.Add("Crown6", new BaseItem("Crown6", "Crown6", "Crown6", true, false, 0, true));
        dictionary.Add("Crown7", new BaseItem("Crown7", "Crown7", "Crown7", true, false, 0, true));
        dictionary.Add("Crown8", new BaseItem("Crown8", "Crown8", "Crown8", true, false, 0, true));
        dictionary.Add("Crown9", new BaseItem("Crown9", "Crown9", "Crown9", true, false, 0, true));
        dictionary.Add("Crown10", new BaseItem("Crown10", "Crown10", "Crown10", true, false, 0, true));

        return dictionary;
    }

    /// <summary>
    /// Eight entries under the spelling "Neclace", which the dictionary keys, the constructor
    /// arguments and the prefs keys all share, so lookups must use that exact text.
    /// </summary>
    public static Dictionary<string, BaseItem> GetNecklaceDictionary()
    {
        SaveDataToPrefs("Neclace1", "Neclace1");
        SaveDataToPrefs("Neclace2", "Neclace2");
        SaveDataToPrefs("Neclace3", "Neclace3");

        Dictionary<string, BaseItem> dictionary = new Dictionary<string, BaseItem>();

        dictionary.Add("Neclace1", new BaseItem("Neclace1", "Neclace1", "Neclace1", true, false, 0, false));
        dictionary.Add("Neclace2", new BaseItem("Neclace2", "Neclace2", "Neclace2", true, false, 0, false));
        dictionary.Add("Neclace3", new BaseItem("Neclace3", "Neclace3", "Neclace3", true, false, 0, false));
        dictionary.Add("Neclace4", new BaseItem("Neclace4", "Neclace4", "Neclace4", true, false, 0, true));
        dictionary.Add("Neclace5", new BaseItem("Neclace5", "Neclace5", "Neclace5", true, false, 0, true));
        dictionary.Add("Neclace6", new BaseItem("Neclace6", "Neclace6", "Neclace6", true, false, 0, true));
        dictionary.Add("Neclace7", new BaseItem("Neclace7", "Neclace7", "Neclace7", true, false, 0, true));
        dictionary.Add("Neclace8", new BaseItem("Neclace8", "Neclace8", "Neclace8", true, false, 0, true));

        return dictionary;
    }

    /// <summary>
    /// Eight entries, Wand1 to Wand8, with flags written for Wand1 to Wand3.
    /// </summary>
    public static Dictionary<string, BaseItem> GetWandDictionary()
    {
        SaveDataToPrefs("Wand1", "Wand1");
        SaveDataToPrefs("Wand2", "Wand2");
        SaveDataToPrefs("Wand3", "Wand3");

        Dictionary<string, BaseItem> dictionary = new Dictionary<string, BaseItem>();

        dictionary.Add("Wand1", new BaseItem("Wand1", "Wand1", "Wand1", true, false, 0, false));
        dictionary.Add("Wand2", new BaseItem("Wand2", "Wand2", "Wand2", true, false, 0, false));
        dictionary.Add("Wand3", new BaseItem("Wand3", "Wand3", "Wand3", true, false, 0, false));
        dictionary.Add("Wand4", new BaseItem("Wand4", "Wand4", "Wand4", true, false, 0, true));
        dictionary.Add("Wand5", new BaseItem("Wand5", "Wand5", "Wand5", true, false, 0, true));
        dictionary.Add("Wand6", new BaseItem("Wand6", "Wand6", "Wand6", true, false, 0, true));
        dictionary.Add("Wand7", new BaseItem("Wand7", "Wand7", "Wand7", true, false, 0, true));
        dictionary.Add("Wand8", new BaseItem("Wand8", "Wand8", "Wand8", true, false, 0, true));

        return dictionary;
    }
}
