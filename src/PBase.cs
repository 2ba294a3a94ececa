using UnityEngine;

/// <summary>
/// Base of every scene controller. It sits on the scene object named "PBase" and turns the engine
/// messages into hooks: Awake runs SuperAwake, Start runs SuperStart and then OnLoaded, OnDestroy
/// runs SuperDestroy. While the scene lives it hears the reward-video and store events.
/// </summary>
public abstract class PBase : MonoBehaviour
{
    private const string POPUP_MENU_PATH = "UI/Base/Prefabs/PopupMenu";
    private const string SNAPSHOT_PATH = "UI/Base/Prefabs/Snapshot";
    private const string WATERMARK_PATH = "UI/Base/Prefabs/SnapshotWaterMark";
    private const string WATERMARK_TEXTURE_PATH = "UI/Base/Textures/WaterMark";

    /// <summary>
    /// The top-left game menu (children "Goback" and "Photo").
    /// </summary>
    protected GameObject mGameMenu;
    /// <summary>
    /// The popup menu of the main page.
    /// </summary>
    protected PopupMenu mPopupMenu;
    /// <summary>
    /// Watermark template (child "waterTex") drawn onto a snapshot.
    /// </summary>
    protected GameObject mSnapshotWaterMark;
    /// <summary>
    /// Resources path of the watermark texture.
    /// </summary>
    protected string texturePath;
    /// <summary>
    /// The last captured screen.
    /// </summary>
    protected Texture2D captureTex;
    /// <summary>
    /// Parent of the tap effect.
    /// </summary>
    protected GameObject mClickScreenEffect;

    #region Engine messages
    void Awake()
    {
        WJUtils.OnGetFreeRewardVideoClose += OnNotityGetFree;
        Store.OnStorePurchasedCallback += OnNotityPurchased;
        Store.OnHide += OnNotityStoreClose;
        SuperAwake();
    }

    void Start()
    {
        SuperStart();
        OnLoaded();
    }

    void OnDestroy()
    {
        WJUtils.OnGetFreeRewardVideoClose -= OnNotityGetFree;
        Store.OnStorePurchasedCallback -= OnNotityPurchased;
        Store.OnHide -= OnNotityStoreClose;
        SuperDestroy();
    }
    #endregion

    #region Hooks
    protected virtual void SuperAwake()
    {
        mClickScreenEffect = GameObject.Find("UI Root");
    }

    protected virtual void SuperStart()
    {
        ShowAds();
    }

    protected virtual void SuperDestroy()
    {
    }

    /// <summary>
    /// Runs once the scene has started (after SuperStart).
    /// </summary>
    protected virtual void OnLoaded()
    {
    }

    protected abstract PageNumber GetPageNum();

    /// <summary>
    /// The name of the current page ("Main", "P001".., "Photo").
    /// </summary>
    public string QueryCurrentPage()
    {
        return GetPageNum().ToString();
    }
    #endregion

    #region Scenes and menus
    protected void GotoScene(string sceneName, string loadingSceneName)
    {
        LoadingScene.GotoScene(sceneName, loadingSceneName);
    }

    /// <summary>
    /// Creates the game menu under the UI root; its "Goback" button calls OnClickGoback (of the
    /// scene, by name) and its "Photo" button OnClickTakePhoto.
    /// </summary>
    protected GameObject CreateGameMenu(string prefabPath)
    {
        mGameMenu = WJUtils.InstantiatePrefab(prefabPath, GameObject.Find("UI Root"));
        AddMenuButtonClick("Goback", new EventDelegate(this, "OnClickGoback"));
        AddMenuButtonClick("Photo", new EventDelegate(OnClickTakePhoto));
        return mGameMenu;
    }

    private void AddMenuButtonClick(string buttonName, EventDelegate click)
    {
        UIButton button = WJUtils.FindComponent<UIButton>(mGameMenu, buttonName);
        if (button != null)
        {
            button.onClick.Add(click);
        }
    }

