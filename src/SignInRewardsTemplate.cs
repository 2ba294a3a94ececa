/*
 * Holds a fixed table of sign-in reward rows with string keys "1" to "7". The table is built into
 * the static msData on the first call to Dic(). Tem and Lis both call Dic() first, so they never
 * read an empty table. Tem returns one row by exact key, or null. Lis returns every row whose key
 * starts with a colon-joined prefix. Rows are shared objects, so a change made by any caller is
 * seen by all later lookups.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class SignInRewardsTemplate
{
    public string key;
    public string Icon;
    public string RewardLock;
    public int LockRewardCount;
    public string RewardIconLock;
    public string RewardIconGetLock;
    public string RewardIconLockDescription;
    public string RewardUnLock;
    public int UnlockRewardCount;
    public string RewardIconUnLock;
    public string RewardIconGetUnLock;
    public string RewardIconUnLockDescription;

    /// <summary>
    /// Shared by every lookup and filled only once, by Dic(). Its keys are the rows' key fields.
    /// </summary>
    protected static Dictionary<string, SignInRewardsTemplate> msData = new Dictionary<string, SignInRewardsTemplate>();
    /// <summary>
    /// Set to true before any row is added, so Dic() populates the table at most once per process.
    /// </summary>
    protected static bool msIsInit = false;

    /// <summary>
    /// Each key is turned into text and followed by a colon. Each stored key also gets a trailing
    /// colon before the prefix test, so matching happens only at whole key segments. Lis("1")
    /// builds "1:" and matches the key "1", but would not match a key such as "10". With no
    /// arguments the prefix is empty, so all seven rows come back. A null element throws
    /// NullReferenceException on ToString().
    /// </summary>
    public static List<SignInRewardsTemplate> Lis(params object[] keys)
    {
        Dic();
        string str = string.Empty;
        foreach (object key in keys)
        {
            str = str + key.ToString() + ":";
        }
        // A new list is returned on each call, and it is empty when nothing matches. The rows
        // inside are the shared cached instances.
        List<SignInRewardsTemplate> result = new List<SignInRewardsTemplate>();
        foreach (KeyValuePair<string, SignInRewardsTemplate> p in msData)
        {
            if ((p.Key.ToString() + ":").StartsWith(str))
            {
                result.Add(p.Value);
            }
        }
        return result;
    }

    /// <summary>
    /// Returns the live shared dictionary, not a copy. Because msIsInit is checked, the rows are
    /// built only on the first call. Dictionary.Add would throw on a repeated key, so each row's
    /// key must stay unique.
    /// </summary>
    public static Dictionary<string, SignInRewardsTemplate> Dic()
    {
        if (!msIsInit)
        {
            msIsInit = true;
            // One instance is reused as a builder. It is reassigned with new before each later
            // row, so every dictionary entry is a separate object.
            SignInRewardsTemplate item = new SignInRewardsTemplate();
            item.key = "1";
            item.Icon = "frame_login";
            item.RewardLock = "coin";
            item.LockRewardCount = 100;
            item.RewardIconLock = "login_gift01";
            item.RewardIconGetLock = "login_get01";
            item.RewardIconLockDescription = "coin_001";
            item.RewardUnLock = "coin";
            item.UnlockRewardCount = 100;
            item.RewardIconUnLock = "login_gift01";
            item.RewardIconGetUnLock = "login_get01";
            item.RewardIconUnLockDescription = "coin_001";
            msData.Add(item.key, item);
            item = new SignInRewardsTemplate();
            item.key = "2";
            item.Icon = "frame_login";
            item.RewardLock = "coin";
            item.LockRewardCount = 300;
            item.RewardIconLock = "login_gift01";
            item.RewardIconGetLock = "login_get01";
            item.RewardIconLockDescription = "coin_001";
            item.RewardUnLock = "coin";
            item.UnlockRewardCount = 300;
            item.RewardIconUnLock = "login_gift01";
            item.RewardIconGetUnLock = "login_get01";
            item.RewardIconUnLockDescription = "coin_001";
            msData.Add(item.key, item);
            item = new SignInRewardsTemplate();
            item.key = "3";
            item.Icon = "frame_login";
            item.RewardLock = "coin";
            item.LockRewardCount = 500;
            item.RewardIconLock = "login_gift01";
            item.RewardIconGetLock = "login_get01";
            item.RewardIconLockDescription = "coin_001";
            item.RewardUnLock = "coin";
            item.UnlockRewardCount = 500;
            item.RewardIconUnLock = "login_gift01";
            item.RewardIconGetUnLock = "login_get01";
            item.RewardIconUnLockDescription = "coin_001";
            msData.Add(item.key, item);
            item = new SignInRewardsTemplate();
            item.key = "4";
            item.Icon = "frame_login";
            item.RewardLock = "coin";
            // Rows "4", "6" and "7" set LockRewardCount to 1 with their own gift icons and
            // description keys. In every other row the two counts are equal. The UnlockRewardCount
            // values grow from 100 on row "1" to 2000 on row "7".
            item.LockRewardCount = 1;
            item.RewardIconLock = "login_gift02";
            item.RewardIconGetLock = "login_get02";
            item.RewardIconLockDescription = "login_001";
            item.RewardUnLock = "coin";
            item.UnlockRewardCount = 700;
            item.RewardIconUnLock = "login_gift01";
            item.RewardIconGetUnLock = "login_get01";
            item.RewardIconUnLockDescription = "coin_001";
            msData.Add(item.key, item);
            item = new SignInRewardsTemplate();
            item.key = "5";
            item.Icon = "frame_login";
            item.RewardLock = "coin";
            item.LockRewardCount = 1000;
            item.RewardIconLock = "login_gift01";
            item.RewardIconGetLock = "login_get01";
            item.RewardIconLockDescription = "coin_001";
            item.RewardUnLock = "coin";
            item.UnlockRewardCount = 1000;
            item.RewardIconUnLock = "login_gift01";
            item.RewardIconGetUnLock = "login_get01";
            item.RewardIconUnLockDescription = "coin_001";
            msData.Add(item.key, item);
            item = new SignInRewardsTemplate();
            item.key = "6";
            item.Icon = "frame_login";
            item.RewardLock = "coin";
            item.LockRewardCount = 1;
            item.RewardIconLock = "login_gift02";
            item.RewardIconGetLock = "login_get02";
            item.RewardIconLockDescription = "login_002";
            item.RewardUnLock = "coin";
            item.UnlockRewardCount = 1500;
            item.RewardIconUnLock = "login_gift01";
            item.RewardIconGetUnLock = "login_get01";
            item.RewardIconUnLockDescription = "coin_001";
            msData.Add(item.key, item);
            item = new SignInRewardsTemplate();
            item.key = "7";
            item.Icon = "frame_login";
            item.RewardLock = "coin";
            item.LockRewardCount = 1;
            item.RewardIconLock = "login_gift03";
            item.RewardIconGetLock = "login_get03";
            item.RewardIconLockDescription = "login_003";
            item.RewardUnLock = "coin";
            item.UnlockRewardCount = 2000;
            item.RewardIconUnLock = "login_gift01";
            item.RewardIconGetUnLock = "login_get01";
            item.RewardIconUnLockDescription = "coin_001";
            msData.Add(item.key, item);
        }
        // The same dictionary is returned after initialisation and on every later call.
        return msData;
    }

    public static SignInRewardsTemplate Tem(params object[] keys)
    {
        Dic();
        // An empty keys array throws IndexOutOfRangeException here. Multiple keys are joined with
        // colons, so Tem(7) finds row "7". Tem(1, 2) builds "1:2", which no row uses, so it
        // returns null.
        StringBuilder sb = new StringBuilder(keys[0].ToString());
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; i++)
            {
                sb.Append(":").Append(keys[i].ToString());
            }
        }
        SignInRewardsTemplate t;
        if (msData.TryGetValue(sb.ToString(), out t))
        {
            return t;
        }
        else
        {
            return null;
        }
    }
}
