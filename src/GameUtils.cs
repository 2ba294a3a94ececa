/*
 * Provides static helpers for NGUI widgets, textures and XML in persistent storage, random
 * numbers, string parsing, geometry, raycasts and a rewarded-video flow, plus an instance-level
 * table of named events on the singleton. WJAction, declared below, is a per-frame tween
 * component: runAction adds one to a GameObject, and FixedUpdate feeds its step callback a
 * progress value that climbs from 0 past 1. When progress passes 1 it fires overCall and destroys
 * itself. JumpBy builds on runAction. The video helpers share the static isReward flag and the
 * stored callback between the play, reward and close handlers, so those handlers must run in that
 * order.
 */
using DG.Tweening;
using TORVILOR;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
public class GameUtils : PrefabSingleton<GameUtils>
{
    /// <summary>
    /// Set by RewardVideoCallback and read and cleared by CloseVideoCallback; the stored callback
    /// runs only when this is true at close.
    /// </summary>
    public static bool isReward;
    /// <summary>
    /// Maps an event name to a UnityEvent holding one listener; eventName mirrors its keys in
    /// insertion order.
    /// </summary>
    private Hashtable eventTable = new Hashtable();
    public List<string> eventName = new List<string>();
    /// <summary>
    /// Holds the callback for the video currently playing; CloseVideoCallback clears it.
    /// </summary>
    public static ED_Void s_GetFreeRewardVideoCallback = null;
    public static GameObject OnePointColliderObject(string name)
    {
        // Raycasts every UI raycaster at the current mouse position; EventSystem.RaycastAll sorts
        // the results so the frontmost hit comes first.
        PointerEventData eventData = new PointerEventData(EventSystem.current);
        eventData.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> resultList = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventData, resultList);

