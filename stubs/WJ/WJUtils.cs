// Stand-in for the maker's WJ framework: WJUtils. Look-ups, prefabs, maths and screenshots do the real work;
// the platform services (analytics, sharing, ads, billing, rewarded video...) are a plain stand-in that logs the call.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Static helpers. The three look-ups are also extension methods on GameObject (callers use both forms).
/// Billing answers "not bought" and rewarded video "not ready": only a test's own StandInSet* call marks
/// a purchase or an unlock.
/// </summary>
public static class WJUtils
{
    public enum ChartboostLocation
    {
        Default,
        Startup
    }

    public delegate void EventGetFreeRewardVideo(string getFreeLockKey, int rewarded);
    public delegate void IapCallback(int callbackTag, string callbackValue);
    public delegate void WatermarkCallback(Texture2D texture);

    /// <summary>Tag of a billing callback that failed (the request's own tag means success).</summary>
    private const int IAP_FAILED_TAG = -1;

    public static event EventGetFreeRewardVideo OnGetFreeRewardVideoCallback;
    public static event EventGetFreeRewardVideo OnGetFreeRewardVideoClose;

    private static readonly HashSet<string> sPurchased = new HashSet<string>();
    private static readonly HashSet<string> sGetFreeUnlocked = new HashSet<string>();
    private static float sLastClickTime = float.NegativeInfinity;
    private static Texture2D sLastScreenshot;
    private static Camera sLastCaptureCamera;

    static WJUtils()
    {
        Host.Resetting += () =>
        {
            sPurchased.Clear();
            sGetFreeUnlocked.Clear();
            sLastClickTime = float.NegativeInfinity;
            sLastScreenshot = null;
            sLastCaptureCamera = null;
        };
    }

    // ---- look-ups ----

