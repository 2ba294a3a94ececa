/*
 * Runs a nail-decorating mini game. On awake it finds the scene roots, spawns the dog and fills
 * camera and item lookups. It also wires the scroll container's item events and the two brush drag
 * objects to handlers in this class. Picked items are routed first by their unlock state and then
 * by their type: Shape rebuilds a finger's nail model, Nail and Texture prepare per-finger paint
 * canvases that brushes draw into and SavePaint bakes into textures, Combination stamps preset
 * textures on all eight fingers, and Diamond fills one of twenty slots. Each distinct item key
 * used adds to a heart progress bar, whose finish event shows the next button. The eight-entry
 * fingernail array is filled by BeginNail, so every painting, shape and combination handler
 * depends on that call having run first.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class P004Scenes : PMiniGame
{
    /// <summary>
    /// Values start at -1 for None, so Clean through Decorate are 0 to 3 and StateCount equals 4,
    /// the number of real states.
    /// </summary>
    public enum E_P004State
    {
        None = -1,
        Clean,
        Wash,
        Nail,
        Decorate,
        StateCount,
    };

    /// <summary>
    /// Static, so its value outlives a single scene instance. While it is true, BeginNail hides the
    /// broken-nail object on every finger and the dirt objects under the first two finger roots.
    /// </summary>
    public static bool isJump = true;

    /// <summary>
    /// Filled in Init from the children of "CameraPos", keyed by child name and holding each
    /// child's local position. Dictionary.Add throws ArgumentException if two children share a
    /// name.
    /// </summary>
    public Dictionary<string, Vector3> cameraPosDic;

    /// <summary>
    /// When set, SuperStart calls BeginNail directly instead of starting the tray container.
    /// </summary>
    public bool Test;
    protected E_P004State mCurState = E_P004State.None;

    /// <summary>
    /// Its world position is projected through the main camera and then the UI camera to give the
    /// end point of the looping hint-finger animation in SetBrushFingerEnable.
    /// </summary>
    public GameObject mTargetFingerPosObj;
    protected GameObject Art_Root;
    protected GameObject UI_Root;
    protected GameObject mSceneCamera;
    protected GameObject Hand_Root;
    protected GameObject mHandSkin;
    protected RandomIdleController randomIdleController;

    protected P004StateMachineBehaviour mStateMachine;
    /// <summary>
    /// One element per finger, indexed 0 to 7 by casting the index to
    /// FingernailManager.E_FingernailType. ChangeFingernailDeco replaces single elements when a
    /// finger's shape changes.
    /// </summary>
    protected FingernailElement[] mFingernailElementArray = new FingernailElement[8];
    protected Material[] mFingerTipMaterials = new Material[8];

    /// <summary>
    /// Keys that have already added progress; CheckGameFinish adds each key once, so picking the
    /// same item again adds nothing to the bar.
    /// </summary>
    protected List<string> mUsedScrollItemNameList;
    protected bool mIsOkBtnShowd = false;

    protected HeartProgressBar mHeartProgressBar;
    /// <summary>
    /// Running sum of the per-key increments, left unclamped. It is clamped only when passed to the
    /// bar, so six distinct keys at 0.167 give 1.002 here and 1.0 on the bar.
    /// </summary>
    protected float progress = 0f;

    // 修饰容器
    protected P004TrayManager mTrayContainer;

    // 摄像机位置
    protected GameObject mCameraPos;

    // 滚动栏
    protected ScrollContainer m_ScrollContainer;

    /// <summary>
    /// Captured from finger01's world position once the scroll container has slid in. Both hint
    /// fingers are snapped back to this point after each move and whenever hints are stopped.
    /// </summary>
    protected Vector3 mFingerOriginPos;
    //next/showtime
    protected bool isShow = false;

    /// <summary>
    /// Maps each scroll tab type to the key of its chosen item, with an empty string meaning
    /// nothing is chosen. The scroll container reads it through QueryScrollItemKeyByType.
    /// </summary>
    protected Dictionary<string, string> mCurItemDic;

    /// <summary>
    /// Holds the latest PaintBrush result; SelectFingernailCanvas resets it to false whenever a new
    /// colour or pattern is picked.
    /// </summary>
    bool mIsCollider = false;


    protected string lastTouchItemKey = string.Empty;
    protected GameObject mBrushRoot;
    protected GameObject mBrush01;
    protected GameObject mBrush02;
    /// <summary>
    /// Sprite of the visible brush: Brush_01 for colour and pattern items, Brush_02 for the clear
    /// items whose keys end in "01". SetBrushActive(null, ...) sets it back to null.
    /// </summary>
    protected UISprite curBrush;
    /// <summary>
    /// The item last selected or dragged out. The brush handlers read its template type and key, so
    /// it must be set before a brush is dragged.
    /// </summary>
    protected ScrollItem curScrollItem;
    /// <summary>
    /// True after SetCombination has overwritten the finger textures. Picking a Nail or Texture
    /// item while it is true calls LoadHand to bring the saved paint back.
    /// </summary>
    protected bool isCombination = false;
    protected GameObject handObject01;
    protected GameObject handObject02;
    public P004Dog mDog;
    /// <summary>
    /// The item tapped while locked or offered for free. The purchase and reward-video
    /// notifications reselect it and then clear the field.
    /// </summary>
    protected ScrollItem mClickLockItem;
    protected GameObject diamondRoot01;
    protected GameObject diamondRoot02;
    //钻石集合
    public Dictionary<int, Diamond> diamondDic = new Dictionary<int, Diamond>();

    /// <summary>
    /// Incremented by both AddDiamond overloads; ReplaceDiamond swaps an existing diamond and
    /// leaves the count as it is.
    /// </summary>
    public int diamondNum = 0;
    public int DiamondNum
    {
        get { return diamondNum; }
        set { diamondNum = value; }
    }

    protected bool isClearBrush = false;
    /// <summary>
    /// Setting false puts the template icons back on both clear items, undoing the null sprite that
    /// OnReturnBackItem sets while the clear brush is active.
    /// </summary>
    public bool IsClearBrush
    {
        get { return isClearBrush; }
        set
        {
            if (value == false)
            {
                if (nailClearItem != null)
                {
                    nailClearItem.mIcon.spriteName = nailClearItem.Template.Icon;
                }
                if (textureClearItem != null)
                {
                    textureClearItem.mIcon.spriteName = textureClearItem.Template.Icon;
                }
            }
            isClearBrush = value;
        }
    }

    /// <summary>
    /// Captured in OnTouchBeginItem the first time "Nail_01" or "Texture_01" is touched; they stay
    /// null until then, which is why the setter checks them.
    /// </summary>
    protected ScrollItem nailClearItem;
    protected ScrollItem textureClearItem;

    /// <summary>
    /// Hint finger inside the scroll container. BeginNail enables it; touching an item or changing
    /// tab disables it; OnChangeTypeScrollView enables it again for types not yet touched, as
    /// recorded in scrollTyprFinger.
    /// </summary>
    protected FingerTip mFingerTip;
    //记录未使用完item类型声明指引
    protected Dictionary<string, bool> scrollTyprFinger;

    protected GameObject finger01;
    protected GameObject finger02;

    protected GameObject mCoinsBox;

    protected IdeaOfBubble mIdleOfBubble;
    /// <summary>
    /// Key of the item the dog's bubble asks for. JudeIsWantBubble sets it to an empty string once
    /// the player picks that item, which ends the reward.
    /// </summary>
    protected string mCurrentBubbleIconKey;
    /// <summary>
    /// True while the open tab is the wanted item's type. Picking a different item of that type
    /// then plays a sound and clears the flag, so the sound plays once per tab visit.
    /// </summary>
    protected bool isShowBubble;
    bool isDragOut = false;
    protected override PageNumber GetPageNum()
    {
        return PageNumber.P004;
    }

    /// <summary>
    /// Order matters: each Init step relies on roots that earlier steps found, and InitBrushRoot
    /// searches under UI_Root, which Init sets.
    /// </summary>
    protected override void SuperAwake()
    {
        base.SuperAwake();
        Singleton<GameProgressData>.Instance.DisFirstPlayNail();
        // Added before Init so that Init's GetComponent<P004TrayManager>() finds it; calling Init
        // first would leave mTrayContainer null.
        gameObject.AddComponent<P004TrayManager>();

        Init();
        InitBrushRoot();
        InitDiamondDic();
        AutoInitRightTopButton();
        AutoInitSnapShot();
        // Resets the stored pattern path for all eight fingers, so LoadHand later starts from the
        // clean texture rather than a previous session's pattern.
        InitData();
    }

    protected override void SuperStart()
    {
        base.SuperStart();
        MainScene.lastScene = "P004";
        AutoInitPlayerCoinsBox(new Vector3(85.2f, -48f, 0f));
        // The lookup follows the coins box setup call. mCoinsBox's "coinsIcon" child is where
        // coins start flying in the Costed branch of OnSelectedItem.
        mCoinsBox = WJUtils.FindGameObjectByNameInAllChildren(UI_Root, "CoinsBox");
        if (Test)
        {
            BeginNail();
        }
        else
        {
            mTrayContainer.BeginTrayContainer();
        }
        HideAds();
    }

    protected override void OnLoaded()
    {
        base.OnLoaded();
        Common.PlaySoundEffect("000:018");
    }

    protected override void OnExit()
    {
        base.OnExit();
    }

    protected override void SuperDestroy()
    {
        base.SuperDestroy();
    }

    //初始化
    protected void Init()
    {
        // GameObject.Find returns null when no active object has the name, and every later lookup
        // in Init dereferences these two roots.
        Art_Root = GameObject.Find("Art");
        UI_Root = GameObject.Find("UI Root");
        // Baseline coin reward for the scene. Granting the dog's wish in JudeIsWantBubble raises
        // it to 1000, and confirming an early exit in OnClickGoback sets it to 0.
        MainScene.getCoin = 600;

        GameObject mDogRoot = WJUtils.FindGameObjectByName(Art_Root, "DogRoot");
        GameObject mPos = WJUtils.FindGameObjectByName(Art_Root, "GeneratePos");
        // Falls back to dog key "1" when no dog key has been stored in the progress data.
        if(GameProgressData.NailDogKey != null)
        {
            mDog = P004Dog.Generate(GameProgressData.NailDogKey, mDogRoot, Art_Root);
        }
        else
        {
            mDog = P004Dog.Generate("1", mDogRoot, Art_Root);
        }
        mDog.gameObject.AddComponent<NGUIEventDelegate>().OnSingleClick += OnClickDog;

        Hand_Root = WJUtils.FindGameObjectByName(Art_Root, "Hand");
        handObject01 = WJUtils.FindGameObjectByName(Hand_Root, "CH_DogHands_01");
        handObject02 = WJUtils.FindGameObjectByName(Hand_Root, "CH_DogHands_02");
        // Each hand has its own "diamondRoot"; GetDiamondDate picks between them by slot number.
        diamondRoot01 = WJUtils.FindGameObjectByNameInAllChildren(handObject01, "diamondRoot");
        diamondRoot02 = WJUtils.FindGameObjectByNameInAllChildren(handObject02, "diamondRoot");
        randomIdleController = this.gameObject.GetComponent<RandomIdleController>();
        mSceneCamera = WJUtils.FindGameObjectByNameInAllChildren(Art_Root, "Camera");

        mCameraPos = WJUtils.FindGameObjectByName(Art_Root, "CameraPos");

        ///////////////////////////////////////////////////摄像机备用位置集合////////////////////////////////////////////////
        cameraPosDic = new Dictionary<string, Vector3>();
        // Copies every child marker's local position so that camera targets can be looked up by
        // name later.
        for (int i = 0; i < mCameraPos.transform.childCount; i++)
        {
            string key = mCameraPos.transform.GetChild(i).name;
            Vector3 value = mCameraPos.transform.GetChild(i).transform.localPosition;
            cameraPosDic.Add(key, value);
        }
        //////////////////////////////////////////////////////////////////////////////////////////////////////////////
        mTrayContainer = GetComponent<P004TrayManager>();

        // Must run before BeginNail, which asks FingernailManager to show fingers and reads its
        // fingerRootList and mFingerRoot.
        FingernailManager.Init(Hand_Root);

        mUsedScrollItemNameList = new List<string>();

        mHeartProgressBar = WJUtils.FindComponent<HeartProgressBar>(UI_Root, "HeartProgressBar");
        // GameFinish is driven only by this bar event, not directly by CheckGameFinish.
        mHeartProgressBar.AddFinish += delegate ()
        {
            Debug.Log("收集了一颗星");
            GameFinish();
        };

        m_ScrollContainer = WJUtils.FindGameObjectByNameInAllChildren(UI_Root,"P004ScrollContainer").GetComponent<ScrollContainer>();
        GameObject mScrollItemTypes = WJUtils.FindGameObjectByNameInAllChildren(m_ScrollContainer.gameObject, "Types");
        mCurItemDic = new Dictionary<string, string>();
        // Only children that carry a ScrollCheckBox register a type key, each starting empty.
        // QueryScrollItemKeyByType uses the indexer, so a type missing here throws
        // KeyNotFoundException.
        for (int i = 0; i < mScrollItemTypes.transform.childCount; i++)
        {
            if (mScrollItemTypes.transform.GetChild(i).GetComponent<ScrollCheckBox>() != null)
            {
                string scrollkey = mScrollItemTypes.transform.GetChild(i).GetComponent<ScrollCheckBox>().ScrollItemKey;
                mCurItemDic[scrollkey] = string.Empty;
            }
        }

        // All scroll item interaction in the scene, from touch and drag through state clicks,
        // reaches the handlers below through these events.
        m_ScrollContainer.OnItemTouchBegin += OnTouchBeginItem;
        m_ScrollContainer.OnItemTouchEnd += OnTouchEndItem;
        m_ScrollContainer.OnItemClick += OnSelectedItem;
        m_ScrollContainer.OnItemDragOut += OnDragOutItem;
        m_ScrollContainer.OnItemDragMove += OnMovingItem;
        m_ScrollContainer.OnItemMoveEnd += OnMovingEnd;
        m_ScrollContainer.OnItemBack += OnReturnBackItem;
        m_ScrollContainer.OnTypeChange += OnTypeChange;//滚动分页class加载
        m_ScrollContainer.ResolveDifferentType += OnLoadDifferentType;//滚动文字class加载
        m_ScrollContainer.OntypeScrollView += OnChangeTypeScrollView;
        m_ScrollContainer.OnItemDragOutAngleChange += OnDragOutItemAngleChange; ;
        m_ScrollContainer.OnQueryItem += QueryScrollItemKeyByType;
        m_ScrollContainer.OnClickBtnShow += ScrollContainerMoveIn;
        m_ScrollContainer.OnClickBtnHide += ScrollContainerMoveOut;
        m_ScrollContainer.OnItemSetAtlas += OnSetScrollItemAtlas;
        
        // The container first tweens to its hide position over 0.3 s, and InitDressType runs only
        // in the completion callback.
        m_ScrollContainer.transform.DOLocalMove(m_ScrollContainer.hidePosition, 0.3f).OnComplete(delegate ()
        {
            m_ScrollContainer.InitDressType();
        });

        mFingerTip = WJUtils.FindComponent<FingerTip>(m_ScrollContainer.gameObject, "finger");
        scrollTyprFinger = new Dictionary<string, bool>();
        // These keys must match the tab type names: OnChangeTypeScrollView reads the dictionary by
        // indexer, which throws for a tab key not listed here.
        scrollTyprFinger.Add("Shape", false);
        scrollTyprFinger.Add("Nail", false);
        scrollTyprFinger.Add("Texture", false);
        scrollTyprFinger.Add("Combination", false);
        scrollTyprFinger.Add("Diamond", false);

        mIdleOfBubble = gameObject.AddComponent<IdeaOfBubble>();
    }

    protected void HideScrollContainer()
    {
        // Hides only the take-back button; the container itself stays where it is.
        m_ScrollContainer.mTakeBackButton.gameObject.SetActive(false);
    }

    protected void InitBrushRoot()
    {
        mBrushRoot = WJUtils.FindGameObjectByNameInAllChildren(UI_Root, "BrushRoot");
        mBrush01 = WJUtils.FindGameObjectByName(mBrushRoot, "Brush_01");
        mBrush02 = WJUtils.FindGameObjectByName(mBrushRoot, "Brush_02");
        // Both brushes share one set of handlers; the handlers tell them apart through the sender.
        DragObject dragObj = mBrush01.GetComponent<DragObject>();
        dragObj.OnTouchBegin += OnBrushTouchBegin;
        dragObj.OnMoving += OnBrushMoving;
        dragObj.OnTouchEnd += OnBrushTouchEnd;
        dragObj = mBrush02.GetComponent<DragObject>();
        dragObj.OnTouchBegin += OnBrushTouchBegin;
        dragObj.OnMoving += OnBrushMoving;
        dragObj.OnTouchEnd += OnBrushTouchEnd;

        // Each brush has its own hint finger child, chosen in SetBrushFingerEnable by comparing
        // the brush with Brush_01.
        finger01 = WJUtils.FindGameObjectByName(mBrush01.gameObject, "finger");
        finger02 = WJUtils.FindGameObjectByName(mBrush02.gameObject, "finger");
    }

    protected void InitData()
    {
        // Writes the clean texture path for keys "Texture0" to "Texture7" under hand id "1001";
        // LoadHand and CleanHand use the same keys.
        for (int i = 0; i < 8; i++)
        {
            Singleton<GameProgressData>.Instance.SetHands("1001", "Texture" + i, "Entities/Characters/Texture/Clean");
        }
    }

    protected void InitDiamondDic()
    {
        // The loop bound 21 gives keys 1 to 20; no key 0 exists, and every slot loop and
        // Random.Range(1, 21) call in the class follows this range.
        for (int i = 1; i < 21; i++)
        {
            diamondDic.Add(i, null);
        }
    }

    protected override void OnNotityGetFree(string getFreeLockKey, int rewarded)
    {
        WJUtils.UmengEvent("watchVideo");
        // The reward key must split into at least four '_' parts. The third and fourth parts are
        // rejoined to form the item key, so "a_b_Nail_05" matches item "Nail_05".
        string[] str = getFreeLockKey.Split('_');
        if (mClickLockItem != null && mClickLockItem.key == (str[2] + "_" + str[3]))
        {
            // Reselection waits 0.3 s and then runs OnSelectedItem with the remembered item before
            // clearing it.
            Schedule.scheduleOnce(gameObject, delegate (float f)
            {
                OnSelectedItem(mClickLockItem);
                mClickLockItem = null;
            }, 0.3f);
        }
    }

    protected override void OnNotityPurchased()
    {
        bool isPurchased = Common.IsInAppPurchased() || Common.IsNailPurchased();

        if (mClickLockItem != null && isPurchased)
        {
            Common.PlaySoundEffect("general:008");
            // The state is forced to Normal before reselecting, so OnSelectedItem takes the
            // painting branch instead of opening the store again.
            mClickLockItem.CurState = ScrollItem.State.Normal;
            m_ScrollContainer.RefreshCurScrollList();
            OnSelectedItem(mClickLockItem);
            mClickLockItem = null;
        }
    }
    //开始指甲画
    public void BeginNail()
    {
        for (int i = 0; i < 8; ++i)
        {
 			// Every finger starts with shape eShape1; ChangeFingernailDeco later swaps single
 			// fingers to other shapes.
 			mFingernailElementArray[i] = FingernailManager.ShowFinger((FingernailManager.E_FingernailType)i, FingernailManager.E_FingernailShape.eShape1);
            if(isJump)
            WJUtils.FindGameObjectByName(FingernailManager.fingerRootList[i], "CH_DogNailbroken").SetActive(false);
        }

        if(isJump)
        {
            WJUtils.FindGameObjectByNameInAllChildren(FingernailManager.mFingerRoot.transform.GetChild(0).gameObject, "location_Dirty").SetActive(false);
            WJUtils.FindGameObjectByNameInAllChildren(FingernailManager.mFingerRoot.transform.GetChild(1).gameObject, "location_Dirty").SetActive(false);
        }

        m_ScrollContainer.mTakeBackButton.gameObject.SetActive(true);

        // The auto-scroll, hint finger, origin capture and bubble all wait until the container has
        // finished sliding in. The origin is read only then so that it matches finger01's resting
        // place.
        ScrollContainerMoveIn(delegate ()
        {
            WJNGUITools.ScrollViewAutoScroll(WJUtils.FindComponent<UIScrollView>(m_ScrollContainer.gameObject, "Types"), 3f);
            WJNGUITools.ScrollViewAutoScroll(WJUtils.FindComponent<UIScrollView>(m_ScrollContainer.gameObject, "ShapeBox"), 3f);
            mFingerTip.EnableTip = true;
            mFingerOriginPos = finger01.transform.position;
            mIdleOfBubble.ShowBubble();
            // The bubble's wanted item is read right after the bubble is shown, so
            // JudeIsWantBubble and OnTypeChange compare against it from here on.
            mCurrentBubbleIconKey = mIdleOfBubble.GetBubbleCurrentIcon();
        }, 0.3f);
        ShowAds();
    }
    //Loaded Hand
    protected void LoadHand()
    {
        isCombination = false;
        for (int i = 0; i < FingernailManager.fingerRootList.Count; i++)
        {
            if (mFingernailElementArray[i].isSaved)
            {
                // isSaved and isSaved_tex are set by SavePaint, so only fingers that have been
                // painted and baked get a texture restored.
                mFingernailElementArray[i].FingerCanvas.CanvasMaterial.SetTexture("_MainTex", mFingernailElementArray[i].saveTexture);
            }
            if (mFingernailElementArray[i].isSaved_tex)
            {
                mFingernailElementArray[i].TextureCanvas.CanvasMaterial.SetTexture("_MainTex", mFingernailElementArray[i].saveTexture_tex);
            }
            string loadPath = Singleton<GameProgressData>.Instance.QueryHands("1001", "Texture" + i);
            if (loadPath != string.Empty)
            {
                Debug.Log("LoadPath: " + loadPath);
                mFingernailElementArray[i].FingerChartlet.SetTexture("_MainTex", Resources.Load<Texture>(loadPath));
            }
        }
    }

    //Clean Hand
    protected void CleanHand()
    {
        // Resets the stored pattern path, deletes persisted texture "Fingernail"+i and clears both
        // canvases and their saved flags for each finger.
        for (int i = 0; i < FingernailManager.fingerRootList.Count; i++)
        {
            Singleton<GameProgressData>.Instance.SetHands("1001", "Texture" + i, "Entities/Characters/Texture/Clean");
            GameUtils.RemoveTextureToPersistent("Fingernail" + i);
            mFingernailElementArray[i].FingerCanvas.Clear();
            mFingernailElementArray[i].isSaved = false;

            mFingernailElementArray[i].TextureCanvas.Clear();
            mFingernailElementArray[i].isSaved_tex = false;
        }
    }

    public void HandAnimatorPlay()
    {
        CustomAnimator ani01 = handObject01.GetComponent<CustomAnimator>();
        CustomAnimator ani02 = handObject02.GetComponent<CustomAnimator>();
        // Random.Range with int arguments excludes the maximum, so the index is 1 or 2. Both hands
        // use the same index so they move together, and when the first hand finishes both switch
        // to animation 100.
        int randomIndex = Random.Range(1, 3);
        ani01.PlayAnimation("hand", randomIndex, delegate (CustomAnimator a) { ani01.PlayAnimation("hand", 100); ani02.PlayAnimation("hand", 100); });
        ani02.PlayAnimation("hand", randomIndex);
    }

    public void OnClickDog(NGUIEventDelegate sender)
    {
        HandAnimatorPlay();
        // Random.Range(10, 12) gives 10 or 11, negated to -10 or -11. Animation 11 follows on
        // completion, and resetting currentTime restarts the dog's random idle countdown.
        mDog.MCustonAnimator.PlayAnimation("spa", Random.Range(10, 12) * -1, delegate (CustomAnimator a) { mDog.MCustonAnimator.PlayAnimation("spa", 11); });
        mDog.randomIdle.currentTime = 0f;
    }

    protected void SetBrushFingerEnable(GameObject brush, bool isEnable)
    {
        // Any brush other than Brush_01, including null, selects finger02; the disable path below
        // ignores the choice and resets both fingers.
        GameObject finger = brush == mBrush01.gameObject ? finger01 : finger02;
        if (isEnable)
        {
            finger.SetActive(false);

            // The target's world point goes through the main camera to the screen and back through
            // the UI camera, giving a UI-space point. z is kept from the origin so the finger
            // stays on the UI plane.
            Vector3 endPos = UnityEngine.Camera.main.WorldToScreenPoint(mTargetFingerPosObj.transform.position);
            endPos = UICamera.mainCamera.ScreenToWorldPoint(endPos);
            endPos.z = mFingerOriginPos.z;

            // Killing by the finger id set below stops any earlier hint loop, so enabling twice
            // does not stack sequences.
            DOTween.Kill(finger);
            Sequence seq = DOTween.Sequence();
            // One pass is a 3 s wait, then three rounds of show, a 2.5 s move, hide and snap back,
            // and a 0.3 s pause: 3 + 3 × 2.8 = 11.4 s. SetLoops(-1) repeats the whole pass, wait
            // included, until killed.
            seq.AppendInterval(3f);
            seq.AppendCallback(delegate () { finger.SetActive(true); });
            seq.Append(finger.transform.DOMove(endPos, 2.5f)).SetEase(Ease.InOutSine);
            seq.AppendCallback(delegate() { finger.SetActive(false) ; finger.transform.position = mFingerOriginPos; });
            seq.AppendInterval(0.3f);
            seq.AppendCallback(delegate () { finger.SetActive(true); });
            seq.Append(finger.transform.DOMove(endPos, 2.5f)).SetEase(Ease.InOutSine);
            seq.AppendCallback(delegate () { finger.SetActive(false); finger.transform.position = mFingerOriginPos; });
            seq.AppendInterval(0.3f);
            seq.AppendCallback(delegate () { finger.SetActive(true); });
            seq.Append(finger.transform.DOMove(endPos, 2.5f)).SetEase(Ease.InOutSine);
            seq.AppendCallback(delegate () { finger.SetActive(false); finger.transform.position = mFingerOriginPos; });
            seq.AppendInterval(0.3f);
            seq.SetLoops(-1);
            seq.SetId(finger);
        }
        else
        {
            // Stopping hides both fingers, kills both sequences and snaps both fingers back to the
            // origin, whichever brush was active.
            finger01.SetActive(false);
            DOTween.Kill(finger01);
            finger01.transform.position = mFingerOriginPos;
            finger02.SetActive(false);
            DOTween.Kill(finger02);
            finger02.transform.position = mFingerOriginPos;
        }
    }

    protected void JudeIsWantBubble(ScrollItem sender)
    {
        string type = sender.Template.Type;
        string key = sender.Template.key;
        // Example: the dog wants "Nail_03" and the bubble is showing. Picking "Nail_05" plays the
        // sound and clears isShowBubble, while picking "Nail_03" grants the wish.
        if (mCurrentBubbleIconKey != string.Empty && type == ScrollItemTemplate.Tem(mCurrentBubbleIconKey).Type)
        {
            if (isShowBubble && key != mCurrentBubbleIconKey)
            {
                Common.PlaySoundEffect("000:002");
                isShowBubble = false;
                Debug.Log("不开心");
            }
        }
        // Clearing the wanted key makes the wish a one-time reward: later picks compare against an
        // empty string, and the type check above is skipped.
        if (key == mCurrentBubbleIconKey)
        {
            mIdleOfBubble.ShowGetWantItemBubble(mCurrentBubbleIconKey);
            Achievement.AddAchievementItemCount("Achi_09", "Achievement_08");
            mCurrentBubbleIconKey = string.Empty;
            mDog.MCustonAnimator.PlayAnimation("spa", Random.Range(10, 12) * -1, delegate (CustomAnimator a) { mDog.MCustonAnimator.PlayAnimation("spa", 11); });
            mDog.randomIdle.currentTime = 0f;
            Common.PlaySoundEffect("general:002");
            Debug.Log("开心");
            MainScene.getCoin = 1000;
        }
    }

    protected bool OnBrushTouchBegin(DragObject sender)
    {
        // Stops every hint while the brush is held; OnBrushTouchEnd starts a hint again for the
        // current brush.
        SetBrushFingerEnable(null,false);
        sender.gameObject.GetComponentInChildren<ParticleSystem>().Play();
        // The brush's TweenPosition is turned off during the drag so it does not move the brush
        // while the player does, and is turned back on at touch end.
        sender.GetComponent<TweenPosition>().enabled = false;
        return false;
    }

    protected bool OnBrushMoving(DragObject sender, Vector2 delta)
    {
        SetBrushFingerEnable(null,false);
        // The brush's "Collision" child marks the painting tip. Its UI world point goes through
        // the UI camera to the screen, then through the main camera at the near clip plane to get
        // the world point the canvases draw at.
        Vector3 mousePos = WJUtils.FindGameObjectByName(sender.gameObject, "Collision").transform.position;
        Vector3 mousePosTran = UICamera.mainCamera.WorldToScreenPoint(mousePos);
        mousePosTran.z = UnityEngine.Camera.main.nearClipPlane;
        mousePosTran = UnityEngine.Camera.main.ScreenToWorldPoint(mousePosTran);

        // curScrollItem must already hold a Nail or Texture item, set when the item was selected
        // or dragged out.
        mIsCollider = PaintBrush(mousePosTran, curScrollItem.Template.Type);
        if (mIsCollider)
        {
            // Progress counts each key once, so continued strokes with the same colour add nothing
            // after the first hit.
            CheckGameFinish(curScrollItem.Template.key, 0.167f);
        }
        return false;
    }

    protected bool OnBrushTouchEnd(DragObject sender)
    {
        Common.StopSoundEffect("004:003");
        sender.gameObject.GetComponentInChildren<ParticleSystem>().Stop();
        sender.GetComponent<TweenPosition>().enabled = true;
        ScrollItemTemplate tempDressObj = curScrollItem.Template;
        // Bakes the stroke into the finger textures when the brush is released, so the next colour
        // picked starts from the painted result.
        SavePaint(tempDressObj.Type);
        SetBrushFingerEnable(curBrush.gameObject, true);
        return false;
    }

    //BrushActive设置
    protected void SetBrushActive(ScrollItem item, bool enable = true)
    {
        // With no item, both brushes get the given enable value; callers pass false to hide them,
        // and hints stop.
        if(item == null)
        {
            //设置画笔消失
            IsClearBrush = false;
            mBrush01.SetActive(enable);
            mBrush02.SetActive(enable);
            curBrush = null;
            SetBrushFingerEnable(null, false);
        }
        else if (item.Template.Type == "Nail" || item.Template.Type == "Texture")
        {
            // Keys ending in "01" are the clear items. They use Brush_02 and set IsClearBrush,
            // while every other colour or pattern uses Brush_01.
            if (!item.Template.key.EndsWith("01"))
            {
                IsClearBrush = false;
                mBrush01.SetActive(enable);
                mBrush02.SetActive(!enable);
                curBrush = mBrush01.GetComponent<UISprite>();
                string pixPrefix = item.Template.Type == "Nail" ? "color_prop"/*模版命名不统一*/ : "paper_prop";
                // The brush sprite follows the item index minus one, padded to two digits: a Nail
                // item at index 4 gives "color_prop03", and a Texture item at index 12 gives
                // "paper_prop11".
                curBrush.spriteName = pixPrefix + (item.index-1).ToString().PadLeft(2, '0');
                SetBrushFingerEnable(mBrush01,true);
            }
            else
            {
                IsClearBrush = true;
                mBrush02.SetActive(enable);
                mBrush01.SetActive(!enable);
                curBrush = mBrush02.GetComponent<UISprite>();

                SetBrushFingerEnable(mBrush02, true);
            }
        }
        else
        {

        }
    }

    protected void SetPanel(UIPanel panelIcon)
    {
        // The passed panel is always replaced by BrushRoot's UIPanel, so callers pass null. The
        // widget is moved only if the brush currently belongs to a panel.
        panelIcon = mBrushRoot.GetComponent<UIPanel>();
        if (curBrush.panel != null)
        {
            curBrush.panel.RemoveWidget(curBrush);
            curBrush.panel = panelIcon;
            curBrush.panel.AddWidget(curBrush);
        }
    }
    //ScrollContainer的交互
    protected void OnTouchBeginItem(ScrollItem sender)
    {
        mFingerTip.EnableTip = false;
        // Marks the type as touched, so OnChangeTypeScrollView no longer shows the hint for that
        // tab.
        scrollTyprFinger[sender.Template.Type] = true;

        // Disables the ScrollContainer component while an item is being touched.
        m_ScrollContainer.enabled = false;
        if (sender.key == "Nail_01")
        {
            nailClearItem = sender;
        }
        if (sender.key == "Texture_01")
        {
            textureClearItem = sender;
        }

        SetBrushFingerEnable(null, false);
    }

    protected void ClickPaintbrush()
    {
    }

    protected void OnTouchEndItem(ScrollItem sender)
    {
        if(curBrush != null)
        {
            // Starts the hint for the current brush again when the item touch ends, if a brush is
            // visible.
            SetBrushFingerEnable(curBrush.gameObject, true);
        }
    }

    protected void OnSelectedItem(ScrollItem sender)
    {
        string type = sender.Template.Type;
        DressupTemplate dressTemp = DressupTemplate.Tem(sender.Template.key);
        // Normal, New and Selected items are applied. Locked, GetFree and Costed items start an
        // unlock flow that reselects the item once it succeeds.
        switch (sender.CurState)
        {
            case ScrollItem.State.Normal:
            case ScrollItem.State.New:
                JudeIsWantBubble(sender);//气泡提示判断
                if (sender.Template.IsPaintbrush)
                {
                    // Each sound is started only if it is not already playing, so quick repeated
                    // taps do not stack the same effect.
                    if (!Common.IsPlaySoundEffect("general:010"))
                    {
                        Common.PlaySoundEffect("general:010");
                    }
                }
                else if(sender.Template.Type == "Shape")
                {
                    if (!Common.IsPlaySoundEffect("004:004"))
                    {
                        Common.PlaySoundEffect("004:004");
                    }
                }
                else
                {
                    if (!Common.IsPlaySoundEffect("004:009"))
                    {
                        Common.PlaySoundEffect("004:009");
                    }
                }

                // Recorded before the type handlers run, because the Shape path's
                // ChangeFingernailDeco passes mCurItemDic[type] to CheckGameFinish.
                mCurItemDic[type] = sender.Template.key;
                if (type == "Nail" || type == "Texture")
                {
                    if (isCombination)
                    {
                        Debug.Log("Clean Hand____________");
                        isCombination = false;
                        LoadHand();
                    }
                }
                if (type == "Shape")
                {
                    RandomLoadShape(sender);
                }
                if (sender.Template.IsPaintbrush)
                {
                    // The canvases are prepared with the new target texture before the brush
                    // appears, so the first stroke already paints the picked colour or pattern.
                    SelectFingernailCanvas(dressTemp.ResName, sender.Template.Type);
                    SetBrushActive(sender, true);
                }
                if (type == "Combination")
                {
                    SetCombination(sender);
                }
                if (type == "Diamond")
                {
                    GetDiamondDate(sender);
                }

                // Only this branch updates curScrollItem; the Selected branch below keeps the
                // previous value.
                curScrollItem = sender;
                break;
            // Tapping an already selected item plays the same sound and runs the shape, wish and
            // diamond logic again. A Combination item toggles: if its textures are on, LoadHand
            // restores the paint, otherwise they are stamped again.
            case ScrollItem.State.Selected:
                JudeIsWantBubble(sender);//气泡提示判断
                if (sender.Template.IsPaintbrush)
                {
                    if (!Common.IsPlaySoundEffect("general:010"))
                    {
                        Common.PlaySoundEffect("general:010");
                    }
                }
                else if (sender.Template.Type == "Shape")
                {
                    if (!Common.IsPlaySoundEffect("004:004"))
                    {
                        Common.PlaySoundEffect("004:004");
                    }
                }
                else
                {
                    if (!Common.IsPlaySoundEffect("004:009"))
                    {
                        Common.PlaySoundEffect("004:009");
                    }
                }
                mCurItemDic[type] = sender.Template.key;

                if (type == "Shape")
                {
                    RandomLoadShape(sender);
                }
                if (type == "Nail" || type == "Texture")
                {
                    if (isCombination)
                    {
                        Debug.Log("Clean Hand____________");
                        isCombination = false;
                        LoadHand();
                    }
                }
                if (type == "Combination")
                {
                    Debug.Log("scrollItem Selected.");
                    if (isCombination)
                    {
                        LoadHand();
                    }
                    else
                    {
                        SetCombination(sender);
                    }
                }
                if (type == "Diamond")
                {
                    GetDiamondDate(sender);
                }
                break;
            case ScrollItem.State.Locked:
                // Remembered so that OnNotityPurchased can select it once the store reports a
                // purchase.
                mClickLockItem = sender;
                Store.ShowMainStore();
                WJUtils.UmengEvent("ItemsIn", "ItemsIn_");
                break;
            case ScrollItem.State.GetFree:
                // Remembered for OnNotityGetFree, which matches the finished video's key against
                // this item's key.
                sender.isLockState = true;
                mClickLockItem = sender;
                WJUtils.PlayGetFreeRewardVideo(sender.GetFreeKey, true);
                break;
            case ScrollItem.State.Costed:
                // The second callback blocks touches and flies coins from the coin icon to the
                // item with the cost negated. Once they land it re-enters OnSelectedItem with the
                // same item, so the branch taken then depends on the item's refreshed state.
                CostCoinDialog.ShowCostCoinDialog(sender.Template.key, "P004", delegate () {
                    m_ScrollContainer.RefreshCurScrollList();
                }, delegate ()
                {
                    m_ScrollContainer.SetTouchDisable();
                    FlyCoins.CreateCoins(WJUtils.FindGameObjectByNameInAllChildren(mCoinsBox, "coinsIcon").transform.position, sender.transform.position, -sender.Template.Costed, Vector3.one, UI_Root, delegate () {
                        m_ScrollContainer.SetTouchEnable();
                        m_ScrollContainer.RefreshCurScrollList();
                        OnSelectedItem(sender);
                    });
                });
                break;
            default:
                break;
        }
        // The list is refreshed after every case, so state and selection marks stay current even
        // when nothing was applied.
        m_ScrollContainer.RefreshCurScrollList();
    }

    protected void OnChangerToCanMakeUp()
    {
    }

    protected void OnDragOutItemAngleChange(ScrollItem sender)
    {
    }

    protected void OnDragOutItem(ScrollItem sender)
    {
        // Dragging out selects the item and also attaches the brush to the dragged icon, so
        // painting happens while the icon is being moved.
        string type = sender.Template.Type;
        switch (sender.CurState)
        {
            case ScrollItem.State.Normal:
            case ScrollItem.State.New:
                JudeIsWantBubble(sender);//气泡提示判断
                curScrollItem = sender;
                TouchDiamond.SetEnable(false);
                // Diamond touch stays off for the whole drag; OnMovingEnd turns it back on only
                // when a Diamond item is dropped.
                isDragOut = true;
                mCurItemDic[type] = sender.Template.key;
                DressupTemplate dressTemp02 = DressupTemplate.Tem(sender.Template.key);
                if (sender.Template.IsPaintbrush)
                {
                    // OnSelectedItem already prepares the canvases and brush; the same two calls
                    // run again here before the brush is taken out of its panel and parented under
                    // the icon.
                    OnSelectedItem(sender);
                    SelectFingernailCanvas(dressTemp02.ResName, sender.Template.Type);
                    SetBrushActive(sender, true);
                    SetBrushFingerEnable(null, false);
                    curBrush.GetComponent<TweenPosition>().enabled = false;

                    SetPanel(null);
                    curBrush.transform.parent = sender.mIcon.transform;
                    curBrush.transform.localPosition = Vector3.zero;

                    // Its DragObject is disabled while it rides on the icon, so the brush's own
                    // drag handlers cannot fire. OnMovingEnd enables it again after tweening the
                    // brush home.
                    curBrush.GetComponent<DragObject>().enabled = false;

                    // Clear items show no Bg sprite; other items show their icon as a
                    // pixel-perfect Bg behind the brush while dragging.
                    if (sender.key != "Nail_01" && sender.key != "Texture_01")
                    {
                        UISprite bg = WJUtils.FindComponent<UISprite>(sender.gameObject, "Bg");
                        bg.gameObject.SetActive(true);
                        bg.spriteName = sender.Template.Icon;
                        bg.MakePixelPerfect();
                    }
                }
                if (type == "Combination")
                {
                    SetCombination(sender);
                }
                break;
            case ScrollItem.State.Selected:
                JudeIsWantBubble(sender);//气泡提示判断
                curScrollItem = sender;
                TouchDiamond.SetEnable(false);
                isDragOut = true;
                mCurItemDic[type] = sender.Template.key;
                DressupTemplate dressTemp01 = DressupTemplate.Tem(sender.Template.key);
                if (sender.Template.IsPaintbrush)
                {
                    OnSelectedItem(sender);
                    SelectFingernailCanvas(dressTemp01.ResName, sender.Template.Type);
                    SetBrushActive(sender, true);
                    SetBrushFingerEnable(null, false);
                    curBrush.GetComponent<TweenPosition>().enabled = false;

                    SetPanel(null);
                    curBrush.transform.parent = sender.mIcon.transform;
                    curBrush.transform.localPosition = Vector3.zero;

                    curBrush.GetComponent<DragObject>().enabled = false;

                    if (sender.key != "Nail_01" && sender.key != "Texture_01")
                    {
                        UISprite bg = WJUtils.FindComponent<UISprite>(sender.gameObject, "Bg");
                        bg.gameObject.SetActive(true);
                        bg.spriteName = sender.Template.Icon;
                        bg.MakePixelPerfect();
                    }
                }
                if (type == "Combination")
                {
                    Debug.Log("scrollItem Selected.");
                    if (isCombination)
                    {
                        LoadHand();
                    }
                    else
                    {
                        SetCombination(sender);
                    }
                }
                break;
            // LevelLimit and Costed items do nothing when dragged out, and a locked item opens the
            // Nail mini store without being remembered for reselection.
            case ScrollItem.State.LevelLimit:
                break;
            case ScrollItem.State.Locked:
                Store.ShowMiniStore(Store.StoreType.Nail);
                break;
            case ScrollItem.State.GetFree:
                sender.isLockState = true;
                WJUtils.PlayGetFreeRewardVideo(sender.GetFreeKey, true);
                break;
            case ScrollItem.State.Costed:
                break;
            default:
                break;
        }
        m_ScrollContainer.RefreshCurScrollList();
    }

    protected void OnMovingItem(ScrollItem sender, Vector3 collisionPos)
    {
        string type = sender.Template.Type;
        // collisionPos is a UI world point; projecting it to the screen and setting z to the main
        // camera's near clip plane lets one point drive both the raycast and the canvas drawing.
        Vector3 mousePos = UICamera.mainCamera.WorldToScreenPoint(collisionPos);
        mousePos.z = UnityEngine.Camera.main.nearClipPlane;

        if (type == "Shape")
        {
            Ray ray = UnityEngine.Camera.main.ScreenPointToRay(mousePos);
            RaycastHit hitInfo;
            // Only colliders whose name contains "CH_DogNail" count as nails.
            if (Physics.Raycast(ray, out hitInfo) && hitInfo.collider.name.Contains("CH_DogNail"))
            {
                //记录射线打到的GameObject
                GameObject hitObject = hitInfo.collider.gameObject;
                Vector3 hitPos = hitInfo.normal;
                //记录服饰表相应key的ResName
                DressupTemplate dressTemp = DressupTemplate.Tem(sender.Template.key);
                string HitObjExt = hitObject.name;
                if (HitObjExt.StartsWith("CH_DogNail"))
                {
                    // The finger number is the second '_' part of the hit collider's grandparent
                    // name, minus one: a grandparent named "X_3" selects array index 2.
                    string nailIndex = hitObject.transform.parent.parent.gameObject.name.Split('_')[1];
                    GameObject newObj = hitObject;
                    ChangeFingernailDeco(type, int.Parse(nailIndex) - 1, newObj, dressTemp.ResName);
                }
            }
        }
        else if (type == "Nail" || type == "Texture")
        {
            SetBrushFingerEnable(null, false);
            // Stops the hints and starts the item icon's particle effect while the item is moved
            // over the hand.
            sender.mIcon.gameObject.GetComponentInChildren<ParticleSystem>().Play();

            Ray ray = UnityEngine.Camera.main.ScreenPointToRay(mousePos);
            mousePos = UnityEngine.Camera.main.ScreenToWorldPoint(mousePos);

            RaycastHit hitInfo;
            //Physics.Raycast方法返回射线检测是否打中物体的bool
            if (Physics.Raycast(ray, out hitInfo) && hitInfo.collider.name.Contains("CH_DogNail"))
            {
                // Paints only while the ray hits a nail; PaintBrush itself tries every finger
                // canvas at the point.
                mIsCollider = PaintBrush(mousePos, type);
                if (mIsCollider)
                {
                    CheckGameFinish(sender.Template.key, 0.167f);
                }
            }
        }
    }

    protected bool OnMovingEnd(ScrollItem sender, Vector3 collisionPos)
    {
        Common.StopSoundEffect("004:003");

        // For brush items the stroke is baked first, then the brush is parented back under
        // BrushRoot and tweened over 0.3 s to local (-6, 234, 0). Drag, tween and hint are turned
        // back on only when that move completes.
        if (sender.Template.IsPaintbrush)
        {
            SavePaint(sender.Template.Type);
            HandAnimatorPlay();
            mBrushRoot.SetActive(true);

            curBrush.transform.parent = mBrushRoot.transform;
            curBrush.GetComponentInChildren<ParticleSystem>().Stop();
            curBrush.transform.DOLocalMove(new Vector3(-6f, 234f, 0f), 0.3f).OnComplete(delegate ()
            {
                curBrush.gameObject.SetActive(true);
                curBrush.GetComponent<DragObject>().enabled = true;
                curBrush.GetComponent<TweenPosition>().enabled = true;
                SetBrushFingerEnable(curBrush.gameObject, true);
            });
        }

        // A diamond is placed only if the drop point is over a nail. Diamond touch is enabled
        // again after every drop, hit or miss.
        if (sender.Template.Type == "Diamond")
        {
            Vector3 mousePosTran = UICamera.mainCamera.WorldToScreenPoint(collisionPos);
            mousePosTran.z = UnityEngine.Camera.main.nearClipPlane;
            Ray ray = UnityEngine.Camera.main.ScreenPointToRay(mousePosTran);
            mousePosTran = UnityEngine.Camera.main.ScreenToWorldPoint(mousePosTran);

            RaycastHit hitInfo;
            //Physics.Raycast方法返回射线检测是否打中物体的bool
            if (Physics.Raycast(ray, out hitInfo) && hitInfo.collider.name.Contains("CH_DogNail"))
            {
                CheckGameFinish(sender.key, 0.167f);
                Debug.Log("Instance diamond!!!!");
                Vector3 hitPos = hitInfo.point;
                // The diamond is turned so its forward axis follows the surface normal at the hit
                // point.
                Vector3 hitFaceDir = hitInfo.normal;//当前面所朝向
                // The diamond root is found under the hit collider's great-grandparent, and the
                // collider's grandparent is passed as the finger, so the hand hierarchy must keep
                // these depths.
                GameObject rootObj = WJUtils.FindGameObjectByName(hitInfo.transform.parent.parent.parent.gameObject, "diamondRoot");
                AddDiamond(sender, hitPos, Quaternion.LookRotation(hitFaceDir), rootObj, hitInfo.collider.transform.parent.parent.gameObject);
            }
            TouchDiamond.SetEnable(true);
        }
        return (false);
    }

    protected void OnReturnBackItem(ScrollItem sender)
    {
        // A clear item returning to the list while the clear brush is active loses its icon
        // sprite; setting IsClearBrush to false restores it.
        if (sender.key == "Nail_01" || sender.key == "Texture_01")
        {
            if (isClearBrush)
            {
                sender.mIcon.spriteName = null;
            }
        }
    }

    protected void OnTypeChange(string typeString)
    {
        // Nail and Texture tabs forget their chosen item on entry, and every tab hides both
        // brushes.
        if (typeString == "Nail" || typeString == "Texture")
        {
            mCurItemDic[typeString] = string.Empty;
            SetBrushActive(null, false);
        }
        else
        {
            SetBrushActive(null, false);
        }

        // Diamond touch is enabled only on the Diamond tab, so placed diamonds react to touch only
        // there.
        if(typeString == "Diamond")
        {
            TouchDiamond.SetEnable(true);
        }
        else
        {
            TouchDiamond.SetEnable(false);
        }

        mFingerTip.EnableTip = false;
        // The bubble appears only when the new tab holds the wanted item's type, and isShowBubble
        // tracks that for JudeIsWantBubble.
        if (mCurrentBubbleIconKey != string.Empty && typeString == ScrollItemTemplate.Tem(mCurrentBubbleIconKey).Type)
        {
            mIdleOfBubble.ShowBubble(mIdleOfBubble.GetBubbleCurrentIcon());
            isShowBubble = true;
        }
        else
        {
            isShowBubble = false;
        }
    }

    protected void OnLoadDifferentType(ScrollItem sender)
    {
        // The Bg sprite is placed where the Icon sits and hidden; OnDragOutItem shows it for
        // non-clear paint items.
        GameObject bg = WJUtils.FindGameObjectByName(sender.gameObject, "Bg");
        bg.transform.localPosition = WJUtils.FindGameObjectByName(sender.gameObject, "Icon").transform.localPosition;
        bg.SetActive(false);
    }

    protected string QueryScrollItemKeyByType(string itemTypeStr)
    {
        // Uses the indexer, so a type not registered in Init throws KeyNotFoundException.
        return mCurItemDic[itemTypeStr];
    }

    protected void OnChangeTypeScrollView(ScrollCheckBox scrollCheckBox)
    {
        Vector3 fingerPos = mFingerTip.transform.localPosition;
        // For tabs whose items have not been touched yet, the hint finger moves to y 535 for Nail
        // and Texture and to y 655 for the others, keeping x and z.
        if(scrollTyprFinger[scrollCheckBox.ScrollItemKey] == false)
        {
            if (scrollCheckBox.ScrollItemKey == "Nail" || scrollCheckBox.ScrollItemKey == "Texture")
            {
                mFingerTip.transform.localPosition = new Vector3(fingerPos.x, 535f, fingerPos.z);
            }
            else
            {
                mFingerTip.transform.localPosition = new Vector3(fingerPos.x, 655f, fingerPos.z);
            }
            mFingerTip.EnableTip = true;
        }
    }

    protected void PlayFinishedSound()
    {

    }

    //设置指甲贴图
    protected void ChangeFingernailDeco(string type, int fingerType, GameObject hitObject, string resName)
    {
        if (type == "Shape")
        {
            // A finger is rebuilt only if its nail object's name does not already end with the
            // resource name, so dragging over a nail that has the shape does nothing but animate
            // and count progress.
            if (!hitObject.name.EndsWith(resName))
            {
                Common.PlaySoundEffect("004:004");
                // The resource name must parse as an integer; resource "3" gives shape value 2 in
                // the cast below.
                int index = int.Parse(resName) - 1;
                // ShowFinger returns a fresh element, so the baked paint, saved flags and pattern
                // texture are taken from the old element first and copied onto the new one.
                Texture2D saveTex = null;
                if (mFingernailElementArray[fingerType].isSaved)
                {
                    saveTex = mFingernailElementArray[fingerType].saveTexture;
                }
                Texture2D saveTex_tex = null;
                if (mFingernailElementArray[fingerType].isSaved_tex)
                {
                    saveTex_tex = mFingernailElementArray[fingerType].saveTexture_tex;
                }
                Texture tempTexture = mFingernailElementArray[fingerType].FingerChartlet.GetTexture("_MainTex");
                mFingernailElementArray[fingerType] = FingernailManager.ShowFinger((FingernailManager.E_FingernailType)fingerType, (FingernailManager.E_FingernailShape)index);
                if (saveTex != null)
                {
                    mFingernailElementArray[fingerType].FingerCanvas.CanvasMaterial.SetTexture("_MainTex", saveTex);
                    mFingernailElementArray[fingerType].saveTexture = saveTex;
                    mFingernailElementArray[fingerType].isSaved = true;
                }
                if (saveTex_tex != null)
                {
                    mFingernailElementArray[fingerType].TextureCanvas.CanvasMaterial.SetTexture("_MainTex", saveTex_tex);
                    mFingernailElementArray[fingerType].saveTexture_tex = saveTex_tex;
                    mFingernailElementArray[fingerType].isSaved_tex = true;
                }
                mFingernailElementArray[fingerType].FingerChartlet.SetTexture("_MainTex", tempTexture);
                mFingernailElementArray[fingerType].ParticleObject.GetComponentInChildren<ParticleSystem>().Play();
            }
            HandAnimatorPlay();
            CheckGameFinish(mCurItemDic[type], 0.167f);
        }
        else if (type == "Texture")
        {
            // The pattern is set only when it differs from the current one. The path is saved so
            // that LoadHand can restore it after a combination.
            Texture tex2D = Resources.Load<Texture>(resName);
            Texture tempTex = mFingernailElementArray[fingerType].FingerChartlet.GetTexture("_MainTex");
            if (tempTex != tex2D)
            {
                mFingernailElementArray[fingerType].FingerChartlet.SetTexture("_MainTex", tex2D);
                Common.PlaySoundEffect("");
            }
            CheckGameFinish(mCurItemDic[type], 0.167f);
            Singleton<GameProgressData>.Instance.SetHands("1001", "Texture" + fingerType, resName);
        }
        else
        {

        }

    }
    //选择画笔颜色，使对应的画笔手生效，画笔手生效后每根指甲对应一个手画画布对象
    protected void SelectFingernailCanvas(string resName, string type)
    {
        // Clears each finger's dirty flag and sets the chosen layer's base texture to its last
        // bake, so new strokes go on top of earlier paint. It then points the layer at the new
        // target texture and clears its draw layer.
        for (int i = 0; i < 8; ++i)
        {
            mFingernailElementArray[i].isDirty = false;
            if (type == "Nail")
            {
                Texture2D saveTex = null;
                if (mFingernailElementArray[i].isSaved)
                {
                    saveTex = mFingernailElementArray[i].saveTexture;
                    mFingernailElementArray[i].FingerCanvas.CanvasMaterial.SetTexture("_MainTex", saveTex);
                }
                else
                {
                }
                mFingernailElementArray[i].FingerCanvas.SetTargetTexture(resName);
                mFingernailElementArray[i].FingerCanvas.Clear();
            }
            else
            {
                Texture2D saveTex_tex = null;
                if (mFingernailElementArray[i].isSaved_tex)
                {
                    saveTex_tex = mFingernailElementArray[i].saveTexture_tex;
                    mFingernailElementArray[i].TextureCanvas.CanvasMaterial.SetTexture("_MainTex", saveTex_tex);
                }
                else
                {
                }
                mFingernailElementArray[i].TextureCanvas.SetTargetTexture(resName);
                mFingernailElementArray[i].TextureCanvas.Clear();
            }
        }
        mIsCollider = false;
    }

    protected bool PaintBrush(Vector3 collisionWorldPos, string dressTypeStr)
    {
        bool isCollider = false;
        bool isNail = dressTypeStr == "Nail" ? true : false;
        // Draws at the point on all eight canvases of the chosen layer; each canvas whose
        // DrawPoint returns true marks its finger dirty.
        for (int i = 0; i < 8; ++i)
        {
            XMCanvas canvas = isNail ? mFingernailElementArray[i].FingerCanvas : mFingernailElementArray[i].TextureCanvas;

            // The paint sound is started only if it is not already playing, so a stroke keeps one
            // sound running; the brush handlers stop it at the end.
            if (canvas.DrawPoint(collisionWorldPos, Color.red, Vector2.one * 5))
            {
                if (!Common.IsPlaySoundEffect("004:003")) 
                {
                    Common.PlaySoundEffect("004:003");
                }
                isCollider = true;
                mFingernailElementArray[i].isDirty = true;
            }
        }
        return isCollider;
    }

    protected void SetWater(bool flag)
    {

    }
    //保存指甲画布
    protected void SavePaint(string dressTypeStr)
    {
        // For each finger it renders the canvas base texture through the save shader, together
        // with the canvas target and draw textures, into a temporary render texture of the base
        // size. It then reads the result back into that finger's save texture.
        Material saveMaterial = new Material(Shader.Find("Custom/CanvasCleanEffectSave"));
        if (dressTypeStr == "Nail" || dressTypeStr == "Texture")
        {
            bool isNail = dressTypeStr == "Nail" ? true : false;
            for (int i = 0; i < 8; ++i)
            {
                XMCanvas canvas = isNail ? mFingernailElementArray[i].FingerCanvas : mFingernailElementArray[i].TextureCanvas;
                saveMaterial.SetTexture("_MainTex", canvas.CanvasMaterial.GetTexture("_MainTex"));
                saveMaterial.SetTexture("_TargetTex", canvas.CanvasMaterial.GetTexture("_TargetTex"));
                saveMaterial.SetTexture("_DrawTex", canvas.CanvasMaterial.GetTexture("_DrawTex"));
                saveMaterial.SetFloat("_BeginDraw", 1);
                Texture maintex = canvas.CanvasMaterial.GetTexture("_MainTex");
                // The active render texture is stored here and set back after the read, so
                // rendering elsewhere keeps its target.
                RenderTexture tempRT = RenderTexture.active;
                RenderTexture renderTex = new RenderTexture(maintex.width, maintex.height, 0, RenderTextureFormat.ARGB32);
                renderTex.Create();
                RenderTexture.active = renderTex;
                GL.PushMatrix();
                // LoadPixelMatrix(0, width, height, 0) sets up pixel coordinates in which the draw
                // rectangle covers the whole render texture.
                GL.LoadPixelMatrix(0f, renderTex.width, renderTex.height, 0f);
                Graphics.DrawTexture(new Rect(0f, 0f, maintex.width, maintex.height), maintex, saveMaterial);
                GL.PopMatrix();
                Texture2D saveTex = isNail ? mFingernailElementArray[i].saveTexture : mFingernailElementArray[i].saveTexture_tex;
                // ReadPixels copies from RenderTexture.active, which is why the temporary texture
                // must be active at this point. The save texture must already exist and be at
                // least the render texture's size.
                saveTex.ReadPixels(new Rect(0f, 0f, renderTex.width, renderTex.height), 0, 0, false);
                saveTex.anisoLevel = 4;
                saveTex.Apply();
                RenderTexture.active = tempRT;
                renderTex.Release();
                // The temporary render texture is released and destroyed for each finger, and the
                // material is destroyed once after the loop.
                Destroy(renderTex);
                if (isNail)
                {
                    mFingernailElementArray[i].isSaved = true;
                }
                else
                {
                    mFingernailElementArray[i].isSaved_tex = true;
                }
            }
        }
        Destroy(saveMaterial);

    }
    //Saved and Save Hand
    protected void SaveFingerMakeUp()
    {
        for (int i = 0; i < 8; i++)
        {
            if (mFingernailElementArray[i].isSaved)
            {
                // Nail paint and pattern bakes are written under separate names, "Fingernail"+i
                // and "Fingernail_t"+i.
                GameUtils.SaveTextureToPersistent(mFingernailElementArray[i].saveTexture, "Fingernail" + i);
            }
            if (mFingernailElementArray[i].isSaved_tex)
            {
                GameUtils.SaveTextureToPersistent(mFingernailElementArray[i].saveTexture_tex, "Fingernail_t" + i);
            }
        }
    }
    //Nail Char Effect
    protected void SetCombination(ScrollItem sender)
    {
        isCombination = true;
        HandAnimatorPlay();
        CheckGameFinish(sender.key, 0.167f);
        string ResName = DressupTemplate.Tem(sender.key).ResName;
        for (int i = 0; i < 8; i++)
        {
            GameObject shapeObj = null;
            GameObject nailShapeObj = null;
            nailShapeObj = mFingernailElementArray[i].ShapeObject;
            shapeObj = nailShapeObj.transform.parent.parent.gameObject;
            // The suffix comes from the finger number in the grandparent name: 4 and 8 give "a", 3
            // and 7 give "b", 2 and 6 give "c", 1 and 5 give "d". Matching fingers on both hands
            // load the same texture, ResName + "a" and so on; any other number is used as the
            // suffix unchanged.
            string last = shapeObj.name.Split('_')[1];
            if (last == "4" || last == "8")
            {
                last = "a";
            }
            else if (last == "3" || last == "7")
            {
                last = "b";
            }
            else if (last == "2" || last == "6")
            {
                last = "c";
            }
            else if (last == "1" || last == "5")
            {
                last = "d";
            }
            Texture tex = Resources.Load<Texture>(ResName + last);
            mFingernailElementArray[i].FingerChartlet.SetTexture("_MainTex", tex);
            // Both canvas bases are reset to fixed textures and cleared, so earlier strokes are
            // hidden while the combination is on; LoadHand brings the baked paint back.
            mFingernailElementArray[i].FingerCanvas.CanvasMaterial.SetTexture("_MainTex", Resources.Load<Texture>("Entities/DressUp/Texture/CH_DogNailbroken_02_d"));
            mFingernailElementArray[i].TextureCanvas.CanvasMaterial.SetTexture("_MainTex", Resources.Load<Texture>("Entities/Characters/Texture/Clean"));
            mFingernailElementArray[i].TextureCanvas.Clear();
            mFingernailElementArray[i].FingerCanvas.Clear();
        }

        GameObject sceneCenterObj = WJUtils.FindGameObjectByName(UI_Root, "Screen_Center");
        ParticleSystem[] fire = sceneCenterObj.GetComponentsInChildren<ParticleSystem>();
        // Plays every particle system under "Screen_Center" each time a combination is applied.
        foreach (ParticleSystem fireParticle in fire)
        {
            fireParticle.Play();
        }
    }
    //Randome Nail Shape
    protected void RandomLoadShape(ScrollItem sender)
    {
        string ResName = DressupTemplate.Tem(sender.key).ResName;
        bool checkBool = true;
        for (int i = 0; i < 8; i++)
        {
            // Returns early if every finger already has the shape. Without that check the random
            // search below could never end.
            if (!mFingernailElementArray[i].ShapeObject.name.EndsWith(ResName))
            {
                checkBool = false;
            }
        }
        if (checkBool)
        {
            return;
        }

        // Random.Range(0, 8) gives 0 to 7. The search repeats until it finds a finger without the
        // shape, so each tap converts one more finger: with seven done it repeats until the last
        // finger is drawn.
        int randomeIndex = UnityEngine.Random.Range(0, 8);
        while (mFingernailElementArray[randomeIndex].ShapeObject.name.EndsWith(ResName))
        {
            randomeIndex = UnityEngine.Random.Range(0, 8);
        }

        string[] randomeNailShapeSubStrs = mFingernailElementArray[randomeIndex].ShapeObject.transform.parent.parent.gameObject.name.Split('_');
        ChangeFingernailDeco(sender.Template.Type, int.Parse(randomeNailShapeSubStrs[1]) - 1, mFingernailElementArray[randomeIndex].ShapeObject, DressupTemplate.Tem(sender.key).ResName);
    }

    protected void ScrollContainerMoveIn(ED_Void callback = null, float delay = 0.3f)
    {
        isShow = true;
        // The callback runs after the container has shown, and then the take-back button is
        // revealed.
        m_ScrollContainer.Show(delegate ()
        {
            if (callback != null)
            {
                callback();
            }
            m_ScrollContainer.mTakeBackButton.gameObject.SetActive(true);
        }, 0.3f);
    }

    protected void ScrollContainerMoveOut(ED_Void callback = null, float delay = 0.3f)
    {
        // Clears isShow and hides the container over 0.3 s.
        isShow = false;
        m_ScrollContainer.Hide(delegate () {
        }, 0.3f);
    }

    protected void OnSetScrollItemAtlas(ScrollItem sender)
    {
        string key = sender.Template.key;
        // The two clear items take their icon and Bg sprites from the General atlas, centred in
        // the item.
        if (key == "Nail_01" || key == "Texture_01")
        {
            sender.mIcon.atlas = Resources.Load<UIAtlas>("UI/Atlas/General");
            sender.mIcon.transform.localPosition = Vector3.zero;

            UISprite bg = WJUtils.FindComponent<UISprite>(sender.gameObject, "Bg");
            bg.atlas = Resources.Load<UIAtlas>("UI/Atlas/General");
            bg.transform.localPosition = Vector3.zero;
        }
    }

    //游戏功能完成度判断和完成之后的操作
    public void CheckGameFinish(string scrollItemKey, float value = 0.167f)
    {
        // Progress grows only for keys not seen before and only while mIsOkBtnShowd is false. Five
        // keys give 0.835 and a sixth gives 1.002, which the bar receives clamped as 1.0.
        if (!mUsedScrollItemNameList.Contains(scrollItemKey))
        {
            mUsedScrollItemNameList.Add(scrollItemKey);
            if (!mIsOkBtnShowd)
            {
                progress = progress + value;
                mHeartProgressBar.ChangeValue(Mathf.Clamp(progress,0f,1f));
                if(mHeartProgressBar.GetCurProgressBarValue() >= 0.90f)
                {
                }
            }
        }
    }
    protected void GameFinish()
    {
        // Flags the nail part as finished with a coin reward, records two achievements and shows
        // the next button.
        GameProgressData.nailHaveCoin = true;
        GameProgressData.NailFinish = true;

        Achievement.AddAchievementItemCount("Achi_05", "Achievement_03");
        Achievement.AddAchievementItemCount("Achi_07", "Achievement_06");

        nextButton.SetActive(true);
    }

    protected void GoToAR()
    {
        OnClickNextBtn();
    }

    protected override void DoSnapshot()
    {
        // The game menu and the top screen bar are hidden before the capture and shown again in
        // the watermark callback.
        OnNotifySnapshotBefore();

        Common.PlaySoundEffect("general:009");

        WJUtils.FindComponent<UITexture>(mSnapshotWaterMark, "waterTex").mainTexture = Resources.Load<Texture2D>(texturePath);
        // The screen is captured through the main camera after the watermark texture is assigned;
        // the snapshot is shown only once AppendWatermarkTemplate calls back.
        captureTex = WJUtils.CaptureScreen(UnityEngine.Camera.main, false);
        WJUtils.AppendWatermarkTemplate(mSnapshotWaterMark, delegate (Texture2D tex2d)
        {
            LBSnapshot.Current.ShowSnapshot(captureTex);
            Common.ShowParticles("Particles/general/general_Shot", UI_Root, 5f, false);

            OnNotifySnapshotAfter();
            WJUtils.UmengEvent("useCamera");
        }, 0.1f, -10);
    }

    protected override void OnNotifySnapshotBefore()
    {
        base.OnNotifySnapshotBefore();
        mGameMenu.SetActive(false);
        WJUtils.FindGameObjectByName(UI_Root, "Screen_Top").SetActive(false);
    }

    protected override void OnNotifySnapshotAfter()
    {
        base.OnNotifySnapshotAfter();
        mGameMenu.SetActive(true);
        WJUtils.FindGameObjectByName(UI_Root, "Screen_Top").SetActive(true);

    }

    protected override void OnNotifySnapshotClose()
    {
        base.OnNotifySnapshotClose();
    }

    protected override void OnClickNextBtn()
    {
        // Stops the hints and hides the next button so it cannot be pressed again. It then saves
        // the dog name and "Nail" as the state for the photo scene.
        SetBrushFingerEnable(null, false);
        nextButton.SetActive(false);
        Singleton<GameProgressData>.Instance.SaveTakePhotoStateDogKey(string.Empty + mDog.name);
        Singleton<GameProgressData>.Instance.SaveEnterPhotoSceneLastStete("Nail");

        Common.PlaySoundEffect("general:012");
        Common.ShowParticles("Particles/general/general_Showtime04", UI_Root, -1f, false);
        mDog.MCustonAnimator.PlayAnimation("spa", 77, delegate (CustomAnimator a) { mDog.MCustonAnimator.PlayAnimation("spa", 11, delegate (CustomAnimator b) { }); });
        // The scene change waits 3 s so the dog animation and particles can play first.
        Schedule.scheduleOnce(gameObject, delegate (float a)
        {
            GotoScene("Photo", "LoadingScene");
        }, 3f);
    }

    protected override void OnClickGoback()
    {
        WJUtils.UmengEvent("gameBackFree", "P004");
        Common.PlaySoundEffect("general:003");
        
        // With progress at or below 0.95 the player must confirm leaving, and confirming sets the
        // coin reward to 0. Five items (0.835) ask for confirmation, while six (1.002) leave at
        // once.
        if (progress <= 0.95f)
        {
            PromptBoard.ShowDialog("home_004", delegate ()
            {
                MainScene.getCoin = 0;
                base.OnClickGoback();
            });
        }
        else
        {
            base.OnClickGoback();
        }
    }

    protected void AddDiamond(ScrollItem sender, Vector3 pos, Quaternion quaternion, GameObject root, GameObject finger)
    {
        // Refuses once the count is above 20, playing a sound instead.
        if (diamondNum > 20)
        {
            Common.PlaySoundEffect("general:014");
            Debug.Log("钻石已达上限");
            return;
        }

        string resName = DressupTemplate.Tem(sender.key).ResName;
        Common.PlaySoundEffect("004:004");
        GameObject newObj = WJUtils.InstantiatePrefab(resName, root);
        newObj.transform.position = pos;
        newObj.transform.rotation = quaternion;
        Common.ShowParticles("Particles/P004_Nailshop/P004_Diamond01", newObj, 2f);
        // The finger number is the second '_' part of the finger object's name, and the Diamond
        // gets twice that number: a finger named "X_3" gives 6.
        int fingerIndex = int.Parse(finger.name.Split('_')[1]);
        Diamond diamond = new Diamond(newObj, fingerIndex * 2, root, false);
        diamondNum++;
    }

    protected void AddDiamond(ScrollItem sender, Vector3 pos, Vector3 roa, GameObject root, int allIndex)
    {
        // Places a diamond from the position table in local space under the hand root and stores
        // it in its slot, so GetDiamondDate treats the slot as taken.
        string resName = DressupTemplate.Tem(sender.key).ResName;
        GameObject newObj = WJUtils.InstantiatePrefab(resName, root);
        newObj.transform.localPosition = pos;
        newObj.transform.localEulerAngles = roa;
        int fingerIndex = RandomIntToFingerIndex(allIndex);
        Common.ShowParticles("Particles/P004_Nailshop/P004_Diamond01", newObj, 2f);
        Diamond diamond = new Diamond(newObj, allIndex, root, true);
        diamondDic[allIndex] = diamond;
        diamondNum++;
    }
    //判断是否可以摆放钻石，并AddDiamond()
    protected void GetDiamondDate(ScrollItem sender)
    {
        int randomeFingerIndex = 0;
        bool hasSpace = false;
        // Finds whether any of slots 1 to 20 is free before drawing random slots.
        for(int i = 1; i < 21; i++)
        {
            if(diamondDic[i] == null)
            {
                hasSpace = true;
                break;
            }
        }
        if (hasSpace)
        {
            // This loop always ends because hasSpace proved at least one slot is null.
            randomeFingerIndex = UnityEngine.Random.Range(1, 21);
            while (diamondDic[randomeFingerIndex] != null)
            {
                randomeFingerIndex = UnityEngine.Random.Range(1, 21);
            }
        }
        // The count check comes after the slot search. When every slot is taken, an existing
        // diamond is swapped for the new type instead of a new one being placed.
        if (diamondNum > 20 || !hasSpace)
        {
            Debug.Log("钻石已达上限");
            ReplaceDiamond(sender);
            return;
        }
        // The table entry has the form "x+y+z*rx+ry+rz": "0.1+0.2+0.3*0+90+0" gives local position
        // (0.1, 0.2, 0.3) and local rotation (0, 90, 0).
        string randomeFinger = GetRandomFinger(sender.key, randomeFingerIndex);
        string[] randomeFingerArray = randomeFinger.Split('*');

        Vector3 pos = Vector3.zero;
        Vector3 roa = Vector3.zero;

        string[] posArray = randomeFingerArray[0].Split('+');
        pos = new Vector3((float)double.Parse(posArray[0]),(float)double.Parse(posArray[1]), (float)double.Parse(posArray[2]));
        string[] rotationArray = randomeFingerArray[1].Split('+');
        roa = new Vector3((float)double.Parse(rotationArray[0]), (float)double.Parse(rotationArray[1]), (float)double.Parse(rotationArray[2]));

        // Slots 1 to 10 go under the first hand's diamond root and slots 11 to 20 under the
        // second.
        GameObject rootObj = randomeFingerIndex <= 10 ? diamondRoot01 : diamondRoot02;
        AddDiamond(sender, pos,roa, rootObj, randomeFingerIndex);
    }
    //替换已摆上的钻石，钻石表现为闪光替换随机指头手指位置及角度由随机表决定
    protected void ReplaceDiamond(ScrollItem sender)
    {
        bool hasDiamond = false;
        // Checks that at least one slot is taken, which keeps the random search for a taken slot
        // below from running forever.
        for (int i = 1; i < 21; i++)
        {
            if( diamondDic[i] != null)
            {
                hasDiamond = true;
            }
        }
        if (hasDiamond)
        {
            int replaceIndex = UnityEngine.Random.Range(1, 21);
            while (diamondDic[replaceIndex] == null)
            {
                replaceIndex = UnityEngine.Random.Range(1, 21);
            }
            string resName = DressupTemplate.Tem(sender.key).ResName;
            // The new diamond takes the old one's parent and local position and rotation, with
            // unit scale. The stored Diamond keeps the old finger index and root, then the old
            // object is destroyed.
            GameObject replaceObj = WJUtils.InstantiatePrefab(resName);
            Diamond diamondDestory = diamondDic[replaceIndex];
            replaceObj.transform.parent = diamondDestory.diaObj.transform.parent;
            replaceObj.transform.localPosition = diamondDestory.diaObj.transform.localPosition;
            replaceObj.transform.localRotation = diamondDestory.diaObj.transform.localRotation;
            replaceObj.transform.localScale = Vector3.one;

            diamondDic[replaceIndex] = new Diamond(replaceObj, diamondDestory.fingerIndex, diamondDestory.root, true);

            Common.ShowParticles("Particles/P004_Nailshop/P004_Diamond01", replaceObj, 2f);
            Destroy(diamondDestory.diaObj);
        }
    }

    /// <summary>
    /// Frees a slot so GetDiamondDate can fill it again.
    /// </summary>
    public void RemoveDiamondDic(int index)
    {
        diamondDic[index] = null;
    }

    /// <summary>
    /// Maps slot numbers to finger numbers: 1–2 to 1, 3–5 to 2, 6–8 to 3, 9–10 to 4, 11–12 to 8,
    /// 13–15 to 7, 16–18 to 6 and 19–20 to 5. Slot 14 gives 7, and values outside 1 to 20 give 0.
    /// </summary>
    protected int RandomIntToFingerIndex(int randomeIndex)
    {
        if (randomeIndex <= 2)
        {
            return 1;
        }
        if (randomeIndex <= 5)
        {
            return 2;
        }
        if (randomeIndex <= 8)
        {
            return 3;
        }
        if (randomeIndex <= 10)
        {
            return 4;
        }
        if (randomeIndex <= 12)
        {
            return 8;
        }
        if (randomeIndex <= 15)
        {
            return 7;
        }
        if (randomeIndex <= 18)
        {
            return 6;
        }
        if (randomeIndex <= 20)
        {
            return 5;
        }
        return 0;
    }

    protected string GetRandomFinger(string key, int index)
    {
        // Indexes 1 to 19 pick their matching table field; every other value, 20 included, returns
        // finger20.
        if (index == 1)
        {
            return RandomDiamondTemplate.Tem(key).finger01;
        }
        else if (index == 2)
        {
            return RandomDiamondTemplate.Tem(key).finger02;
        }
        else if (index == 3)
        {
            return RandomDiamondTemplate.Tem(key).finger03;
        }
        else if (index == 4)
        {
            return RandomDiamondTemplate.Tem(key).finger04;
        }
        else if (index == 5)
        {
            return RandomDiamondTemplate.Tem(key).finger05;
        }
        else if (index == 6)
        {
            return RandomDiamondTemplate.Tem(key).finger06;
        }
        else if (index == 7)
        {
            return RandomDiamondTemplate.Tem(key).finger07;
        }
        else if (index == 8)
        {
            return RandomDiamondTemplate.Tem(key).finger08;
        }
        else if (index == 9)
        {
            return RandomDiamondTemplate.Tem(key).finger09;
        }
        else if (index == 10)
        {
            return RandomDiamondTemplate.Tem(key).finger10;
        }
        else if (index == 11)
        {
            return RandomDiamondTemplate.Tem(key).finger11;
        }
        else if (index == 12)
        {
            return RandomDiamondTemplate.Tem(key).finger12;
        }
        else if (index == 13)
        {
            return RandomDiamondTemplate.Tem(key).finger13;
        }
        else if (index == 14)
        {
            return RandomDiamondTemplate.Tem(key).finger14;
        }
        else if (index == 15)
        {
            return RandomDiamondTemplate.Tem(key).finger15;
        }
        else if (index == 16)
        {
            return RandomDiamondTemplate.Tem(key).finger16;
        }
        else if (index == 17)
        {
            return RandomDiamondTemplate.Tem(key).finger17;
        }
        else if (index == 18)
        {
            return RandomDiamondTemplate.Tem(key).finger18;
        }
        else if (index == 19)
        {
            return RandomDiamondTemplate.Tem(key).finger19;
        }
        else
        {
            return RandomDiamondTemplate.Tem(key).finger20;
        }
    }

    protected void OnGUI()
    {
        // Only when MainScene.isGUI is set, a button turns off in-app purchases through
        // WJUtils.SetIapDisabled, adds 1000 coins and refreshes the item list.
        if (MainScene.isGUI)
        {
            if (GUI.Button(new Rect(50, 400, 100, 50), new GUIContent("解锁Nail")))
            {
                WJUtils.SetIapDisabled(true);
                Singleton<GameProgressData>.Instance.ChangeCoins(1000);
                m_ScrollContainer.RefreshCurScrollList();
            }
        }
    }
}