        if (resultList.Count > 0)
        {
            // With no name, the frontmost hit is returned; otherwise the first hit whose
            // GameObject name matches exactly is returned, or null if none matches.
            if (string.IsNullOrEmpty(name))
            {
                return resultList[0].gameObject;
            }
            else
            {
                foreach (RaycastResult result in resultList)
                {
                    if (result.gameObject.name == name)
                    {
                        return result.gameObject;
                    }
                }
            }
            return null;
        }
        return null;
    }

    public static GameObject FindNGUIGameObject(string name)
    {
        return WJUtils.FindGameObjectByNameInAllChildren(WJNGUITools.GetActiveUIRootGameObject(), name);
    }

    public static T FindNGUIComponent<T>(string name) where T : Component
    {
        GameObject o = FindNGUIGameObject(name);
        return o == null ? null : o.GetComponent<T>();
    }

    /// <summary>
    /// 克隆一个Sprite
    /// </summary>
    public static UISprite CloneSprite(UISprite source, GameObject parent, bool cloneCollider = true, bool useSameName = true)
    {
        UISprite result = null;
        // With no parent given, the clone becomes a sibling of the source and copies its local
        // transform, so it lands on top of the source and joins the source's panel.
        if (!parent)
        {
            //克隆出来的直接附加到源对象的父节点上
            parent = source.parent.gameObject;
            result = NGUITools.AddChild<UISprite>(parent);

            result.transform.localPosition = source.transform.localPosition;
            result.transform.localRotation = source.transform.localRotation;
            result.transform.localScale = source.transform.localScale;
            if (source.panel)
            {
                result.panel = source.panel;
                result.panel.AddWidget(result);
            }
        }
        else
        {
            result = NGUITools.AddChild<UISprite>(parent);
            // With an explicit parent, the clone is moved into the parent's panel with the
            // source's depth.
            AddChildToAnotherParent(result.gameObject, parent, true, source.depth);
        }
        result.atlas = source.atlas;
        result.spriteName = source.spriteName;
        result.type = source.type;
        result.name = source.name;
        result.depth = source.depth;
        result.enabled = source.enabled;
        result.SetDimensions(source.width, source.height);
        // The clone gets the source's name by default; passing false appends "(Clone)".
        if (!useSameName)
            result.name += "(Clone)";
        // A collider is added only when the new sprite is active. The source's collider center and
        // size are copied with z set to 0, or, if the source has no BoxCollider, the collider is
        // sized to the widget.
        if (cloneCollider && NGUITools.GetActive(result))
        {
            BoxCollider col = result.gameObject.AddComponent<BoxCollider>();
            BoxCollider collider = null;
            if (collider = source.GetComponent<BoxCollider>())
            {
                result.autoResizeBoxCollider = source.autoResizeBoxCollider;
                col.center = collider.center;
                col.size = new Vector3(collider.size.x, collider.size.y, 0);
            }
            else
            {
                result.autoResizeBoxCollider = true;
                if (col != null)
                {
                    NGUITools.UpdateWidgetCollider(col, true);
                }
            }
        }
        return result;
    }

    public static void AddChildToAnotherParent(GameObject node, GameObject parent, bool worldPosStay = true, int depth = 0)
    {
        // Does nothing when the node already sits under this parent, so the depth is not changed
        // in that case either.
        if (node.transform.parent != parent.transform)
        {
            UISprite uISprite = node.GetComponent<UISprite>();
            if (uISprite)
            {
                // Prefers a UIPanel on parent itself, then falls back to the panel of the parent's
                // UIWidget.
                // The sprite is detached from its old panel before joining the new one, so it is
                // never drawn by both.
                UIPanel panel = parent.GetComponent<UIPanel>();
                if (!panel)
                    panel = parent.transform.GetComponent<UIWidget>().panel;
                if (panel)
                {
                    if (uISprite.panel)
                    {
                        uISprite.panel.RemoveWidget(uISprite);
                    }
                    uISprite.GetComponent<UIWidget>().panel = panel;
                    uISprite.panel.AddWidget(uISprite);
                }
                // The depth is set even when no panel was found on the parent.
                uISprite.depth = depth;
            }
            node.transform.SetParent(parent.transform, worldPosStay);
        }
    }

    /// <summary>
    /// Shifts the depth of every UIWidget in the subtree by the same amount, so the children keep
    /// their order relative to one another. Example: depths 3 and 5 raised by 10 become 13 and 15.
    /// </summary>
    public static void IncreaseZOrder(GameObject go, int ZOrder, bool isPositive = true)
    {
        UIWidget widget = go.GetComponent<UIWidget>();
        if (widget != null)
        {
            widget.depth += isPositive ? ZOrder : -ZOrder;
        }
        for (int i = 0; i < go.transform.childCount; i++)
        {
            GameUtils.IncreaseZOrder(go.transform.GetChild(i).gameObject, ZOrder, isPositive);
        }
    }

    /// <summary>
    /// Detaches the widget from its current panel and registers it with the parent's own UIPanel,
    /// or else with the panel of the parent's UIWidget.
    /// </summary>
    public static void ChangeWidget(GameObject parent, UIWidget widget)
    {
        if (widget.panel != null)
        {
            widget.panel.RemoveWidget(widget);
        }
        UIPanel p = parent.GetComponent<UIPanel>();
        if (!p)
        {
            p = parent.GetComponent<UIWidget>().panel;
        }
        widget.panel = p;
        widget.panel.AddWidget(widget);
    }



    #region 手机相关
    /// <summary>
    /// 保存Texture 格式为.png 编码采用的是RGB24
    /// </summary>
    /// <param name="texture"></param>
    /// <param name="toFileNameFullPath"></param>
    public static bool SaveTexture(Texture2D texture, string toFileNameFullPath)
    {
        if (texture != null)
        {
            // Writes PNG bytes, overwriting any existing file; a null texture writes nothing and
            // returns false.
            File.WriteAllBytes(toFileNameFullPath, texture.EncodeToPNG());
            return true;
        }
        return false;
    }

    /// <summary>
    /// texture 的路径， 文件类型暂时值支持.png
    /// </summary>
    /// <param name="toFileNameFullPath"></param>
    /// <returns></returns>

    public static Texture2D GetTexture(string toFileNameFullPath)
    {
        if (File.Exists(toFileNameFullPath))
        {
            byte[] bytes = File.ReadAllBytes(toFileNameFullPath);
            // The 2x2 size is only a starting size, because LoadImage resizes the texture to the
            // dimensions of the decoded image.
            Texture2D texture = new Texture2D(2, 2, TextureFormat.RGB24, false);
            texture.LoadImage(bytes);
            return texture;
        }
        return null;
    }

    /// <summary>
    /// 移除Texture
    /// </summary>
    /// <param name="toFileNameFullPath"></param>
    public static bool RemoveTexture(string toFileNameFullPath)
    {
        if (File.Exists(toFileNameFullPath))
        {
            File.Delete(toFileNameFullPath);
            return true;
        }
        return false;
    }

    public static Sprite GetSprite(string name)
    {
        // Loads persistentDataPath/name.png and wraps the whole texture in a sprite with a centred
        // pivot; it returns null when the file is absent.
        Texture2D texture = GameUtils.GetTextureFrom(name);
        if (!texture)
        {
            return null;
        }
        Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        return sprite;
    }

    /// <summary>
    /// 保存头像
    /// </summary>
    /// <param name="texture"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    public static bool SaveTextureToPersistent(Texture2D texture, string name)
    {
        // Save, load and remove all build the same path, persistentDataPath/name.png, so the same
        // name reaches the same file across all three.
        return GameUtils.SaveTexture(texture, Application.persistentDataPath + "/" + name + ".png");
    }
    /// <summary>
    /// 获取本地保存头像
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public static Texture2D GetTextureFrom(string name)
    {
        return GameUtils.GetTexture(Application.persistentDataPath + "/" + name + ".png");
    }
    /// <summary>
    /// 删除头像
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public static bool RemoveTextureToPersistent(string name)
    {
        return GameUtils.RemoveTexture(Application.persistentDataPath + "/" + name + ".png");
    }

    /// <summary>
    /// 保存Object为xml文件
    /// </summary>
    /// <param name="source"></param>
    /// <param name="filePath"></param>
    public static void SaveToXml(string filePath, object sourceObj)
    {
        // The file goes to persistentDataPath/filePath.xml, and StreamWriter replaces any existing
        // content. The serializer is built from the object's runtime type.
        string fileName = Application.persistentDataPath + "/" + filePath + ".xml";
        Debug.Log(fileName);
        if (!string.IsNullOrEmpty(fileName) && sourceObj != null)
        {
            using (StreamWriter sw = new StreamWriter(fileName))
            {
                XmlSerializer serializer = new XmlSerializer(sourceObj.GetType());
                serializer.Serialize(sw, sourceObj);
            }
        }
    }

    public static object LoadFromXml(string filePath, Type type)
    {
        string fileName = Application.persistentDataPath + "/" + filePath + ".xml";
        object o = null;
        // Returns null when the file does not exist, so callers must check before casting to the
        // requested type.
        if (File.Exists(fileName))
        {
            using (StreamReader sr = new StreamReader(fileName))
            {
                XmlSerializer deserializer = new XmlSerializer(type);
                o = deserializer.Deserialize(sr);
            }
        }
        return o;
    }

    public static string Serializer(object obj)
    {
        MemoryStream stream = new MemoryStream();
        XmlSerializer xml = new XmlSerializer(obj.GetType());
        xml.Serialize(stream, obj);
        // The stream is rewound after serializing; without this, ReadToEnd would start at the end
        // and return an empty string.
        stream.Position = 0;
        StreamReader sr = new StreamReader(stream);
        string str = sr.ReadToEnd();
        sr.Dispose();
        stream.Dispose();
        return str;
    }

    #endregion


    public static T RandomList<T>(List<T> list)
    {
        if (list.Count == 0) return default(T);
        // RandomInt treats max as inclusive, so Count - 1 is the last valid index.
        int idx = GameUtils.RandomInt(0, list.Count - 1);
        return list[idx];
    }

    /// <summary>
    /// Picks elements whose indices are not yet in set; set records each chosen index and starts
    /// over once every index has been used.
    /// </summary>
    public static T RandomListNotRepeat<T>(List<T> list, HashSet<int> set)
    {
        if (list.Count == 0) return default(T);
        int idx = GameUtils.RandomIntNotRepeat(0, list.Count - 1, set);
        return list[idx];
    }

    public static int RandomIntOPP(int min, int max)
    {
        // The sign is chosen at random. Example: RandomIntOPP(2, 5) returns a value from 2 to 5 or
        // from -5 to -2.
        int opp = RandomInt(0, 1);
        if (opp > 0)
        {
            return RandomInt(min, max);
        }
        return -RandomInt(min, max);
    }

    /// <summary>
    /// Returns true when the value was already drawn; otherwise it records the value and returns
    /// false, so a single call both checks and marks.
    /// </summary>
    private static bool IsExit(HashSet<int> set, int value)
    {
        if (!set.Contains(value))
        {
            set.Add(value);
            return false;
        }
        return true;
    }

    public static int RandomIntNotRepeat(int min, int max, HashSet<int> set)
    {
        // count is the size of the inclusive range. Once every value has been drawn, the set is
        // cleared so a new round can start. Example: min 0, max 2 gives count 3, and the fourth
        // call starts a fresh round.
        int count = Mathf.Max(min, max) - Mathf.Min(min, max) + 1;
        if (count == set.Count)
        {
            set.Clear();
        }
        int olmin = RandomInt(min, max);
        // Redraws until it finds a value that is not in the set; near the end of a round this can
        // take many tries.
        while (IsExit(set, olmin))
        {
            olmin = RandomInt(min, max);
        }
        return olmin;
    }
    public static HashSet<int> RandomIntNotRepeat(int min, int max)
    {
        HashSet<int> tempSet = new HashSet<int>();
        // Draws count distinct values from the inclusive range, so the returned set holds every
        // integer from min to max.
        int count = Mathf.Max(min, max) - Mathf.Min(min, max) + 1;
        for (int i = 0; i < count; i++)
        {
            int value = RandomIntNotRepeat(min, max, tempSet);
            tempSet.Add(value);
        }
        return tempSet;
    }

    public static bool Hit()
    {
        // Returns true for one of the two equally likely values, 0 or 1.
        int result = RandomInt(0, 1);
        if (result == 1)
        {
            return true;
        }
        return false;
    }

    /// 随机int值

    public static int RandomInt(int min, int max)
    {
        // A new System.Random is seeded from four cryptographic random bytes on each call. max + 1
        // makes max inclusive because Next excludes its upper bound. Example: RandomInt(0, 1)
        // returns 0 or 1.
        var random = new System.Random(GetRandomSeed());
        return random.Next(min, max + 1);
    }

    private static int GetRandomSeed()
    {
        byte[] bytes = new byte[4];
        System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider();
        rng.GetBytes(bytes);
        return BitConverter.ToInt32(bytes, 0);
    }

    /// <summary>
    /// 抛物线（弧线）跳跃，跳跃动作不会受到transform.rotation的影响
    /// </summary>
    /// <param name="target">目标</param>
    /// <param name="deltaPos">目标移动位置(相对位置)</param>
    /// <param name="height">跳跃的高度</param>
    /// <param name="jump">跳跃次数</param>
    /// <param name="duration">目标移动时间</param>
    /// <param name="delay">延迟时间自动开始</param>
    public static void JumpBy(GameObject target, Vector3 deltaPos, float height, float jump, float duration = 1, float delay = 0, ED_Void call = null)
    {
        Vector3 originPostion = target.transform.localPosition;
        // runAction calls this lambda with the normalised progress time, running from 0 up to
        // about 1 over the duration.
        var sss = WJAction.runAction(target, time =>
        {
            // parabola restarts from 0 once per hop, and 4·p·(1-p) peaks at height when p is 0.5.
            // Example: jump 2 and height 1 give a peak of 1 at time 0.25 and a height of 0 at time
            // 0.5.
            float parabola = time * jump % 1;
            float jumpHeight = height * 4 * parabola * (1 - parabola);
            // A linear share of deltaPos.y is added to the arc, and x moves linearly, both
            // relative to the starting local position; z stays at its starting value.
            jumpHeight += deltaPos.y * time;

            float moveX = deltaPos.x * time;
            target.transform.localPosition = new Vector3(originPostion.x + moveX, originPostion.y + jumpHeight, originPostion.z);
        }, duration, delay);
        // call runs from the action's overCall, after the last step and just before the action
        // destroys itself.
        sss.overCall += () =>
        {
            if (call != null) call();
        };
    }

    public static bool IsGetFreeRewardVideoReady()
    {
        return false;
    }
    /**
     * 播放视频，播放视频完毕回调
     * @callBack-回调函数
     */
    public static void PlayGetFreeRewardVideo(string getFreeLockKey, ED_Void callBack)
    {
        // Stores the callback and resets isReward before subscribing, so that only a reward
        // reported for this video can trigger it.
        s_GetFreeRewardVideoCallback = callBack;
        isReward = false;
        WJUtils.OnGetFreeRewardVideoCallback += RewardVideoCallback;
        WJUtils.OnGetFreeRewardVideoClose += CloseVideoCallback;
        WJUtils.PlayGetFreeRewardVideo(getFreeLockKey, true);
    }

    public static void RewardVideoCallback(string getFreeLockKey, int rewarded)
    {
        isReward = true;
    }

    public static void CloseVideoCallback(string getFreeLockKey, int rewarded)
    {
        // The callback runs only if the reward event arrived before the close event. In every case
        // the state is reset and both handlers are unsubscribed.
        if (s_GetFreeRewardVideoCallback != null && isReward)
        {
            s_GetFreeRewardVideoCallback();
        }
        s_GetFreeRewardVideoCallback = null;
        isReward = false;
        WJUtils.OnGetFreeRewardVideoCallback -= RewardVideoCallback;
        WJUtils.OnGetFreeRewardVideoClose -= CloseVideoCallback;
    }

    public static Color StringToColor(string resName)
    {
        // Expects at least three underscore-separated 0–255 values, and alpha is always 1.
        // Example: "255_128_0" gives (1, 0.502, 0, 1).
        string[] splitStr = resName.Split('_');
        float[] colors = new float[splitStr.Length];
        for (int i = 0; i < splitStr.Length; i++)
        {
            colors[i] = float.Parse(splitStr[i]) / 255;
        }
        return new Color(colors[0], colors[1], colors[2], 1);
    }
    public static float StringToTime(string timeStr)
    {
        float result = 0;
        // Full- and half-width colons and semicolons all become separators, and exactly four
        // fields are read. Example: "1:02:03:15" gives 3600 + 120 + 3 + 15/30 = 3723.5.
        timeStr = timeStr.Replace(":", "_").Replace("：", "_").Replace(";", "_").Replace("；", "_");
        string[] time = timeStr.Split('_');
        float a = float.Parse(time[0]);
        float b = float.Parse(time[1]);
        float c = float.Parse(time[2]);
        float d = float.Parse(time[3]);
        result = a * 60 * 60 + b * 60 + c + d / 30;
        return result;
    }

    public static Vector3 StringToVector3(string vecStr)
    {
        // Strips half- and full-width parentheses and then reads three comma-separated floats.
        // Example: "(1,2,3)" gives (1, 2, 3).
        vecStr = vecStr.Replace("(", string.Empty).Replace("（", string.Empty).Replace(")", string.Empty).Replace("）", string.Empty);
        Vector3 vec3;
        string[] vecXYZ = vecStr.Split(',');
        vec3 = new Vector3(float.Parse(vecXYZ[0]), float.Parse(vecXYZ[1]), float.Parse(vecXYZ[2]));
        return vec3;
    }

    /// <summary>
    /// log.0 白色 1 红色 2 绿色 3 黄色 
    /// </summary>
    /// <param name="str"></param>
    /// <param name="color"></param>
    public static void Log(string str, int color = 0)
    {
        string colorStr = string.Empty;
        // Any value other than 0 to 3 leaves the colour name empty, which produces an empty colour
        // tag.
        switch (color)
        {
            case 0:
                colorStr = "white";
                break;
            case 1:
                colorStr = "red";
                break;
            case 2:
                colorStr = "green";
                break;
            case 3:
                colorStr = "yellow";
                break;
        }
        Debug.Log("<color=" + colorStr + ">+_+_+_+_+_+_+  </color>" + str);
    }

    public static bool IsChinese()
    {
        // Compares the lowercased name of the configured language against "chinese".
        string language = TORVILOR.IScriptableObjectReader<TORVILOR.SettingReader, TORVILOR.SettingAsset>.ScriptableObject.Language.ToString().ToLower();
        if (language == "chinese")
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 判断某个动画是否在播放
    /// </summary>
    /// <param name="animator"></param>
    /// <param name="name"></param>
    /// <param name="layerIndex"></param>
    /// <returns></returns>
    public static bool IsPlaying(Animator animator, string name, int layerIndex = 0)
    {
        bool hit = false;
        if (animator != null)
        {
            // During a transition, both the current state and the state being entered count as
            // playing.
            if (animator.IsInTransition(layerIndex))
            {
                AnimatorStateInfo next = animator.GetNextAnimatorStateInfo(layerIndex);
                AnimatorStateInfo curr = animator.GetCurrentAnimatorStateInfo(layerIndex);
                if (curr.IsName(name) || next.IsName(name))
                {
                    hit = true;
                }
            }
            else
            {
                AnimatorStateInfo curr = animator.GetCurrentAnimatorStateInfo(layerIndex);
                if (curr.IsName(name))
                {
                    hit = true;
                }
            }
        }
        return hit;
    }

    /// <summary>
    /// 获取动画控制器 AnimatorController
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static RuntimeAnimatorController ResourcesLoadAnimatorContorller(string path)
    {
        RuntimeAnimatorController controller = Resources.Load(path) as RuntimeAnimatorController;
        return controller;
    }

    public static AudioClip GetAudio(string key)
    {
        // Looks first in the Audio/<Language>/ folder, then in Audio/. It logs an error and
        // returns null when neither folder holds the clip.
        string path = "Audio/" + IScriptableObjectReader<SettingReader, SettingAsset>.ScriptableObject.Language.ToString() + "/";
        string name = SoundTemplate.Tem(key).Name;
        AudioClip clip = Resources.Load<AudioClip>(path + name);
        if (clip == null)
        {
            clip = Resources.Load<AudioClip>("Audio/" + name);
            if (clip == null)
            {
                Debug.LogError("No Found Audio!!!");
                return null;
            }
            else
            {
                return clip;
            }
        }
        return clip;
    }

    /// <summary>
    /// 将 71,78,35,255 这种color转化成int 用于UIDragDropMaterialColor
    /// </summary>
    /// <param name="colorString"></param>
    /// <returns></returns>
    public static int ColorStringToHue(string colorString)
    {
        // Expects four comma-separated 0–255 components, for example "71,78,35,255". The hue from
        // WJUtils.RGB2Hue is truncated to an int.
        int hue = -1;

        string str = colorString;
        string[] ss = str.Split(',');

        Color c = new Color(float.Parse(ss[0]) / 255, float.Parse(ss[1]) / 255, float.Parse(ss[2]) / 255, float.Parse(ss[3]) / 255);

        hue = (int)WJUtils.RGB2Hue(c);
        return hue;
    }

    public void addEvent(string eName, UnityAction action)
    {
        UnityEvent events = new UnityEvent();
        events.AddListener(action);
        // Hashtable.Add throws if the name is already registered, so a name must be removed before
        // it can be added again.
        eventTable.Add(eName, events);
        eventName.Add(eName);
    }

    public void invokEvent(string eName)
    {
        // Invokes the first entry whose key matches and stops. An unknown name only logs an error.
        IDictionaryEnumerator em = eventTable.GetEnumerator();
        while (em.MoveNext())
        {
            if ((string)em.Key == eName)
            {
                UnityEvent events = em.Value as UnityEvent;
                events.Invoke();
                return;
            }
        }
        Debug.LogError("No Action " + eName);
    }

    /// <summary>
    /// 清除，移除，删除事件
    /// </summary>
    public void clearEvent()
    {
        eventTable.Clear();
        eventName.Clear();
    }

    /// <summary>
    /// Removes the name from both the table and the name list, keeping the two in step; an unknown
    /// name is ignored.
    /// </summary>
    public void removeEvent(string eName)
    {
        IDictionaryEnumerator em = eventTable.GetEnumerator();
        while (em.MoveNext())
        {
            if ((string)em.Key == eName)
            {
                eventTable.Remove(eName);
                eventName.Remove(eName);
                return;
            }
        }
    }

    public static void DisableComponent(MonoBehaviour fx, bool enable)
    {
        if (fx)
        {
            fx.enabled = enable;
        }
    }

    /// <summary>
    /// Returns the check unchanged. On failure it logs info as an error, or as a warning when
    /// warning is true.
    /// </summary>
    public static bool ASSERT(bool check, string info, bool warning = false)
    {
        if (!check)
        {
            if (warning)
            {
                Debug.LogWarning(info);
            }
            else
            {
                Debug.LogError(info);
            }
            return false;
        }
        return true;
    }

    public static void LogList<T>(List<T> debugList, string info)
    {
        if (debugList.Count == 0)
        {
            Debug.Log("list count is 0");
        }
        for (int i = 0; i < debugList.Count; i++)
        {
            Debug.Log(info + " " + debugList[i]);
        }
    }

    public static void Swap<T>(ref T var1, ref T var2)
    {
        T temp = var1;
        var1 = var2;
        var2 = temp;
    }

    public static void CopyTransform(GameObject origin, GameObject dest)
    {
        // The assignments copy from dest onto origin, in world space for position and rotation but
        // local space for scale.
        origin.transform.position = dest.transform.position;
        origin.transform.rotation = dest.transform.rotation;
        origin.transform.localScale = dest.transform.localScale;
    }

    /// <summary>
    /// True when num lies beyond reference on the same side of zero, or when reference is close to
    /// zero. Example: reference 2 with num 3 is true, reference -2 with num -3 is true, and
    /// reference 2 with num -5 is false.
    /// </summary>
    public static bool CompareAbs(float num, float reference)
    {
        bool compare = false;
        if (reference > 0 && num > reference)
        {
            compare = true;
        }
        else if (reference < 0 && num < reference)
        {
            compare = true;
        }
        else if (floatEquals(reference, 0))
        {
            compare = true;
        }
        return compare;
    }

    public static List<int> getIntList(string value)
    {
        // Each character must be a digit or int.Parse throws. Example: "305" gives [3, 0, 5].
        char[] chars = value.ToCharArray();
        List<int> ints = new List<int>();
        for (int i = 0; i < chars.Length; i++)
        {
            int temp = int.Parse(chars[i].ToString());
            ints.Add(temp);
        }
        return ints;
    }

    public static bool floatEquals(float a, float b)
    {
        // The tolerance is half of Time.fixedDeltaTime, which is 0.01 with a fixed step of 0.02,
        // so it shrinks or grows with the physics step.
        if (System.Math.Abs(a - b) <= Time.fixedDeltaTime / 2)
            return true;
        else
            return false;
    }

    public static float getRadian(Vector2 endPos, Vector2 startPos)
    {
        // Atan2 returns radians in the range -π to π, measured from the +x axis. Equal points give
        // a zero vector and a result of 0.
        Vector2 dir = (endPos - startPos);
        dir.Normalize();
        return Mathf.Atan2(dir.y, dir.x);
    }
    /// <summary>
    /// 已知一个过(0,0)的偏移向量，求其对应的角度【弧度值】
    /// </summary>
    /// <param name="deltaPos"></param>
    /// <returns></returns>
    public static float getRadian(Vector2 deltaPos)
    {
        deltaPos.Normalize();
        return Mathf.Atan2(deltaPos.y, deltaPos.x);
    }

    /// <summary>
    /// 已知两个点，求其对应的角度【角度值】
    /// </summary>
    /// <param name="endPos"></param>
    /// <param name="startPos"></param>
    /// <returns></returns>
    public static float getDegree(Vector2 endPos, Vector2 startPos)
    {
        // 57.29578 is 180/π, so this converts radians to degrees. Example: from (0,0) to (0,1)
        // gives 90.
        return (getRadian(endPos, startPos) * 57.29578f);
    }
    /// <summary>
    /// 已知一个过(0,0)的偏移向量，求其对应的角度【角度值】
    /// </summary>
    /// <param name="deltaPos"></param>
    /// <returns></returns>
    public static float getDegree(Vector2 deltaPos)
    {
        return getRadian(deltaPos) * 57.29578f;
    }

    public static Vector3 DotValue(Vector3 source, Vector3 dest)
    {
        // Multiplies each component separately rather than summing the products. Example: (1,2,3)
        // and (4,5,6) give (4,10,18).
        return new Vector3(source.x * dest.x, source.y * dest.y, source.z * dest.z);
    }

    public static Quaternion getRotation(Transform origin, Vector3 target)
    {
        Vector3 worldAxis = Vector3.forward;
        Vector3 fixAxis = Vector3.up;
        return getRotation(origin, target, worldAxis, fixAxis);
    }
    public static Quaternion getRotation(Transform origin, Vector3 target, Vector3 worldAxis)
    {
        Vector3 fixAxis = Vector3.up;
        return getRotation(origin, target, worldAxis, fixAxis);
    }
    public static Quaternion getRotation(Transform origin, Vector3 target, Vector3 worldAxis, Vector3 fixAxis)
    {
        // forward is worldAxis taken from the origin's local space into world space. Components of
        // the direction to the target are zeroed wherever fixAxis is non-zero, so with the default
        // up axis, height differences are ignored.
        Vector3 forward = origin.TransformDirection(worldAxis);
        Vector3 toOther = target - origin.position;
        toOther.y = fixAxis.y != 0 ? 0 : toOther.y;
        toOther.x = fixAxis.x != 0 ? 0 : toOther.x;
        toOther.z = fixAxis.z != 0 ? 0 : toOther.z;

        // Rotates forward onto the flattened direction about their cross product and applies this
        // on top of the origin's current rotation.
        Vector3 axis = Vector3.Cross(forward, toOther);
        float ang = Vector3.Angle(forward, toOther);
        Quaternion _rotation = Quaternion.AngleAxis(ang, axis);
        return _rotation * origin.rotation;
    }
    /// <summary>
    /// 已知两点，求比例点
    /// </summary>
    /// <param name="end"></param>
    /// <param name="start"></param>
    /// <param name="dis">至于start的比例点，[1,100]</param>
    /// <returns></returns>
    public static Vector3 getDis(Vector3 end, Vector3 start, float dis)
    {
        // dis is a percentage of the distance from start, clamped to 1–100. Example: start
        // (0,0,0), end (10,0,0) and dis 25 give (2.5,0,0); a dis of 0 is clamped to 1 and gives
        // (0.1,0,0).
        dis = Mathf.Clamp(dis, 1, 100);
        Vector3 dir = (end - start).normalized;
        float len = (Vector3.Distance(end, start) * dis) / 100;
        dir = dir * len;
        return start + dir;
    }
    /// <summary>
    /// 鼠标射线
    /// </summary>
    /// <param name="hitName"></param>
    /// <param name="is2D"></param>
    /// <param name="layerMask"></param>
    /// <returns></returns>
    public static bool raycastHit(string hitName, bool is2D, out RaycastHit hit, string layerMask = "", float distance = 100)
    {
        // Uses the current NGUI touch position and casts from the NGUI camera when is2D is true,
        // otherwise from Camera.main.
        Vector3 touchPosition = UICamera.currentTouch.pos;
        Ray ray;
        if (is2D)
        {
            ray = UICamera.mainCamera.ScreenPointToRay(touchPosition);

        }
        else
        {
            ray = Camera.main.ScreenPointToRay(touchPosition);
        }
        // A non-empty layerMask names the layers and applies distance. An empty one casts against
        // all default layers with no distance limit. Either way, only the first collider hit is
        // compared by name, and hit is filled even when the name does not match.
        if (layerMask != string.Empty)
        {
            if (Physics.Raycast(ray, out hit, distance, LayerMask.GetMask(layerMask)))
            {
                if (hit.collider.gameObject.name == hitName)
                {
                    Debug.DrawLine(ray.origin, hit.point, Color.yellow, 1);
                    return true;
                }
            }
        }
        else
        {
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.gameObject.name == hitName)
                {
                    Debug.DrawLine(ray.origin, hit.point, Color.yellow, 1);
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 射线检测
    /// </summary>
    /// <param name="originNode"></param>
    /// <param name="hitName"></param>
    /// <param name="hit"></param>
    /// <returns></returns>
    public bool raycastHit(GameObject originNode, string hitName, out RaycastHit hit, Vector3 direction)
    {
        // direction is given in the node's local space and turned into world space before the cast
        // starts from the node's position.
        Vector3 dir = originNode.transform.TransformDirection(direction);
        Ray ray = new Ray(originNode.transform.position, dir);
        if (Physics.Raycast(ray, out hit))
        {
            if (hit.collider.gameObject.name == hitName)
            {
                Debug.DrawLine(ray.origin, hit.point, Color.yellow, 1);
                return true;
            }
        }
        return false;
    }

    public static bool raycastHitViewport(string hitName, out RaycastHit hit)
    {
        Vector3 touchPosition = UICamera.currentTouch.pos;
        // ViewportPointToRay expects coordinates from 0 to 1, so the pixel touch position is
        // converted to viewport space first.
        Ray ray = Camera.main.ViewportPointToRay(Camera.main.ScreenToViewportPoint(touchPosition));
        if (Physics.Raycast(ray, out hit))
        {
            if (hit.collider.gameObject.name == hitName)
            {
                Debug.DrawLine(ray.origin, hit.point, Color.yellow, 1);
                return true;
            }
        }
        return false;
    }

    public static void turnToTouchPos(GameObject node, float time = 0.1f)
    {
        RaycastHit hit;
        // Rotates only when the ray from the main camera through the touch hits a collider,
        // turning the node to face the hit point over time seconds with DOTween.
        if (Physics.Raycast(Camera.main.ScreenPointToRay(UICamera.currentTouch.pos), out hit))
        {
            Quaternion _rotation = Quaternion.LookRotation(hit.point - node.transform.position);
            node.transform.DORotateQuaternion(_rotation, time);
        }
    }
}

/// <summary>
/// Drives a normalised 0-to-1 progress value for one callback per frame, with an optional start
/// delay, and removes itself when finished. Several can run on one GameObject at once, told apart
/// by actionName.
/// </summary>
public class WJAction : MonoBehaviour
{
    public float duration = 1;
    /// <summary>
    /// time is the normalised progress, and delayTime is the wait in seconds before progress
    /// starts.
    /// </summary>
    public float time, delayTime;
    public string actionName;
    private bool run;
    /// <summary>
    /// Accumulates fixed-step seconds until it reaches delayTime.
    /// </summary>
    private float calcDelay;
    public bool pause;
    public event ED_Void_F step;
    public event ED_Void overCall;

    public bool Run
    {
        set
        {
            // Setting false stops the action for good: it leaves the Scheduler and destroys this
            // component, so a stopped action cannot be restarted.
            run = value;
            if (!run)
            {
                CancelInvoke("action");
                Scheduler.Instance.Remove(this);
                Destroy(this);
            }
        }
        get
        {
            return run;
        }
    }

    void Start()
    {
        // Registers with the Scheduler on the first frame; runAction has already set Run to true
        // by then.
        Scheduler.Instance.Add(this);
    }

    void FixedUpdate()
    {
        if (Run && !pause)
        {
            // Each fixed step passes time to step while time is at most 1, then advances it by
            // fixedDeltaTime/duration. Example: duration 1 with a 0.02 step calls step with 0,
            // 0.02, … up to about 1, and the following step fires overCall and destroys the
            // action.
            if (calcDelay >= delayTime)
            {
                if (time <= 1)
                {
                    if (step != null) step(time);
                }
                else
                {
                    if (overCall != null) overCall();
                    time = 0;
                    Run = false;
                }
                time += Time.fixedDeltaTime / duration;
            }
            else
            {
                // With delay 0, the first FixedUpdate already passes this check, so no frame is
                // spent waiting.
                calcDelay += Time.fixedDeltaTime;
            }
        }
    }

    public static void stopActionByName(GameObject target, string actionName)
    {
        WJAction[] actions = target.GetComponents<WJAction>();
        foreach (WJAction action in actions)
        {
            // Compares the action's own name, which the caller sets on the returned action, so
            // the other actions on the target keep running.
            if (action.actionName == actionName)
            {
                action.Run = false;
            }
        }
    }

    public static void stopAllAction(GameObject target)
    {
        // Stops and destroys every WJAction on the target, whatever its name.
        WJAction[] actions = target.GetComponents<WJAction>();
        foreach (WJAction action in actions)
        {
            action.Run = false;
        }
    }

    public static void pauseAllAction(GameObject target)
    {
        // Pausing keeps both time and calcDelay frozen until resumeAllAction clears the flag.
        WJAction[] actions = target.GetComponents<WJAction>();
        foreach (WJAction action in actions)
        {
            action.pause = true;
        }
    }

    public static void resumeAllAction(GameObject target)
    {
        WJAction[] actions = target.GetComponents<WJAction>();
        foreach (WJAction action in actions)
        {
            action.pause = false;
        }
    }

    public static WJAction runAction(GameObject gameObject, ED_Void_F call, float duration)
    {
        // Each call adds a separate component, so overlapping actions on one object run side by
        // side. This overload leaves delayTime at 0.
        WJAction action = gameObject.AddComponent<WJAction>();
        action.Run = true;
        action.duration = duration;
        action.step += call;
        return action;
    }

    public static WJAction runAction(GameObject gameObject, ED_Void_F call, float duration, float delay)
    {
        WJAction action = gameObject.AddComponent<WJAction>();
        action.Run = true;
        action.duration = duration;
        // The delay is in seconds and counted in fixed steps before progress begins.
        action.delayTime = delay;
        action.step += call;
        return action;
    }
}
