/*
 * Holds one dress-up record's fields and returns the entries of msData whose colon-separated keys
 * begin with the given parts.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using System.Security;

public partial class DressupTemplate {
    public string key;
    public string Type;
    public string LocationAdjust;
    public string ResName;
    public bool IsHaveWing;
    public string WingResName;
    public string EffectPoint;
    public string EffectName;
    public string DressContainKeys;
    public bool IsHideLeftEar = false;
    public bool IsHideRightEar = false;
    public bool IsHideHair = false;
    public bool IsHideTail = false;

    public static List<DressupTemplate> Lis(params object[] keys) {
        Dic();
        String fK = String.Empty;

        // Each part gets a trailing colon, so (3, "a") gives "3:a:"; a null part throws, and
        // passing no parts matches every entry.
        foreach (object oK in keys) {
            fK += oK.ToString() + ":";
        }

        List<DressupTemplate> tmpList = new List<DressupTemplate>();

        foreach (KeyValuePair<string, DressupTemplate> tmpItme in msData) {
            // Appending ":" to the entry key lets "3:a" match "3:a:" while "3:ab" does not.
            if ((tmpItme.Key.ToString() + ":").StartsWith(fK)) {
                tmpList.Add(tmpItme.Value);
            }
        }

        return tmpList;
    }
}
