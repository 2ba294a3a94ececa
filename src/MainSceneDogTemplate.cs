/*
 * Holds a fixed table of 24 character setups, each pairing a prefab path and a DogKey with
 * per-slot item names, built in code on first use. Dic fills the static msData dictionary once,
 * guarded by msIsInit, and returns it. Tem and Lis both call Dic first, so either can be the first
 * call. Tem joins its keys with colons and does one exact lookup, while Lis scans every entry for
 * keys that begin with the joined prefix. Entries are shared static objects with public fields, so
 * a change made through any returned reference is seen by every later lookup.
 */
using TORVILOR;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One row of the table: a string key plus a prefab path, a DogKey and one string per outfit or
/// makeup slot. Instances are created only inside Dic in this class.
/// </summary>
public class MainSceneDogTemplate
{
    /// <summary>
    /// Dictionary key under which Dic stores the row; the 24 rows use "1" through "24", and
    /// Dictionary.Add throws if two rows share a key.
    /// </summary>
    public string key;
    /// <summary>
    /// In every row DogKey and PrefabPathName move together: 1001 with CH_01, 1002 with CH_02, 1003
    /// with CH_03, 1004 with CH_04.
    /// </summary>
    public string DogKey;
    public string PrefabPathName;
    /// <summary>
    /// Slot fields from here down hold item names such as "Hat_09" or "Eyelash_02"; many rows leave
    /// a slot as an empty string, and nothing in this class reads these fields.
    /// </summary>
    public string upper;
    public string headwear;
    public string glasses;
    public string shoes;
    public string clothes;
    public string lash;
    public string facepaint;
    public string shadow;
    public string allface;
    /// <summary>
    /// Returns every row whose key starts with the given keys, matched as whole colon-separated
    /// segments rather than raw characters. Example: Lis(1) builds the prefix "1:"; key "1" becomes
    /// "1:" and matches, while "10" becomes "10:" and does not, so only row 1 is returned. With no
    /// arguments the prefix is empty and all 24 rows come back. Result order follows the
    /// dictionary's enumeration, and a new list is built on each call.
    /// </summary>
    public static List<MainSceneDogTemplate> Lis(params object[] keys)
    {
        Dic ();
        // Each key is followed by a colon, so the prefix always ends with one; appending a colon
        // to every stored key below is what makes this trailing separator line up.
        string tmp = string.Empty;
        foreach (var t in keys)
        {
            tmp += t.ToString () + ":";
        }
        List<MainSceneDogTemplate> ret = new List<MainSceneDogTemplate> ();
        // Full linear scan of msData on every call; cost grows with the table size, not with the
        // number of matches.
        foreach (var t in msData)
        {
            if ((t.Key.ToString() + ":").StartsWith(tmp))
            {
                ret.Add (t.Value);
            }
        }
        return ret;
    }
    /// <summary>
    /// Builds the table on the first call and returns the same static dictionary on every call, so
    /// callers get the live collection rather than a copy.
    /// </summary>
    public static Dictionary<string, MainSceneDogTemplate> Dic()
    {
        if (!msIsInit)
        {
            // The flag is set before any row is added, so once this branch starts it never runs
            // again, even if an Add below throws partway through.
            msIsInit = true;
            MainSceneDogTemplate tmp;
            // Each row follows the same pattern: a fresh object, every field assigned, then Add
            // under its key. Reusing tmp works because each Add stores the current reference
            // before tmp is reassigned.
            tmp = new MainSceneDogTemplate();
            tmp.key = "1";
            tmp.DogKey = "1001";
            tmp.PrefabPathName= "Entities/Characters/Prefab/Main/CH_01";
            tmp.upper= "Clothes_03";
            tmp.headwear= "Hat_09";
            tmp.glasses= "";
            tmp.shoes= "Shoes_09";
            tmp.clothes= "";
            tmp.lash= "Eyelash_02";
            tmp.facepaint= "";
            tmp.shadow= "";
            tmp.allface= "";
            msData.Add(tmp.key, tmp);
            tmp = new MainSceneDogTemplate();
            tmp.key = "2";
            tmp.DogKey = "1002";
            tmp.PrefabPathName= "Entities/Characters/Prefab/Main/CH_02";
            tmp.upper= "";
            tmp.headwear= "";
            tmp.glasses= "";
            tmp.shoes= "";
            tmp.clothes= "Dress_12";
            tmp.lash= "Eyelash_02";
            tmp.facepaint= "";
            tmp.shadow= "";
            tmp.allface= "";
            msData.Add(tmp.key, tmp);
            tmp = new MainSceneDogTemplate();
            tmp.key = "3";
            tmp.DogKey = "1003";
            tmp.PrefabPathName= "Entities/Characters/Prefab/Main/CH_03";
            tmp.upper= "";
            tmp.headwear= "";
            tmp.glasses= "";
            tmp.shoes= "";
            tmp.clothes= "Dress_11";
            tmp.lash= "Eyelash_02";
            tmp.facepaint= "";
            tmp.shadow= "";
            tmp.allface= "";
            msData.Add(tmp.key, tmp);
            tmp = new MainSceneDogTemplate();
            tmp.key = "4";
            tmp.DogKey = "1004";
            tmp.PrefabPathName= "Entities/Characters/Prefab/Main/CH_04";
            tmp.upper= "Clothes_07";
            tmp.headwear= "Hat_07";
            tmp.glasses= "Glass_07";
            tmp.shoes= "Shoes_07";
            tmp.clothes= "";
            tmp.lash= "Eyelash_02";
            tmp.facepaint= "";
            tmp.shadow= "";
            tmp.allface= "";
            msData.Add(tmp.key, tmp);
            // Keys cycle through the four characters: row n gets DogKey 1000 + ((n - 1) % 4) + 1,
            // so row 5 gets (4 % 4) + 1 = 1 and DogKey 1001, the same as row 1.
            tmp = new MainSceneDogTemplate();
            tmp.key = "5";
            tmp.DogKey = "1001";
            tmp.PrefabPathName= "Entities/Characters/Prefab/Main/CH_01";
            tmp.upper= "Clothes_03";
            tmp.headwear= "";
            tmp.glasses= "";
            tmp.shoes= "";
            tmp.clothes= "";
            tmp.lash= "";
            tmp.facepaint= "";
            tmp.shadow= "";
            tmp.allface= "";
            msData.Add(tmp.key, tmp);
            tmp = new MainSceneDogTemplate();
            tmp.key = "6";
            tmp.DogKey = "1002";
            tmp.PrefabPathName= "Entities/Characters/Prefab/Main/CH_02";
            tmp.upper= "Clothes_02";
            tmp.headwear= "";
            tmp.glasses= "";
            tmp.shoes= "";
            tmp.clothes= "";
            tmp.lash= "Eyelash_06";
            tmp.facepaint= "";
            tmp.shadow= "";
            tmp.allface= "";
            msData.Add(tmp.key, tmp);
            tmp = new MainSceneDogTemplate();
            tmp.key = "7";
            tmp.DogKey = "1003";
            tmp.PrefabPathName= "Entities/Characters/Prefab/Main/CH_03";
            tmp.upper= "Clothes_09";
            tmp.headwear= "";
            tmp.glasses= "Glass_09";
            tmp.shoes= "";
            tmp.clothes= "";
            tmp.lash= "";
            tmp.facepaint= "Facepaint_02";
            tmp.shadow= "";
            tmp.allface= "";
            msData.Add(tmp.key, tmp);
            tmp = new MainSceneDogTemplate();
            tmp.key = "8";
            tmp.DogKey = "1004";
            tmp.PrefabPathName= "Entities/Characters/Prefab/Main/CH_04";
            tmp.upper= "Clothes_06";
            tmp.headwear= "Hat_06";
            tmp.glasses= "";
            tmp.shoes= "";
            tmp.clothes= "";
            tmp.lash= "";
            tmp.facepaint= "";
            tmp.shadow= "Eyeshadow_02";
            tmp.allface= "";
            msData.Add(tmp.key, tmp);
            tmp = new MainSceneDogTemplate();
            tmp.key = "9";
            tmp.DogKey = "1001";
            tmp.PrefabPathName= "Entities/Characters/Prefab/Main/CH_01";
            tmp.upper= "Clothes_13";
            tmp.headwear= "";
            tmp.glasses= "";
            tmp.shoes= "Shoes_13";
            tmp.clothes= "";
            tmp.lash= "Eyelash_19";
            tmp.facepaint= "";
            tmp.shadow= "Eyeshadow_19";
            tmp.allface= "";
            msData.Add(tmp.key, tmp);
            tmp = new MainSceneDogTemplate();
            tmp.key = "10";
            tmp.DogKey = "1002";
            tmp.PrefabPathName= "Entities/Characters/Prefab/Main/CH_02";
            tmp.upper= "Clothes_12";
            tmp.headwear= "Hat_12";
            tmp.glasses= "";
            tmp.shoes= "";
            tmp.clothes= "";
            tmp.lash= "";
            tmp.facepaint= "Facepaint_04";
            tmp.shadow= "";
            tmp.allface= "";
            msData.Add(tmp.key, tmp);
            tmp = new MainSceneDogTemplate();
            tmp.key = "11";
            tmp.DogKey = "1003";
            tmp.PrefabPathName= "Entities/Characters/Prefab/Main/CH_03";
            tmp.upper= "Clothes_14";
            tmp.headwear= "";
            tmp.glasses= "";
            tmp.shoes= "Shoes_14";
            tmp.clothes= "";
            tmp.lash= "Eyelash_21";
            tmp.facepaint= "Facepaint_06";
            tmp.shadow= "Eyeshadow_21";
            tmp.allface= "";
            msData.Add(tmp.key, tmp);
            tmp = new MainSceneDogTemplate();
            tmp.key = "12";
            tmp.DogKey = "1004";
            tmp.PrefabPathName= "Entities/Characters/Prefab/Main/CH_04";
            tmp.upper= "Clothes_05";
            tmp.headwear= "Hat_05";
            tmp.glasses= "Glass_05";
            tmp.shoes= "";
            tmp.clothes= "";
            tmp.lash= "";
            tmp.facepaint= "Facepaint_08";
            tmp.shadow= "";
            tmp.allface= "";
            msData.Add(tmp.key, tmp);
            tmp = new MainSceneDogTemplate();
            tmp.key = "13";
            tmp.DogKey = "1001";
            tmp.PrefabPathName= "Entities/Characters/Prefab/Main/CH_01";
            tmp.upper= "Clothes_07";
            tmp.headwear= "";
            tmp.glasses= "Glass_07";
            tmp.shoes= "";
            tmp.clothes= "";
            tmp.lash= "";
            tmp.facepaint= "";
            tmp.shadow= "";
            tmp.allface= "";
            msData.Add(tmp.key, tmp);
            tmp = new MainSceneDogTemplate();
            tmp.key = "14";
            tmp.DogKey = "1002";
            tmp.PrefabPathName= "Entities/Characters/Prefab/Main/CH_02";
            tmp.upper= "Clothes_07";
            tmp.headwear= "Hat_07";
            tmp.glasses= "";
            tmp.shoes= "";
            tmp.clothes= "";
            tmp.lash= "Eyelash_16";
            tmp.facepaint= "";
            tmp.shadow= "Eyeshadow_16";
            tmp.allface= "";
            msData.Add(tmp.key, tmp);
            tmp = new MainSceneDogTemplate();
            tmp.key = "15";
            tmp.DogKey = "1003";
            tmp.PrefabPathName= "Entities/Characters/Prefab/Main/CH_03";
            tmp.upper= "Clothes_01";
            tmp.headwear= "";
            tmp.glasses= "Glass_01";
            tmp.shoes= "";
            tmp.clothes= "";
            tmp.lash= "";
            tmp.facepaint= "";
            tmp.shadow= "Eyeshadow_08";
            tmp.allface= "";
            msData.Add(tmp.key, tmp);
            tmp = new MainSceneDogTemplate();
            tmp.key = "16";
            tmp.DogKey = "1004";
            tmp.PrefabPathName= "Entities/Characters/Prefab/Main/CH_04";
            tmp.upper= "Clothes_08";
            tmp.headwear= "Hat_08";
            tmp.glasses= "Glass_08";
            tmp.shoes= "";
            tmp.clothes= "";
            tmp.lash= "Eyelash_26";
            tmp.facepaint= "Facepaint_31";
            tmp.shadow= "Eyeshadow_29";
            tmp.allface= "";
            msData.Add(tmp.key, tmp);
            tmp = new MainSceneDogTemplate();
            tmp.key = "17";
            tmp.DogKey = "1001";
            tmp.PrefabPathName= "Entities/Characters/Prefab/Main/CH_01";
            tmp.upper= "Clothes_10";
            tmp.headwear= "";
            tmp.glasses= "Glass_10";
            tmp.shoes= "Shoes_10";
            tmp.clothes= "";
            tmp.lash= "";
            tmp.facepaint= "Facepaint_13";
            tmp.shadow= "";
            tmp.allface= "";
            msData.Add(tmp.key, tmp);
            tmp = new MainSceneDogTemplate();
            tmp.key = "18";
            tmp.DogKey = "1002";
            tmp.PrefabPathName= "Entities/Characters/Prefab/Main/CH_02";
            tmp.upper= "Clothes_16";
            tmp.headwear= "Hat_16";
            tmp.glasses= "";
            tmp.shoes= "Shoes_16";
            tmp.clothes= "";
            tmp.lash= "";
            tmp.facepaint= "";
            tmp.shadow= "Eyeshadow_14";
            tmp.allface= "";
            msData.Add(tmp.key, tmp);
            tmp = new MainSceneDogTemplate();
            tmp.key = "19";
            tmp.DogKey = "1003";
            tmp.PrefabPathName= "Entities/Characters/Prefab/Main/CH_03";
            tmp.upper= "Clothes_15";
            tmp.headwear= "Hat_15";
            tmp.glasses= "Glass_15";
            tmp.shoes= "";
            tmp.clothes= "";
            tmp.lash= "";
            tmp.facepaint= "Facepaint_15";
            tmp.shadow= "";
            tmp.allface= "";
            msData.Add(tmp.key, tmp);
            tmp = new MainSceneDogTemplate();
            tmp.key = "20";
            tmp.DogKey = "1004";
            tmp.PrefabPathName= "Entities/Characters/Prefab/Main/CH_04";
            tmp.upper= "Clothes_04";
            tmp.headwear= "Hat_04";
            tmp.glasses= "";
            tmp.shoes= "Shoes_04";
            tmp.clothes= "";
            tmp.lash= "Eyelash_25";
            tmp.facepaint= "";
            tmp.shadow= "Eyeshadow_25";
            tmp.allface= "";
            msData.Add(tmp.key, tmp);
            tmp = new MainSceneDogTemplate();
            tmp.key = "21";
            tmp.DogKey = "1001";
            tmp.PrefabPathName= "Entities/Characters/Prefab/Main/CH_01";
            tmp.upper= "Clothes_06";
            tmp.headwear= "Hat_06";
            tmp.glasses= "Glass_06";
            tmp.shoes= "";
            tmp.clothes= "";
            tmp.lash= "Eyelash_12";
            tmp.facepaint= "Facepaint_12";
            tmp.shadow= "";
            tmp.allface= "";
            msData.Add(tmp.key, tmp);
            tmp = new MainSceneDogTemplate();
            tmp.key = "22";
            tmp.DogKey = "1002";
            tmp.PrefabPathName= "Entities/Characters/Prefab/Main/CH_02";
            tmp.upper= "Clothes_19";
            tmp.headwear= "";
            tmp.glasses= "Glass_19";
            tmp.shoes= "Shoes_19";
            tmp.clothes= "";
            tmp.lash= "";
            tmp.facepaint= "Facepaint_05";
            tmp.shadow= "Eyeshadow_05";
            tmp.allface= "";
            msData.Add(tmp.key, tmp);
            tmp = new MainSceneDogTemplate();
            tmp.key = "23";
            tmp.DogKey = "1003";
            tmp.PrefabPathName= "Entities/Characters/Prefab/Main/CH_03";
            tmp.upper= "Clothes_07";
            tmp.headwear= "Hat_07";
            tmp.glasses= "";
            tmp.shoes= "Shoes_07";
            tmp.clothes= "";
            tmp.lash= "Eyelash_19";
            tmp.facepaint= "Facepaint_19";
            tmp.shadow= "";
            tmp.allface= "";
            msData.Add(tmp.key, tmp);
            tmp = new MainSceneDogTemplate();
            tmp.key = "24";
            tmp.DogKey = "1004";
            tmp.PrefabPathName= "Entities/Characters/Prefab/Main/CH_04";
            tmp.upper= "Clothes_17";
            tmp.headwear= "Hat_17";
            tmp.glasses= "Glass_17";
            tmp.shoes= "";
            tmp.clothes= "";
            tmp.lash= "Eyelash_16";
            tmp.facepaint= "";
            tmp.shadow= "Eyeshadow_16";
            tmp.allface= "";
            // Last of the 24 rows; a new row needs a key not used above, or Add throws
            // ArgumentException.
            msData.Add(tmp.key, tmp);
        }
        // Reached on every call; after the first it just hands back the already filled dictionary.
        return msData;
    }
    /// <summary>
    /// Exact lookup: joins the keys with colons and returns the matching row or null. Tem(7) looks
    /// up "7" and returns row 7; Tem(1, 2) looks up "1:2", which no row here uses, so it returns
    /// null. An empty argument list throws IndexOutOfRangeException at keys[0], and a null key
    /// throws NullReferenceException from ToString.
    /// </summary>
    public static MainSceneDogTemplate Tem(params object[] keys)
    {
        Dic ();
        // The first key seeds the builder and each later key is preceded by a colon, so unlike Lis
        // no trailing separator is added.
        System.Text.StringBuilder sb = new System.Text.StringBuilder (keys [0].ToString ());
        if (1 < keys.Length)
        {
            for (int i = 1; i < keys.Length; i++)
            {
                sb.Append (":").Append (keys [i].ToString());
            }
        }
        // TryGetValue avoids the KeyNotFoundException an indexer would throw, turning a miss into
        // the null below.
        if (msData.TryGetValue (sb.ToString (), out MainSceneDogTemplate t))
        {
            return t;
        }
        return null;
    }

    /// <summary>
    /// Shared static storage filled only by Dic; keys are the rows' key strings, compared with the
    /// dictionary's default ordinal string comparison.
    /// </summary>
    protected static Dictionary<string, MainSceneDogTemplate> msData = new Dictionary<string, MainSceneDogTemplate> ();

    /// <summary>
    /// Set once by Dic and never reset here, so Dic fills the table at most once while the static
    /// state lives.
    /// </summary>
    protected static bool msIsInit = false;
}
