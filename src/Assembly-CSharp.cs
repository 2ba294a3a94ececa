/*
 * Runs four pieces of a Unity NGUI interface: a lock panel, a rewarded-video progress panel, an
 * info dialog and an expandable button menu. The lock panel checks once a second whether its store
 * type is bought or its key is unlocked. It hides itself when either is true, and its get-free
 * button opens the progress panel for the same key. The progress panel counts finished videos in a
 * PlayerPrefs counter shared by all keys. When the target is reached it writes the per-key flag
 * that the lock panel checks. The menu builds its buttons from sprite-name lists in Awake and
 * moves them with DOTween between a shared origin and computed offsets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Popup that shows video progress toward a template's target and grants the unlock for that
/// template's key once the target is met.
/// </summary>
public class GetFreePanel : PopupBoxBase
{
    /// <summary>
    /// Found by child name in Start, so the prefab's children must carry exactly these names.
    /// </summary>
    protected UIButton          mCloseBtn;
    protected GameObject        mConnectSpr;
    protected UIButton          mGetBtn;
    protected UIButton          mWatch;
    protected UILabel           mScheduleLab;
    protected UISprite          mScheduleSpr;


    /// <summary>
    /// Assigned by Popup in the same call that adds the component, so it is set before Start's
    /// first refresh reads GetfreeTimes and key.
    /// </summary>
    public VideoGetFreeTemplate Template;
    /// <summary>
    /// Fixed key sent to the video player and required in the close callback; the same key is used
    /// whatever template is shown, matching the single shared counter.
    /// </summary>
    const string _get_free_key = "_getfreepanel_";


    public static void Popup(string lockKey)
    {
        GetFreePanel panel = WJUtils.InstantiatePrefab("UI/GetFree/Prefabs/GetFreePanel", GameObject.Find("UI Root")).AddComponent<GetFreePanel>();
        panel.Template     = VideoGetFreeTemplate.Tem(lockKey);
        panel.Show(0, null, PopupMode.ScaleOutback);
    }

    /// <summary>
    /// Static, so listeners can subscribe without a panel instance; raised only after the reward
    /// has been written and the panel told to hide.
    /// </summary>
    public static event ED_Void OnGetFreeCallback;

    // Use this for initialization
    void Start()
    {
        mCloseBtn = WJUtils.FindComponent<UIButton>(gameObject, "Close");
        mCloseBtn.onClick.Add(new EventDelegate(this, "OnClickClose"));

        mConnectSpr = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "connecting");

        mGetBtn = WJUtils.FindComponent<UIButton>(gameObject, "get");
        mGetBtn.onClick.Add(new EventDelegate(this, "OnClickGet"));

        mWatch = WJUtils.FindComponent<UIButton>(gameObject, "watch");
        mWatch.onClick.Add(new EventDelegate(this, "OnClickWatch"));

        mScheduleLab = WJUtils.FindComponent<UILabel>(gameObject, "Times");
        mScheduleSpr = WJUtils.FindComponent<UISprite>(gameObject, "schedule");

        // Refresh at once, then every second, so the watch button appears as soon as a video
        // becomes ready.
        OnRefreshUI();
        InvokeRepeating("OnRefreshUI", 1, 1);

        // Static event; OnDestroy removes the handler so a destroyed panel is not called back.
        WJUtils.OnGetFreeRewardVideoClose += OnNotityGetFree;
    }

    void OnDestroy()
    {
        // Lowers the inherited popup count only when the inherited shown flag is set, so a panel
        // destroyed before it was shown leaves the count as it was.
        if (mIsShowed)
        {
            PopupCount--;
        }

        WJUtils.OnGetFreeRewardVideoClose -= OnNotityGetFree;
    }

    void OnNotityGetFree(string getFreeLockKey, int rewarded)
    {
        // A video counts only when the callback carries this panel's fixed key and the wrapper
        // reports that key as unlocked; any other close still refreshes below.
        if (_get_free_key == getFreeLockKey && WJUtils.IsGetFreeUnlocked(getFreeLockKey))
        {
            AddVideoTimes();
        }

        // Restarts the one-second polling that OnClickWatch cancelled while the video played.
        OnRefreshUI();
        CancelInvoke("OnRefreshUI");
        InvokeRepeating("OnRefreshUI", 1, 1);
    }

    void OnRefreshUI()
    {
        int videoTimes = GetVideoTimes();
        int videoAim   = Template.GetfreeTimes;
        // Ratio for the fill bar, e.g. 2 of 3 gives about 0.667; it is not clamped yet, so 4 of 3
        // gives about 1.333.
        float schedule = videoTimes / (float)videoAim;
        // Stops the previous fill tween, which SetId tags with the sprite, so per-second refreshes
        // never run two tweens on the same value.
        DOTween.Kill(mScheduleSpr);
        DOTween.To(() => mScheduleSpr.fillAmount, (float f) =>
            {
                mScheduleSpr.fillAmount = f;
            }, schedule, 0.3f).SetId(mScheduleSpr).SetEase(Ease.Linear);

        // Clamp only for the label and the state choice, so a surplus of 4 against 3 shows "3/3".
        videoTimes                     = Mathf.Min(videoTimes, videoAim);
        mScheduleLab.text              = videoTimes + "/" + videoAim;

        // Exactly one of claim, watch or connecting is visible: claim once the target is met,
        // watch when a video is ready, otherwise the connecting sprite.
        if (videoTimes >= videoAim)
        {
            SetActive(mConnectSpr.gameObject, false);
            SetActive(mWatch.gameObject, false);
            SetActive(mGetBtn.gameObject, true);
        }
        else if (WJUtils.IsGetFreeRewardVideoReady())
        {
            SetActive(mConnectSpr.gameObject, false);
            SetActive(mGetBtn.gameObject, false);
            SetActive(mWatch.gameObject, true);
        }
        else
        {
            SetActive(mWatch.gameObject, false);
            SetActive(mGetBtn.gameObject, false);
            SetActive(mConnectSpr.gameObject, true);
        }
    }

    /// <summary>
    /// Skips SetActive when the object is already in the wanted state, since this runs every
    /// second.
    /// </summary>
    void SetActive(GameObject go, bool enable)
    {
        if (go.activeSelf != enable)
        {
            go.SetActive(enable);
        }
    }

    void OnClickClose()
    {
        Hide(null, true);
    }

    void OnClickWatch()
    {
        // Polling stays off until the close callback restarts it in OnNotityGetFree.
        CancelInvoke("OnRefreshUI");

        WJUtils.PlayGetFreeRewardVideo(_get_free_key);
    }

    void OnClickGet()
    {
        // The unlock flag is written before the callback fires, so listeners already see IsUnlock
        // return true.
        GetUnlock();
        CancelInvoke("OnRefreshUI");
        OnClickClose();
        Common.PlaySoundEffect("Common:007");
        Common.PlaySoundEffect("P024:001");
        Common.ShowParticles("Particles/P024/p024_Down", GameObject.Find("UI Root"), 5);

        if (OnGetFreeCallback != null)
        {
            OnGetFreeCallback();
        }
    }

    int GetVideoTimes()
    {
        // One counter for all keys, so videos watched under one template carry over to the next.
        return PlayerPrefs.GetInt("GETFREE_VIDEO_TIMES", 0);
    }

    void AddVideoTimes()
    {
        // Read, add one, write; Save flushes PlayerPrefs at once so the count survives a quit.
        PlayerPrefs.SetInt("GETFREE_VIDEO_TIMES", GetVideoTimes() + 1);
        PlayerPrefs.Save();
    }

    void GetUnlock()
    {
        // Subtracts the target instead of zeroing, keeping any surplus: 5 watched with a target of
        // 3 leaves 2. Max keeps it from going below 0.
        PlayerPrefs.SetInt("GETFREE_VIDEO_TIMES", Mathf.Max(0, GetVideoTimes() - Template.GetfreeTimes));
        Debug.Log("<color=red>##### GetFreePanel.GetUnlock  </color>" + Template.key);
        // Per-key flag read by IsUnlock and IsMaleUnlock, and through IsUnlock by SceneLockPanel's
        // polling.
        PlayerPrefs.SetInt("VIDEO_" + Template.key + "_GetFree", 1);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Returns false whenever video get-free is disabled, even if the flag was stored earlier.
    /// </summary>
    public static bool IsUnlock(string key)
    {
        if (Common.IsEnableVideoGetFree())
        {
            return PlayerPrefs.GetInt("VIDEO_" + key + "_GetFree", 0) == 1;
        }
        return false;
    }

    /// <summary>
    /// Reads the same flag as IsUnlock but ignores whether video get-free is enabled.
    /// </summary>
    public static bool IsMaleUnlock(string key)
    {
        return PlayerPrefs.GetInt("VIDEO_" + key + "_GetFree", 0) == 1;
    }
}
/// <summary>
/// Lock popup that stays open until its store type is purchased or its key is unlocked. It then
/// hides, runs eventCallBack and destroys itself.
/// </summary>
public class SceneLockPanel : PopupBoxBase
{
    protected UIButton mLockBtn;
    protected UIButton mGetFreeBtn;

    public string LockKey;
    public Store.StoreType storeType;
    /// <summary>
    /// Set by the caller on the returned panel; invoked once, just before destruction, after the
    /// lock clears.
    /// </summary>
    public ED_Void eventCallBack;

    /// <summary>
    /// Fields are set before Show, and Start runs later, so its first refresh sees the right store
    /// type. The panel is returned so the caller can attach eventCallBack.
    /// </summary>
    public static SceneLockPanel Popup(string _lockKey, Store.StoreType _storeType)
    {
        SceneLockPanel panel = WJUtils.InstantiatePrefab("UI/GetFree/Prefabs/SceneLockPanel",
            GameObject.Find("UI Root")).AddComponent<SceneLockPanel>();
        panel.LockKey = _lockKey;
        panel.storeType = _storeType;
        panel.haveSound = false;
        panel.Show(0.3f, null, PopupMode.ScaleOutback);
        panel.InitImage();
        return panel;
    }

    void Start()
    {
        mLockBtn = WJUtils.FindComponent<UIButton>(gameObject, "lock");
        mLockBtn.onClick.Add(new EventDelegate(this, "OnClickLock"));
        // The lock button is not clickable and get-free is hidden until the delayed calls in Start
        // enable them.
        mLockBtn.GetComponent<BoxCollider>().enabled = false;

        mGetFreeBtn = WJUtils.FindComponent<UIButton>(gameObject, "getfree");
        mGetFreeBtn.onClick.Add(new EventDelegate(this, "OnClickGetFree"));
        mGetFreeBtn.gameObject.SetActive(false);

        OnRefreshUI();
        InvokeRepeating("OnRefreshUI", 1, 1);

        // Staggered reveal: after 1 s the lock becomes clickable and the mini store opens, after
        // 1.5 s the get-free button may appear.
        Invoke("OnShowMiniStore", 1f);
        Invoke("OnShowGetFree", 1.5f);
    }

    void OnShowMiniStore()
    {
        mLockBtn.GetComponent<BoxCollider>().enabled = true;
        Store.ShowMiniStore(storeType);
    }

    void OnShowGetFree()
    {
        // Get-free appears only when the video feature is enabled; otherwise only the store path
        // is offered.
        if (Common.IsEnableVideoGetFree())
        {
            mGetFreeBtn.gameObject.SetActive(true);
        }
    }

    void OnClickClose()
    {
        Hide(null, true);
    }

    void OnClickLock()
    {
        Store.ShowMiniStore(storeType);
    }

    void OnClickGetFree()
    {
        // The progress panel writes the unlock flag, which the next poll here picks up, closing
        // this panel within about a second of claiming.
        GetFreePanel.Popup(LockKey);
    }

    void OnRefreshUI()
    {
        bool IsPurchased = false;
        // Only Spa, Cosmetic and Nail map to a purchase check; for any other store type only the
        // get-free flag can clear the lock.
        if (storeType == Store.StoreType.Spa)
            IsPurchased = Common.IsSpaPurchased();
        else if (storeType == Store.StoreType.Cosmetic)
            IsPurchased = Common.IsCosmeticPurchased();
        else if (storeType == Store.StoreType.Nail)
            IsPurchased = Common.IsNailPurchased();

        if (IsPurchased || GetFreePanel.IsUnlock(LockKey))
        {
            // Stop polling first so the refresh does not start a second hide while the first is
            // running.
            CancelInvoke("OnRefreshUI");

            Hide(
            () =>
            {
                // Runs in Hide's completion: the callback first, then the panel's own GameObject
                // is destroyed.
                if (eventCallBack != null)
                    eventCallBack();
                Destroy(gameObject);
            }, false);
        }
    }

    void InitImage()
    {
        // The prefab must contain a PopImage child, which draws the picture for the store type.
        PopImage popImage = GetComponentInChildren<PopImage>();
        popImage.InitImage(storeType);
    }
}
/// <summary>
/// Info popup whose buttons are told apart by GameObject name in one shared click handler.
/// </summary>
public class InfoDialog : PopupBoxBase
{
    protected string urlFacebook;

    public static void ShowDialog()
    {
        GameObject obj = Common.InstantiateDump("UI/Base/Prefabs/InfoDialog", GameObject.Find("UI Root"), true);
        obj.GetComponent<InfoDialog>().Show(null, PopupMode.ScaleOutbackWithAlpha);
    }

    /// <summary>
    /// Picks the social-link icon and URL by language: one icon child is shown and the other stays
    /// as the prefab left it.
    /// </summary>
    protected override void SuperAwake()
    {
        base.SuperAwake();

        GameObject ButtonFacebook = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "ButtonFacebook");

        if (GameUtils.IsChinese())
        {
            WJUtils.FindGameObjectByNameInAllChildren(ButtonFacebook, "icon").SetActive(true);
            urlFacebook = "http://studio.example/t+wxhp";
        }
        else
        {
            WJUtils.FindGameObjectByNameInAllChildren(ButtonFacebook, "icon_eng").SetActive(true);
            urlFacebook = "http://www.facebook.com/ExampleStudioGames";
        }
    }

    /// <summary>
    /// Routes on UIButton.current's name, so each button in the prefab must be named exactly as
    /// compared here and must call this method.
    /// </summary>
    public void OnButtonClick()
    {
        string buttonName = UIButton.current.name;

        // The click sound plays for every button, including names that match none of the branches.
        Common.PlaySoundEffect("general:003");

        if (buttonName == "ButtonClose")
        {
            Hide(null, true);
        }
        else if (buttonName == "ButtonFacebook")
        {
            WJUtils.OpenURL(urlFacebook);
        }
        else if (buttonName == "ButtonEmail")
        {
            // SendEMail takes one pipe-joined argument, with the running app's version name
            // appended to the subject.
            WJUtils.SendEMail("contact@studio.example|Feedback about PuppySalon!(Android) V" + WJUtils.GetThisAppVerName());
        }
        else if (buttonName == "ButtonRate")
        {
            WJUtils.PromptForRating("", "If you like this game please rate it to keep free updates coming. Thanks!", "https://play.google.com/store/apps/details?id=com.example.puppysalon");
        }
    }
}
/// <summary>
/// Expanding corner menu: a main button toggles horizontal and vertical child rows that slide out
/// from under it. Outside rows stay visible and shift to make room.
/// </summary>
public class LBPopupMenu : MonoBehaviour
{
    public UIAtlas ButtonAtlas;
    public string ButtonMain;
    public string ButtonMainOpened;

    /// <summary>
    /// 设置横排子菜单按钮
    /// </summary>
    public List<String> ButtonHorizontal;
    /// <summary>
    /// 设置竖排子菜单按钮
    /// </summary>
    public List<String> ButtonVertical;
    /// <summary>
    /// 设置横排外部竖排子菜单按钮
    /// </summary>
    public List<String> ButtonHorizontalOutSide;
    /// <summary>
    /// 设置竖排外部横排子菜单按钮
    /// </summary>
    public List<String> ButtonVerticalOutSide;

    public string ButtonMusic;
    public string ButtonMusicMute;

    public AudioClip ClickAudioClip;
    public GameObject ClickTarget;
    public string ClickTargetMethod;
    public AnimationClip ClickAnimation;

    /// <summary>
    /// Duration in seconds of every open, close and reposition tween.
    /// </summary>
    public float ANIMATION_TIME = 0.2f;
    /// <summary>
    /// (0,0) means position automatically from the main sprite's size; see CreateMainButton.
    /// </summary>
    public Vector2 ButtonPosition = Vector2.zero;
    /// <summary>
    /// Depth of the main button; child buttons get depths counting down from it.
    /// </summary>
    public int ButtonDepth = 500;
    public int ButtonSpace = 10;

    /// <summary>
    /// The most recently woken menu; cleared in OnDestroy only if it still points at this one.
    /// </summary>
    public static LBPopupMenu Current = null;

    private bool m_opened = false;
    private GameObject m_buttonMain;
    private UIButton m_buttonMainUIButton;
    private Vector2 m_buttonSize;
    private Vector2 m_originPosition;
    private GameObject m_buttonMainSprite;
    private GameObject m_buttonMainOpenedSprite;
    private GameObject m_buttonMusicSprite;
    private GameObject m_buttonMusicMuteSprite;

    private GameObject m_verticalOutSideGo;
    private GameObject m_horizontalOutSideGo;

    /// <summary>
    /// Buttons are built before Current is published and before the mute handler is added;
    /// OnDestroy undoes both.
    /// </summary>
    private void Awake()
    {
        InitPopupMenu();

        Current = this;

        WJSound2D.OnMuteCallback += OnMuteCallback;
    }

    private void OnDestroy()
    {
        if (Current == this)
            Current = null;

        WJSound2D.OnMuteCallback -= OnMuteCallback;
    }

    /// <summary>
    /// 创建按钮Go
    /// </summary>
    /// <param name="spriteName"></param>
    /// <returns></returns>
    private GameObject AddButton(String spriteName, int depth, GameObject parent = null)
    {
        // Inner buttons are direct children of the menu, which _OpenMenu, _CloseMenu and
        // RemoveButton rely on when finding them by name.
        parent = (parent == null) ? gameObject : parent;
        var o = WJNGUITools.AddButton(parent, ButtonAtlas, spriteName, depth, this, "OnButtonClick");
        o.GetComponent<UIButton>().hover = Color.white;

        // The clip is stored under "ClickAni", the name OnButtonClick plays; buttons built without
        // a clip never get an Animation.
        if (ClickAnimation)
        {
            var an = o.AddComponent<Animation>();
            an.AddClip(ClickAnimation, "ClickAni");
            an.playAutomatically = false;
        }

        return o;
    }

    /// <summary>
    /// 创建主按钮
    /// </summary>
    private void CreateMainButton()
    {
        m_buttonMain = AddButton(ButtonMain, ButtonDepth);
        m_buttonMainUIButton = m_buttonMain.GetComponent<UIButton>();
        // Looks up the child sprite by the sprite name; its size becomes the step used for every
        // button offset.
        m_buttonMainSprite = m_buttonMain.transform.Find(ButtonMain).gameObject;
        var sprite = m_buttonMainSprite.GetComponent<UISprite>();
        m_buttonSize = new Vector2(sprite.width, sprite.height);
        // Automatic origin is half the sprite size plus 1, going down: a 100×80 sprite gives (51,
        // -41).
        if (ButtonPosition.x == 0 && ButtonPosition.y == 0)
        {
            var x = sprite.width / 2 + 1;
            var y = sprite.height / 2 + 1;
            y = -y;
            m_originPosition = new Vector2(x, y);
        }
        else
        {
            m_originPosition = ButtonPosition;
        }
        m_buttonMain.transform.localPosition = m_originPosition;
        // The opened sprite starts hidden; ToggleMenu swaps it with the normal sprite and
        // retargets the press tween.
        if (!String.IsNullOrEmpty(ButtonMainOpened))
        {
            var sprit2 = WJNGUITools.AddSprite(m_buttonMain, ButtonAtlas, ButtonMainOpened, ButtonDepth);
            m_buttonMainOpenedSprite = sprit2.gameObject;
            m_buttonMainOpenedSprite.SetActive(false);
        }
    }

    /// <summary>
    /// 创建外部横排子按钮集
    /// </summary>
    /// <param name="spriteNames"></param>
    private void CreateHorizontalOutSideButtons(ref List<String> spriteNames)
    {
        // Outside rows get their own container so RemoveButton and the reset methods can walk only
        // their children.
        m_horizontalOutSideGo = NGUITools.AddChild(gameObject);
        m_horizontalOutSideGo.name = "HorizontalOutSide";
        CreateOtherButtons(ref spriteNames, true, m_horizontalOutSideGo);
        ResetHorizontalOutSideButtonsPosition(true);
    }

    /// <summary>
    /// 创建外部竖排子按钮集
    /// </summary>
    /// <param name="spriteNames"></param>
    protected void CreateVerticalOutSideButtons(ref List<String> spriteNames)
    {
        m_verticalOutSideGo = NGUITools.AddChild(gameObject);
        m_verticalOutSideGo.name = "VerticalOutSide";
        CreateOtherButtons(ref spriteNames, true, m_verticalOutSideGo);
        ResetVerticalOutSideButtonsPosition(true);
    }

    /// <summary>
    /// 创建其它子按钮集
    /// </summary>
    /// <param name="spriteNames"></param>
    private void CreateOtherButtons(ref List<String> spriteNames, bool isshowd = false, GameObject parent = null)
    {
        GameObject o;
        // Depth counts down per button: with 500 the first gets 499, then 498, and so on. Each
        // call restarts at ButtonDepth, so different rows reuse the same depths.
        int tempDepth = ButtonDepth;
        foreach (String spriteName in spriteNames)
        {
            tempDepth--;
            o = AddButton(spriteName, tempDepth, parent);
            // Every button starts stacked on the main button's origin; inner ones are hidden until
            // opened.
            o.transform.localPosition = m_originPosition;
            // Only the button whose sprite is ButtonMusic gets the mute overlay, and only when a
            // mute sprite name is set.
            if (spriteName == ButtonMusic && !String.IsNullOrEmpty(ButtonMusicMute))
            {
                m_buttonMusicSprite = o.transform.Find(ButtonMusic).gameObject;
                m_buttonMusicMuteSprite = WJNGUITools.AddSprite(o, ButtonAtlas, ButtonMusicMute, tempDepth).gameObject;
                RefreshMusicButton();
            }
            o.SetActive(isshowd);
        }
    }

    /// <summary>
    /// 菜单按钮响应
    /// </summary>
    private void OnButtonClick()
    {
        if (ClickAudioClip)
        {
            WJSound2D.PlayEffect(ClickAudioClip, false);
        }

        if (ClickAnimation)
        {
            Animation ani = UIButton.current.gameObject.GetComponent<Animation>();
            if (ani)
            {
                ani.Play("ClickAni");
            }
        }

        var tempName = UIButton.current.name;
        // The main button toggles and returns; ToggleMenu sends the target message itself, so it
        // is not sent twice.
        if (tempName == ButtonMain)
        {
            ToggleMenu();
            return;
        }
        if (tempName == ButtonMusic)
        {
            // The sprite swap happens in OnMuteCallback, driven by the sound wrapper's mute event.
            WJSound2D.Mute = !WJSound2D.Mute;
        }
        if (ClickTarget != null && !String.IsNullOrEmpty(ClickTargetMethod))
        {
            // Every other button, music included, is forwarded to the target with this menu as the
            // argument.
            ClickTarget.SendMessage(ClickTargetMethod, this, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Offsets add up, so button i lands at origin + (i+1)·mp: with width 100 and space 10, the
    /// horizontal buttons go to +110, +220, and so on.
    /// </summary>
    private void _OpenMenu(ref List<String> buttonNames, Vector2 mp)
    {
        GameObject button;
        Transform parent = gameObject.transform;
        Vector3 pos = m_originPosition;
        for (int i = 0; i < buttonNames.Count; i++)
        {
            pos.x += mp.x;
            pos.y += mp.y;
            button = parent.Find(buttonNames[i]).gameObject;
            button.SetActive(true);
            // Kills any running close tween, whose completion would otherwise deactivate the
            // button after it reopened.
            button.transform.DOKill();
            button.transform.DOLocalMove(pos, ANIMATION_TIME).SetEase(Ease.OutBack);
        }
    }

    private void _CloseMenu(ref List<String> buttonNames)
    {
        Transform parent = gameObject.transform;
        Vector3 pos = m_originPosition;
        for (int i = 0; i < buttonNames.Count; i++)
        {
            GameObject button = parent.Find(buttonNames[i]).gameObject;
            button.transform.DOKill();
            // Each button slides back to the origin and is hidden only when it arrives; its scale
            // is reset in case a click animation left it changed.
            button.transform.DOLocalMove(pos, ANIMATION_TIME).SetEase(Ease.Linear).OnComplete(delegate
            {
                button.SetActive(false);
                button.transform.localScale = Vector3.one;
            });
        }
    }

    private void _OpenMenu(bool clickCallback)
    {
        var mx = m_buttonSize.x + ButtonSpace;
        var my = m_buttonSize.y + ButtonSpace;
        // Negated so the vertical row grows downward, matching the negative y of the automatic
        // origin.
        my = -my;
        _OpenMenu(ref ButtonHorizontal, new Vector2(mx, 0));
        _OpenMenu(ref ButtonVertical, new Vector2(0, my));
        // Runs after ToggleMenu has flipped m_opened, so the outside rows move for the new state.
        ResetHorizontalOutSideButtonsPosition();
        ResetVerticalOutSideButtonsPosition();
        if (OnOpenMenu != null)
            OnOpenMenu();
    }

    private void _CloseMenu(bool clickCallback)
    {
        _CloseMenu(ref ButtonHorizontal);
        _CloseMenu(ref ButtonVertical);
        ResetHorizontalOutSideButtonsPosition();
        ResetVerticalOutSideButtonsPosition();
        if (OnCloseMenu != null)
            OnCloseMenu();
    }

    private void RefreshMusicButton()
    {
        bool isMute = WJSound2D.Mute;
        if (m_buttonMusicSprite != null && m_buttonMusicMuteSprite != null)
        {
            m_buttonMusicSprite.SetActive(!isMute);
            m_buttonMusicMuteSprite.SetActive(isMute);
        }
    }

    private Vector3 GetHorizontalOutSideButtonPosition(int index)
    {
        Vector3 pos = m_originPosition;
        int inCount = m_opened ? ButtonHorizontal.Count : 0;
        // Skips the inner row when open: 3 inner buttons with width 100 and space 10 put outside
        // index 0 at +440 when open and +110 when closed.
        var mp = (inCount + 1 + index) * (m_buttonSize.x + ButtonSpace);
        pos.x += mp;
        return pos;
    }

    private Vector3 GetVerticalOutSideButtonPosition(int index)
    {
        Vector3 pos = m_originPosition;
        int inCount = m_opened ? ButtonVertical.Count : 0;
        var mp = (inCount + 1 + index) * (m_buttonSize.y + ButtonSpace);
        pos.y -= mp;
        return pos;
    }

    /// <summary>
    /// The immediate form is used once, at creation; later moves tween, with OutBack when opening
    /// and Linear when closing.
    /// </summary>
    private void ResetHorizontalOutSideButtonsPosition(bool immediately = false)
    {
        for (int i = 0; i < m_horizontalOutSideGo.transform.childCount; i++)
        {
            Transform button = m_horizontalOutSideGo.transform.GetChild(i);
            button.DOKill();
            if (immediately)
            {
                button.localPosition = GetHorizontalOutSideButtonPosition(i);
            }
            else
            {
                button.DOLocalMove(GetHorizontalOutSideButtonPosition(i), ANIMATION_TIME).SetEase(m_opened ? Ease.OutBack : Ease.Linear);
            }
        }
    }

    private void ResetVerticalOutSideButtonsPosition(bool immediately = false)
    {
        for (int i = 0; i < m_verticalOutSideGo.transform.childCount; i++)
        {
            Transform button = m_verticalOutSideGo.transform.GetChild(i);
            button.DOKill();
            if (immediately)
            {
                button.localPosition = GetVerticalOutSideButtonPosition(i);
            }
            else
            {
                button.DOLocalMove(GetVerticalOutSideButtonPosition(i), ANIMATION_TIME).SetEase(m_opened ? Ease.OutBack : Ease.Linear);
            }
        }
    }

    private void OnMuteCallback(bool isMute)
    {
        RefreshMusicButton();
    }

    /// <summary>
    /// Raised at the end of _OpenMenu and _CloseMenu, after the open or close tweens have started.
    /// </summary>
    public delegate void EventOpenMenu();
    public event EventOpenMenu OnOpenMenu;

    public delegate void EventCloseMenu();
    public event EventCloseMenu OnCloseMenu;

    /// <summary>
    /// 初始化按钮组
    /// </summary>
    public void InitPopupMenu()
    {
        // Without an atlas or main sprite nothing is built. CreateMainButton must run first
        // because the other builders use its origin and button size.
        if (ButtonAtlas == null || String.IsNullOrEmpty(ButtonMain))
            return;

        CreateMainButton();
        CreateOtherButtons(ref ButtonHorizontal);
        CreateOtherButtons(ref ButtonVertical);
        CreateVerticalOutSideButtons(ref ButtonVerticalOutSide);
        CreateHorizontalOutSideButtons(ref ButtonHorizontalOutSide);
    }

    /// <summary>
    /// 开关菜单
    /// </summary>
    public void ToggleMenu(bool clickCallback = true)
    {
        // UIButton.current is set to the main button for the whole call so the target can read it
        // during SendMessage, then cleared.
        UIButton.current = m_buttonMainUIButton;
        m_opened = !m_opened;
        if (m_buttonMainOpenedSprite != null)
        {
            m_buttonMainSprite.gameObject.SetActive(!m_opened);
            m_buttonMainOpenedSprite.gameObject.SetActive(m_opened);
        }
        if (m_opened)
        {
            if (m_buttonMainOpenedSprite != null)
            {
                // Press tweens follow the visible sprite, so the button keeps animating after the
                // sprite swap.
                m_buttonMainUIButton.tweenTarget = m_buttonMainOpenedSprite.gameObject;
            }
            _OpenMenu(clickCallback);
        }
        else
        {
            if (m_buttonMainOpenedSprite != null)
            {
                m_buttonMainUIButton.tweenTarget = m_buttonMainSprite.gameObject;
            }
            _CloseMenu(clickCallback);
        }

        // A toggle made from code can pass false to skip notifying the target.
        if (clickCallback && ClickTarget != null && !String.IsNullOrEmpty(ClickTargetMethod))
        {
            ClickTarget.SendMessage(ClickTargetMethod, this, SendMessageOptions.DontRequireReceiver);
        }

        UIButton.current = null;
    }

    /// <summary>
    /// 是否打开状态
    /// </summary>
    public bool IsOpened
    {
        get { return m_opened; }
    }

    /// <summary>
    /// 强制打开菜单
    /// </summary>
    /// <param name="clickCallback"></param>
    public void OpenMenu(bool clickCallback = true)
    {
        if (!m_opened)
            ToggleMenu(clickCallback);
    }

    /// <summary>
    /// 强制关闭菜单
    /// </summary>
    /// <param name="clickCallback"></param>
    public void CloseMenu(bool clickCallback = true)
    {
        if (m_opened)
            ToggleMenu(clickCallback);
    }

    /// <summary>
    /// 移除一个按钮
    /// </summary>
    /// <param name="name"></param>
    public void RemoveButton(string name)
    {
        // Inner rows are searched first; the outside lists are checked only if no direct child has
        // that name.
        int pos = ButtonHorizontal.IndexOf(name);
        if (pos != -1)
            ButtonHorizontal.RemoveAt(pos);
        else if ((pos = ButtonVertical.IndexOf(name)) != -1)
            ButtonVertical.RemoveAt(pos);

        Transform button = transform.Find(name);
        if (button != null)
        {
            GameObject.Destroy(button.gameObject);
        }
        else if ((pos = ButtonHorizontalOutSide.IndexOf(name)) != -1)
        {
            ButtonHorizontalOutSide.RemoveAt(pos);
            button = m_horizontalOutSideGo.transform.Find(name);
            if (button != null)
            {
                GameObject.Destroy(button.gameObject);
            }
        }
        else if ((pos = ButtonVerticalOutSide.IndexOf(name)) != -1)
        {
            ButtonVerticalOutSide.RemoveAt(pos);
            button = m_verticalOutSideGo.transform.Find(name);
            if (button != null)
            {
                GameObject.Destroy(button.gameObject);
            }
        }
        // Closing, which tweens and notifies the target by default, runs even when nothing matched
        // the name.
        CloseMenu();
    }
}