    /// <summary>
    /// Creates the popup menu of the main page under the UI root, named "PopupMenu" (SignInManager
    /// finds it by that name); its photo button takes a snapshot.
    /// </summary>
    protected void CreatePopupMenu()
    {
        GameObject menu = WJUtils.InstantiatePrefab(POPUP_MENU_PATH, GameObject.Find("UI Root"));
        menu.name = "PopupMenu";
        mPopupMenu = menu.GetComponent<PopupMenu>();
        if (mPopupMenu != null)
        {
            mPopupMenu.OnClickTakePhoto += OnClickTakePhoto;
        }
    }

    /// <summary>
    /// Turns touch input of the whole scene on or off (the NGUI event cameras).
    /// </summary>
    public void SetSceneTouchEnable(bool enable)
    {
        SetUICameraEnable(UICamera.mainCamera, enable);
        SetUICameraEnable(Camera.main, enable);
    }

    private static void SetUICameraEnable(Camera cam, bool enable)
    {
        UICamera uiCamera = cam == null ? null : cam.GetComponent<UICamera>();
        if (uiCamera != null)
        {
            uiCamera.enabled = enable;
        }
    }
    #endregion

    #region Ads
    /// <summary>
    /// Lays the UI out for the banner; scenes with UI near the banner override it.
    /// </summary>
    protected virtual void AdsUpdate()
    {
    }

    public void HideAds()
    {
        WJUtils.HideAds();
        AdsUpdate();
    }

    protected void ShowAds()
    {
        if (WJUtils.IsAdsRemoved())
        {
            return;
        }
        Common.ShowAdsLastPos();
        AdsUpdate();
    }
    #endregion

    #region Snapshot
    /// <summary>
    /// Creates the snapshot preview (LBSnapshot with its Snapshot buttons) and the watermark
    /// template once.
    /// </summary>
    protected virtual void AutoInitSnapShot()
    {
        if (mSnapshotWaterMark != null)
        {
            return;
        }
        GameObject uiRoot = GameObject.Find("UI Root");
        GameObject snapshot = WJUtils.InstantiatePrefab(SNAPSHOT_PATH, uiRoot);
        Snapshot buttons = snapshot.GetComponentInChildren<Snapshot>();
        if (buttons != null)
        {
            buttons.OnClickClose += OnNotifySnapshotClose;
        }
        mSnapshotWaterMark = WJUtils.InstantiatePrefab(WATERMARK_PATH, uiRoot);
        mSnapshotWaterMark.SetActive(false);
        texturePath = WATERMARK_TEXTURE_PATH;
    }

    /// <summary>
    /// Photo button: takes a snapshot.
    /// </summary>
    protected virtual void OnClickTakePhoto()
    {
        AutoInitSnapShot();
        DoSnapshot();
    }

    /// <summary>
    /// Captures the screen, adds the watermark and shows the result in the preview.
    /// </summary>
    protected virtual void DoSnapshot()
    {
        OnNotifySnapshotBefore();
        Common.PlaySoundEffect("general:009");
        WJUtils.FindComponent<UITexture>(mSnapshotWaterMark, "waterTex").mainTexture = Resources.Load<Texture2D>(texturePath);
        captureTex = WJUtils.CaptureScreen(Camera.main, false);
        WJUtils.AppendWatermarkTemplate(mSnapshotWaterMark, (Texture2D tex2d) =>
        {
            LBSnapshot.Current.ShowSnapshot(captureTex);
            OnNotifySnapshotAfter();
            WJUtils.UmengEvent("useCamera");
        });
    }

    protected virtual void OnNotifySnapshotBefore()
    {
    }

    protected virtual void OnNotifySnapshotAfter()
    {
    }

    /// <summary>
    /// The snapshot preview was closed.
    /// </summary>
    protected virtual void OnNotifySnapshotClose()
    {
    }
    #endregion

    #region Store and reward video
    /// <summary>
    /// A reward video closed (rewarded != 0 when it was watched to the end).
    /// </summary>
    protected virtual void OnNotityGetFree(string getFreeLockKey, int rewarded)
    {
    }

    /// <summary>
    /// A store purchase completed.
    /// </summary>
    protected virtual void OnNotityPurchased()
    {
    }

    /// <summary>
    /// The store closed.
    /// </summary>
    protected virtual void OnNotityStoreClose()
    {
    }
    #endregion
}