    /// <summary>The direct child of parent with that name, or null.</summary>
    public static GameObject FindGameObjectByName(this GameObject parent, string name)
    {
        if (parent == null)
        {
            return null;
        }
        Transform t = parent.transform;
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            if (child.name == name)
            {
                return child.gameObject;
            }
        }
        return null;
    }

    /// <summary>The first descendant of parent with that name, searched depth-first, or null.</summary>
    public static GameObject FindGameObjectByNameInAllChildren(this GameObject parent, string name)
    {
        if (parent == null)
        {
            return null;
        }
        Transform t = parent.transform;
        for (int i = 0; i < t.childCount; i++)
        {
            GameObject child = t.GetChild(i).gameObject;
            if (child.name == name)
            {
                return child;
            }
            GameObject found = FindGameObjectByNameInAllChildren(child, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>The T on the descendant of go with that name, or null.</summary>
    public static T FindComponent<T>(this GameObject go, string name) where T : Component
    {
        GameObject found = FindGameObjectByNameInAllChildren(go, name);
        return found != null ? found.GetComponent<T>() : null;
    }

    // ---- objects ----

    public static GameObject InstantiatePrefab(string resourcesPath)
    {
        return InstantiatePrefab(resourcesPath, null);
    }

    /// <summary>Resources.Load + Instantiate; under parent (if any) with the local transform reset.</summary>
    public static GameObject InstantiatePrefab(string resourcesPath, GameObject parent)
    {
        GameObject prefab = Resources.Load<GameObject>(resourcesPath);
        if (prefab == null)
        {
            return null;
        }
        return NGUITools.AddChild(parent, prefab);
    }

    /// <summary>Moves child under parent; keepLocalTransform false resets its local transform.</summary>
    public static GameObject AddChild(GameObject parent, GameObject child, bool keepLocalTransform)
    {
        Transform t = child.transform;
        t.SetParent(parent != null ? parent.transform : null, false);
        if (!keepLocalTransform)
        {
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
        }
        return child;
    }

    /// <summary>The skin's SkinnedMeshRenderer (added if it has none). The engine stand-in has no bones to rebind.</summary>
    public static SkinnedMeshRenderer Skin2Skeleton(GameObject skin, Transform[] bones)
    {
        SkinnedMeshRenderer renderer = skin.GetComponentInChildren<SkinnedMeshRenderer>();
        if (renderer == null)
        {
            renderer = skin.AddComponent<SkinnedMeshRenderer>();
        }
        return renderer;
    }

    /// <summary>Whether the ray through screenPoint hits go: the first hit, or any hit when all.</summary>
    public static bool IsScreenPointHitGameObject(Vector3 screenPoint, GameObject go, Camera cam, bool all)
    {
        if (cam == null || go == null)
        {
            return false;
        }
        Ray ray = cam.ScreenPointToRay(screenPoint);
        if (all)
        {
            foreach (RaycastHit hit in Physics.RaycastAll(ray))
            {
                if (hit.collider != null && hit.collider.gameObject == go)
                {
                    return true;
                }
            }
            return false;
        }
        RaycastHit first;
        return Physics.Raycast(ray, out first) && first.collider != null && first.collider.gameObject == go;
    }

    // ---- small maths ----

    /// <summary>An int in [0, n).</summary>
    public static int RandomInt(int n)
    {
        return Random.Range(0, n);
    }

    /// <summary>False when called again within interval seconds (Time.time) of the last accepted click.</summary>
    public static bool CanClick(float interval)
    {
        if (Time.time - sLastClickTime < interval)
        {
            return false;
        }
        sLastClickTime = Time.time;
        return true;
    }

    /// <summary>Screen pixels to NGUI units, through the UIRoot's pixel size adjustment (1 without a UIRoot).</summary>
    public static float Pixel2Ngui(float pixels)
    {
        UIRoot root = Object.FindObjectOfType<UIRoot>();
        return root != null ? pixels * root.pixelSizeAdjustment : pixels;
    }

    public static Vector2 Pixel2Ngui(Vector2 pixels)
    {
        return new Vector2(Pixel2Ngui(pixels.x), Pixel2Ngui(pixels.y));
    }

    /// <summary>"x,y,z" (invariant culture) to a Vector3; missing parts are 0.</summary>
    public static Vector3 ParseVector3String(string s)
    {
        string[] parts = s.Trim().Trim('(', ')').Split(',');
        float[] v = new float[3];
        for (int i = 0; i < 3 && i < parts.Length; i++)
        {
            v[i] = float.Parse(parts[i].Trim(), CultureInfo.InvariantCulture);
        }
        return new Vector3(v[0], v[1], v[2]);
    }

    /// <summary>The full-saturation, full-value colour of a hue in degrees.</summary>
    public static Color Hue2RGB(float hue, float alpha)
    {
        float h = hue % 360f;
        if (h < 0f)
        {
            h += 360f;
        }
        float sector = h / 60f;
        int i = (int)sector;
        float f = sector - i;
        switch (i)
        {
            case 0: return new Color(1f, f, 0f, alpha);
            case 1: return new Color(1f - f, 1f, 0f, alpha);
            case 2: return new Color(0f, 1f, f, alpha);
            case 3: return new Color(0f, 1f - f, 1f, alpha);
            case 4: return new Color(f, 0f, 1f, alpha);
            default: return new Color(1f, 0f, 1f - f, alpha);
        }
    }

    /// <summary>The hue of a colour in degrees [0, 360); 0 for greys.</summary>
    public static float RGB2Hue(Color c)
    {
        float max = System.Math.Max(c.r, System.Math.Max(c.g, c.b));
        float min = System.Math.Min(c.r, System.Math.Min(c.g, c.b));
        float d = max - min;
        if (d <= 0f)
        {
            return 0f;
        }
        float h;
        if (max == c.r)
        {
            h = (c.g - c.b) / d;
        }
        else if (max == c.g)
        {
            h = 2f + (c.b - c.r) / d;
        }
        else
        {
            h = 4f + (c.r - c.g) / d;
        }
        h *= 60f;
        return h < 0f ? h + 360f : h;
    }

    // ---- device ----

    public static string GetDeviceType()
    {
        return "PC";
    }

    public static string GetThisAppVerName()
    {
        return "1.0";
    }

    // ---- screenshots ----

    /// <summary>A Texture2D of the screen's size read from the frame; kept as the last screenshot.</summary>
    public static Texture2D CaptureScreen(Camera cam, bool withAlpha, int depth = 0)
    {
        int width = System.Math.Max(1, Screen.width);
        int height = System.Math.Max(1, Screen.height);
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();
        sLastScreenshot = tex;
        sLastCaptureCamera = cam;
        return tex;
    }

    /// <summary>
    /// Shows the watermark template, captures again with it on screen and gives that capture (now the last
    /// screenshot) to callback, after delay seconds of frame time.
    /// </summary>
    public static void AppendWatermarkTemplate(GameObject template, WatermarkCallback callback, float delay = 0f, int depth = 0)
    {
        if (delay <= 0f)
        {
            CaptureWithWatermark(template, callback, depth);
            return;
        }
        Schedule.scheduleOnce(Scheduler.Instance.gameObject, (float elapsed) =>
        {
            CaptureWithWatermark(template, callback, depth);
        }, delay);
    }

    private static void CaptureWithWatermark(GameObject template, WatermarkCallback callback, int depth)
    {
        bool wasActive = template != null && template.activeSelf;
        if (template != null)
        {
            template.SetActive(true);
        }
        Texture2D tex = CaptureScreen(sLastCaptureCamera, false, depth);
        if (template != null)
        {
            template.SetActive(wasActive);
        }
        if (callback != null)
        {
            callback(tex);
        }
    }

    /// <summary>Writes the last screenshot as PNG under Application.persistentDataPath; its path, or "" without one.</summary>
    public static string SaveLastScreenshot(bool withTimestamp)
    {
        if (sLastScreenshot == null)
        {
            return string.Empty;
        }
        Directory.CreateDirectory(Application.persistentDataPath);
        string path = Path.Combine(Application.persistentDataPath, "Screenshot.png");
        File.WriteAllBytes(path, sLastScreenshot.EncodeToPNG());
        return path;
    }

    public static void SaveLastScreenshotToSystemAlbum(string albumName)
    {
        Debug.Log("[WJ stand-in] SaveLastScreenshotToSystemAlbum " + albumName + " (no system album)");
    }

    public static void ReleaseLastScreenshot()
    {
        if (sLastScreenshot != null)
        {
            Object.Destroy(sLastScreenshot);
            sLastScreenshot = null;
        }
    }

    // ---- services (stand-in: log the call) ----

    public static void UmengEvent(string eventId, params string[] values)
    {
        Debug.Log("[WJ stand-in] UmengEvent " + eventId + " " + string.Join(",", values));
    }

    public static void SharePhoto(string path, string text, string appId)
    {
        Debug.Log("[WJ stand-in] SharePhoto " + path);
    }

    /// <summary>mail is "to|subject|body|attachment".</summary>
    public static void SendEMail(string mail)
    {
        Debug.Log("[WJ stand-in] SendEMail " + mail);
    }

    public static void OpenURL(string url)
    {
        Debug.Log("[WJ stand-in] OpenURL " + url);
    }

    public static void PromptForRating(string title, string message, string url)
    {
        Debug.Log("[WJ stand-in] PromptForRating " + url);
    }

    public static void RegisterNotification()
    {
        Debug.Log("[WJ stand-in] RegisterNotification");
    }

    public static void GameCenterShowLeaderBoard()
    {
        Debug.Log("[WJ stand-in] GameCenterShowLeaderBoard");
    }

    public static bool IsMoreGameEnabled()
    {
        return false;
    }

    public static void ShowMoreGameButton(int x, int y, int width, int height, string id, string url)
    {
        Debug.Log("[WJ stand-in] ShowMoreGameButton " + id);
    }

    public static void HideMoreGameButton()
    {
        Debug.Log("[WJ stand-in] HideMoreGameButton");
    }

    public static void ShowMoreGameDialog(string id, string url)
    {
        Debug.Log("[WJ stand-in] ShowMoreGameDialog " + id);
    }

    public static void ShowAwardDialog(string id, string url)
    {
        Debug.Log("[WJ stand-in] ShowAwardDialog " + id);
    }

    public static void ShowForParentDialog(string id, string url)
    {
        Debug.Log("[WJ stand-in] ShowForParentDialog " + id);
    }

    // ---- ads ----

    public static bool IsAdsRemoved()
    {
        return false;
    }

    public static bool IsAdsVisible()
    {
        return false;
    }

    public static void HideAds()
    {
        Debug.Log("[WJ stand-in] HideAds");
    }

    // ---- rewarded video (never ready, never rewards) ----

    public static bool IsGetFreeUnlocked(string key)
    {
        return key != null && sGetFreeUnlocked.Contains(key);
    }

    public static bool IsGetFreeRewardVideoReady(bool extendPlayAttempt = true, string key = "")
    {
        return false;
    }

    /// <summary>No video plays: raises OnGetFreeRewardVideoClose(key, 0) at once.</summary>
    public static void PlayGetFreeRewardVideo(string key, bool extendPlayAttempt = true)
    {
        Debug.Log("[WJ stand-in] PlayGetFreeRewardVideo " + key + " (no video)");
        if (OnGetFreeRewardVideoClose != null)
        {
            OnGetFreeRewardVideoClose(key, 0);
        }
    }

    /// <summary>Stand-in only (tests): marks a get-free key unlocked or not.</summary>
    public static void StandInSetGetFreeUnlocked(string key, bool unlocked)
    {
        if (unlocked)
        {
            sGetFreeUnlocked.Add(key);
        }
        else
        {
            sGetFreeUnlocked.Remove(key);
        }
    }

    // ---- billing ("not bought" unless a test marked it) ----

    public static bool IsInAppPurchased(string iapId, string allIapId = null)
    {
        return (iapId != null && sPurchased.Contains(iapId)) || (allIapId != null && sPurchased.Contains(allIapId));
    }

    /// <summary>
    /// Calls back at once: (tag, iapId) when the item is marked purchased, else the failure
    /// (IAP_FAILED_TAG, iapId) - a tag the caller never sent, so it is not taken for a purchase.
    /// </summary>
    public static void InAppPurchase(int tag, string iapId, IapCallback callback)
    {
        Debug.Log("[WJ stand-in] InAppPurchase " + iapId);
        bool bought = IsInAppPurchased(iapId);
        if (callback != null)
        {
            callback(bought ? tag : IAP_FAILED_TAG, iapId);
        }
    }

    /// <summary>Calls back at once: (tag, "R") when something is marked purchased, else (IAP_FAILED_TAG, "").</summary>
    public static void InAppRestore(int tag, IapCallback callback)
    {
        Debug.Log("[WJ stand-in] InAppRestore");
        if (callback != null)
        {
            if (sPurchased.Count > 0)
            {
                callback(tag, "R");
            }
            else
            {
                callback(IAP_FAILED_TAG, string.Empty);
            }
        }
    }

    public static void SetIapDisabled(bool disabled)
    {
        Debug.Log("[WJ stand-in] SetIapDisabled " + disabled);
    }

    /// <summary>Stand-in only (tests): marks an in-app item purchased or not.</summary>
    public static void StandInSetPurchased(string iapId, bool purchased)
    {
        if (purchased)
        {
            sPurchased.Add(iapId);
        }
        else
        {
            sPurchased.Remove(iapId);
        }
    }
}
