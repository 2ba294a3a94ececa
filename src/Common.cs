using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Helpers shared by every scene: sounds by SoundTemplate key, particles, purchase state and ads.
/// </summary>
public static class Common
{
    /// <summary>
    /// SoundTemplate key played for "" (the plain button click, "common_click").
    /// </summary>
    private const string DEFAULT_CLICK_SOUND = "general:003";

    /// <summary>
    /// The effect id of the last sound played for each key.
    /// </summary>
    private static Dictionary<string, int> msSoundIds = new Dictionary<string, int>();

    #region Sound
    /// <summary>
    /// Plays the sound of a SoundTemplate key after delay seconds (plus the template's own delay).
    /// An unknown key logs a warning and plays nothing.
    /// </summary>
    public static void PlaySoundEffect(string key, float delay = 0f)
    {
        if (string.IsNullOrEmpty(key))
        {
            key = DEFAULT_CLICK_SOUND;
        }
        SoundTemplate tem = SoundTemplate.Tem(key);
        if (tem == null)
        {
            Debug.LogWarning("Common.PlaySoundEffect: no sound for key " + key);
            return;
        }
        AudioClip clip = GameUtils.GetAudio(key);
        if (clip == null)
        {
            return;
        }
        msSoundIds[key] = WJSound2D.PlayEffect(clip, tem.IsLoop, tem.Volume, tem.Delay + delay);
    }

    public static bool IsPlaySoundEffect(string key)
    {
        int id;
        return key != null && msSoundIds.TryGetValue(key, out id) && WJSound2D.IsEffectPlaying(id);
    }

    public static void StopSoundEffect(string key)
    {
        int id;
        if (key != null && msSoundIds.TryGetValue(key, out id))
        {
            WJSound2D.StopEffect(id);
            msSoundIds.Remove(key);
        }
    }
    #endregion

    #region Objects
    /// <summary>
    /// Instantiates the particle prefab at path under parent and returns its ParticleSystem. It is
    /// destroyed after lifeTime seconds, or kept when lifeTime is -1. The meaning of the last flag
    /// is not known; it is accepted and ignored.
    /// </summary>
    public static ParticleSystem ShowParticles(string path, GameObject parent, float lifeTime = -1f, bool flag = true)
    {
        GameObject go = WJUtils.InstantiatePrefab(path, parent);
        if (lifeTime >= 0f)
        {
            Object.Destroy(go, lifeTime);
        }
        return go.GetComponentInChildren<ParticleSystem>();
    }

    /// <summary>
    /// Instantiates the prefab at path under parent. The meaning of the flag is not known; it is
    /// accepted and ignored.
    /// </summary>
    public static GameObject InstantiateDump(string path, GameObject parent, bool flag)
    {
        return WJUtils.InstantiatePrefab(path, parent);
    }
    #endregion

    #region Purchases
    /// <summary>
    /// True when the full version ("GetAll") is bought.
    /// </summary>
    public static bool IsInAppPurchased()
    {
        return WJUtils.IsInAppPurchased(StoreTemplate.Tem("GetAll").IapId);
    }

    public static bool IsSpaPurchased()
    {
        return IsPackPurchased("Spa");
    }

    public static bool IsCostumesPurchased()
    {
        return IsPackPurchased("Costumes");
    }

    public static bool IsCosmeticPurchased()
    {
        return IsPackPurchased("Cosmetic");
    }

    public static bool IsNailPurchased()
    {
        return IsPackPurchased("Nail");
    }

    /// <summary>
    /// A pack counts as bought when it or the full version is bought.
    /// </summary>
    private static bool IsPackPurchased(string storeKey)
    {
        return WJUtils.IsInAppPurchased(StoreTemplate.Tem(storeKey).IapId, StoreTemplate.Tem("GetAll").IapId);
    }

    /// <summary>
    /// "Watch a video to unlock" is the mode of the Chinese (review) build, whose items use the
    /// *_cn lock and free flags.
    /// </summary>
    public static bool IsEnableVideoGetFree()
    {
        return ApplicationScene.VERSIONNUMBER;
    }

    /// <summary>
    /// StoreTemplate holds no prices, so there is no price to show.
    /// </summary>
    public static string GetProductPriceByIapId(string iapId)
    {
        return string.Empty;
    }
    #endregion

    #region Ads and rating
    /// <summary>
    /// Asks the ad service for an interstitial at location. The ad service here shows none, so no
    /// ad is ever added.
    /// </summary>
    public static bool ChartBoostCheckCounterAndShow(bool b1, bool b2, WJUtils.ChartboostLocation location)
    {
        if (WJUtils.IsAdsRemoved())
        {
            return false;
        }
        Debug.Log("Common.ChartBoostCheckCounterAndShow: " + location + " (no interstitial)");
        return false;
    }

    public static void ShowFirstTimeRate()
    {
        WJUtils.PromptForRating("", "If you like this game please rate it to keep free updates coming. Thanks!", "https://play.google.com/store/apps/details?id=com.example.puppysalon");
    }

    /// <summary>
    /// Shows the banner again where it was last shown (after the store closes).
    /// </summary>
    public static void ShowAdsLastPos()
    {
        // The ad service (WJUtils) offers no call that shows the banner, only HideAds, so there is
        // nothing to ask it here; the banner stays as the service left it.
        Debug.Log("Common.ShowAdsLastPos");
    }

    /// <summary>
    /// Moves the UIAnchors of the objects named in names down by the banner's height while the
    /// banner (at the top) is visible, and back when it is not ("NULL" names no object).
    /// </summary>
    public static void SetUIAnchorOffsetByAds(string[] names)
    {
        float offset = WJUtils.IsAdsVisible() ? BANNER_HEIGHT : 0f;
        foreach (string name in names)
        {
            GameObject go = GameObject.Find(name);
            UIAnchor anchor = go == null ? null : go.GetComponent<UIAnchor>();
            if (anchor != null)
            {
                anchor.pixelOffset = new Vector2(anchor.pixelOffset.x, -offset);
            }
        }
    }

    /// <summary>
    /// Height in pixels of a standard banner.
    /// </summary>
    private const float BANNER_HEIGHT = 50f;
    #endregion
}
