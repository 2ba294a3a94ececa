/*
 * Builds and runs a tabbed, scrollable item picker. Each ScrollCheckBox under the "Types" child
 * becomes a tab keyed by its ScrollItemKey, and every template in
 * InitStaticDic.mScrollItemTempleteDic whose Type matches that key is spawned as a ScrollItem on
 * the tab's TargetPage. Awake collects the tabs and subscribes to reward, purchase and store-close
 * notifications; Start loads game data, starts spawning and wires the take-back button. Tab
 * clicks, purchases, reward callbacks and a one-second timer all end in RefreshCurScrollList,
 * which recomputes item states for the current tab only. Show and Hide tween the whole container
 * between two positions.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Children named Types, ItemsBoxs, button_takeback (with arrow_show and arrow_hide inside it) and
/// TouchBack are looked up by name during Awake and Start, so the prefab hierarchy has to provide
/// them.
/// </summary>
public class ScrollContainer : MonoBehaviour
{
    // 用于UI显示(含建模、2D)使用，用于给父容器设置变化数据用
    public string ScrollItemPrefabPath = string.Empty;
    /// <summary>
    /// Local position of slot 0 on every page. In single-row layout, item n sits at ItemOffset + n
    /// * ItemSpace along the scroll direction.
    /// </summary>
    public Vector3 ItemOffset = Vector3.zero;
    /// <summary>
    /// Passed unchanged to ScrollItem.Generate for every item that is spawned or inserted.
    /// </summary>
    public Vector2 ItemDragValue = Vector2.zero;
    /// <summary>
    /// Distance between neighbouring slots. For example, with ItemSpace 120 and a horizontal page,
    /// slot 3 lands at ItemOffset + (360, 0, 0).
    /// </summary>
    public float ItemSpace;
    /// <summary>
    /// Read only by SetItemList. InsertScrollItem and RemoveScrollItem always use single-row
    /// spacing, whatever this is set to.
    /// </summary>
    public bool isSingleRow = true;
    [Header("第二列的相对于第一列的位置")]
    public Vector3 SecondRowOffset = Vector3.zero;

    [HideInInspector]
    public ContainerState curState;
    [Header("ScrollContainer 显示的位置")]
    public Vector3 showPosition = Vector3.zero;
    public Ease mShowEase = Ease.OutCubic;
    public float mShowDuration = 1.0f;
    [Header("ScrollContainer 隐藏的位置")]
    public Vector3 hidePosition = Vector3.zero;
    public Ease mHideEase = Ease.OutCubic;
    public float mHideDuration = 1.0f;
    /// <summary>
    /// Overwritten in SuperStart by the child named button_takeback, so any value assigned in the
    /// Inspector is replaced.
    /// </summary>
    public UIButton mTakeBackButton;

    [Header("显示区域的上下边界")]
    public Transform mTopTran;
    public Transform mBottomTran;

    /// <summary>
    /// Replaced in SuperStart by the child named TouchBack. It is switched on while the Show or
    /// Hide tween runs, and SetTouchEnable and SetTouchDisable toggle it directly.
    /// </summary>
    public GameObject mTouchBackCollider;

    /// <summary>
    /// Each item relays its events through lambdas that read these fields at the moment an event
    /// fires, so assigning a handler after the items exist still takes effect.
    /// </summary>
    public ScrollItem.EventNormal OnItemTouchBegin;  // 鼠标接触模型时
    public ScrollItem.EventNormal OnItemTouchEnd;    // 鼠标接触离开模型时
    public ScrollItem.EventNormal OnItemClick;      // 鼠标点击模型时
    public ScrollItem.EventNormal OnItemDragOut;    // 拖动模型超过最大移动距离时触发     
    public ScrollItem.EventMoving OnItemDragMove;    // 拖动模型过程中触发 
    /// <summary>
    /// The handler's bool result is returned to the item; when no handler is set, the item receives
    /// false.
    /// </summary>
    public ScrollItem.EventCollision OnItemMoveEnd;    // 拖动模型松手那一刻触发 
    public ScrollItem.EventNormal OnItemBack;    // 拖动模型未放到指定场景等物体上触发
    public ScrollItem.EventNormal OnItemDragOutAngleChange;    // 拖动模型角度改变时触发
    public ScrollItem.EventNormal OnItemSetAtlas;    // 设置传入的进度表格
    /// <summary>
    /// Called with the new tab key each time a tab click gets past the early return in
    /// OnClickTypeBtn.
    /// </summary>
    public BtnTypeEvent OnTypeChange;
    public BtnTypeScroll OntypeScrollView;

    protected GameObject arrow_show;
    protected GameObject arrow_hide;

    /// <summary>
    /// Maps each tab key to its checkbox. A duplicate ScrollItemKey among the Types children makes
    /// Dictionary.Add throw in InitCheckBoxes.
    /// </summary>
    protected Dictionary<string, ScrollCheckBox> mLocationCheckBoxes;
    /// <summary>
    /// Maps each tab key to the items of that tab. InitItems creates the lists empty, and
    /// SetItemList fills them one frame later.
    /// </summary>
    protected Dictionary<string, List<ScrollItem>> mLocationScrollItems;
    /// <summary>
    /// Key of the tab that RefreshCurScrollList and StopParticlesOutView work on. It stays empty
    /// until InitItems picks the first key.
    /// </summary>
    protected string mCurItemType = string.Empty;
    protected UIScrollView mTypesScrollView;
    /// <summary>
    /// MoveComplete branches on whether this key is empty.
    /// </summary>
    protected string mNewCheckBoxKey = string.Empty;
    /// <summary>
    /// Counter from InitItems that MoveComplete divides by the tab count to get a scroll fraction
    /// for the tab bar.
    /// </summary>
    protected int mNewCheckBoxIndex;
    /// <summary>
    /// Position counter from InitItems that MoveComplete divides by the item count to get a scroll
    /// fraction for the page.
    /// </summary>
    protected int mNewItemIndex;
    /// <summary>
    /// GetFree key from the latest reward callback. ResetItemState plays the unlock effect only for
    /// the item with this key, then clears it.
    /// </summary>
    protected string mPlayGetFreeKey = string.Empty;


    /// <summary>
    /// ResetItemState asks this for the key of the item in use on a tab and marks the matching item
    /// Selected.
    /// </summary>
    public event QueryScrollItemKeyByType OnQueryItem;
    /// <summary>
    /// Gives the current level, which is compared with each item's LevelCondition. With no
    /// subscriber, level limits are not applied at all.
    /// </summary>
    public event QueryCurLevel OnQueryLevel;

    #region Awake Update OnDestroy
    private void Awake()
    {
        SuperAwake();
    }

    private void Start()
    {
        SuperStart();
    }

    private void OnDestroy()
    {
        SuperDestroy();
    }
    #endregion

    /// <summary>
    /// Progress is saved on every enable as well as on destroy, so it is written again each time
    /// the container is reactivated.
    /// </summary>
    private void OnEnable() {
        // 防止由于触发LowMemory，导致退出游戏非正常保存
        Singleton<GameProgressData>.Instance.SaveGameData();
    }

    #region Modify
    #region component event 组件事件

    // 组件加载时的方法
    protected virtual void SuperAwake()
    {
        // The tab scroll view and the tab dictionary are built in Awake, so both are ready before
        // Start's InitItems iterates them.
        InitTypeScrollView();
        InitCheckBoxes();

        // 获得免费资源
        WJUtils.OnGetFreeRewardVideoClose += OnNotityGetFree;

        // 购买资源
        Store.OnStorePurchasedCallback += OnNotityPurchased;

        // 关闭Store
        Store.OnHide += OnNotityStoreClose;
    }
    // 第一次Update前执行一次的回调方法
    protected virtual void SuperStart()
    {
        // Game data is initialised before the items are built because every refresh reads
        // new-badge and coin-purchase flags from it.
        Singleton<GameProgressData>.Instance.InitGameData();
        // Templates are loaded once into a static dictionary; any later container finds it already
        // filled and reuses it.
        if (InitStaticDic.mScrollItemTempleteDic == null)
        {
            InitStaticDic.SetScrollItemplete();
        }
        // Only starts the spawning coroutines; the items themselves appear one frame later.
        InitItems();
        // Re-evaluating states once a second also covers the items SetItemList adds after
        // InitItems. StopParticlesOutView runs ten times a second.
        InvokeRepeating("RefreshCurScrollList", 1, 1);
        InvokeRepeating("StopParticlesOutView", 1, 0.1f);

        // The button's click handler is bound by method name through an NGUI EventDelegate.
        mTakeBackButton = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "button_takeback").GetComponent<UIButton>();
        mTakeBackButton.onClick.Add(new EventDelegate(this, "OnClickTakeBackBtn"));
        // The arrows are optional: Show and Hide only switch them when both were found.
        arrow_show = WJUtils.FindGameObjectByNameInAllChildren(mTakeBackButton.gameObject, "arrow_show");
        arrow_hide = WJUtils.FindGameObjectByNameInAllChildren(mTakeBackButton.gameObject, "arrow_hide");

        mTouchBackCollider = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "TouchBack");
    }
    // 对象被销毁之前放到方法
    protected virtual void SuperDestroy()
    {
        WJUtils.OnGetFreeRewardVideoClose -= OnNotityGetFree;
        Store.OnStorePurchasedCallback -= OnNotityPurchased;
        Store.OnHide -= OnNotityStoreClose;
        // 退出时保存游戏数据
        Singleton<GameProgressData>.Instance.SaveGameData();
    }
    #endregion component event 组件事件
    #endregion Modify

    public string CurItemType
    {
        get { return mCurItemType; }
    }


    public Dictionary<string, List<ScrollItem>> LocationScrollItems
    {
        get { return mLocationScrollItems; }
    }

    public event EventNormal ResolveDifferentType;


    public event ClickTakeBackBtn OnClickBtnShow;
    public event ClickTakeBackBtn OnClickBtnHide;

    // 存放CheckBox，当CheckBox逻辑走完时，发送事件通知，设置相对应的滚动v层
    // 设置CheckBox滚动层
    #region CheckBot

    protected void InitCheckBoxes()
    {
        // Every page starts fully transparent and inactive; OnClickTypeBtn activates a page the
        // first time its tab is chosen.
        mLocationCheckBoxes = new Dictionary<string, ScrollCheckBox>();
        GameObject types = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Types");
        for (int i = 0; i < types.transform.childCount; i++)
        {
            ScrollCheckBox checkbox = types.transform.GetChild(i).GetComponent<ScrollCheckBox>();
            if (checkbox != null)
            {
                // Children without a ScrollCheckBox are skipped. The tab key is the checkbox's
                // ScrollItemKey, which must match template Type values for items to appear.
                mLocationCheckBoxes.Add(checkbox.ScrollItemKey, checkbox);
                checkbox.TargetPage.GetComponent<UIPanel>().alpha = 0;
                checkbox.TargetPage.SetActive(false);
                checkbox.TargetPage.GetComponent<UIScrollView>().Press(false);
                // Every tab click goes to OnClickTypeBtn.
                checkbox.OnClick += new ScrollCheckBox.EventScrollCheckBox(OnClickTypeBtn);
            }
        }
    }
    #endregion CheckBot

    // 设置滚动视图CheckBox视图层

    protected void InitTypeScrollView()
    {
        // Scroll view holding the tabs. MoveComplete scrolls it, and InsertScrollItem and
        // RemoveScrollItem take their slot direction from its movement.
        mTypesScrollView = WJUtils.FindComponent<UIScrollView>(gameObject, "Types");
    }

    #region ScrollItem
    protected virtual void InitItems()
    {
        // Only the first child of ItemsBoxs decides the layout direction, and that direction is
        // used for every page.
        UIScrollView sv = WJUtils.FindGameObjectByName(gameObject, "ItemsBoxs").transform.GetChild(0).GetComponent<UIScrollView>();
        Vector3 direction = Vector3.zero;
        // Horizontal pages lay items out to the right; any other movement lays them out downward
        // (negative y).
        if (sv.movement == UIScrollView.Movement.Horizontal)
        {
            direction = Vector3.right;
        }
        else
        {
            direction = Vector3.down;
        }
        mLocationScrollItems = new Dictionary<string, List<ScrollItem>>();
        foreach (KeyValuePair<string, ScrollCheckBox> pairValue in mLocationCheckBoxes)
        {
            List<ScrollItem> items = new List<ScrollItem>();
            int i = 0;
            // i counts only templates belonging to this tab, so it is the item's slot on its page:
            // the third matching template gets index 2.
            foreach (KeyValuePair<string, ScrollItemTemplate> itemConfig in InitStaticDic.mScrollItemTempleteDic)
            {
                if (itemConfig.Value.Type == pairValue.Key)
                {
                    int index = i;
                    // The coroutine yields one frame before spawning, so the list is still empty
                    // when ResetItemState runs for this tab just below.
                    StartCoroutine(SetItemList(direction, pairValue.Value, items, index, itemConfig));

                    i++;
                }
            }
            mLocationScrollItems.Add(pairValue.Key, items);
            ResetItemState(pairValue.Key);
        }

        // First throws if no tab was found, because it needs a non-empty sequence.
        mCurItemType = mLocationScrollItems.Keys.First();

        mNewCheckBoxIndex = 0;
        // For each tab, mNewItemIndex ends as the position of the first New item, or the tab's
        // item count if there is none; mNewCheckBoxIndex counts the tabs passed.
        foreach (KeyValuePair<string, List<ScrollItem>> pairValue in mLocationScrollItems)
        {
            mNewItemIndex = 0;
            for (int j = 0; j < pairValue.Value.Count; j++)
            {
                if (pairValue.Value[j].CurState == ScrollItem.State.New)
                {
                    break;
                }
                mNewItemIndex++;
            }
            if (mNewCheckBoxKey != "")
            {
                break;
            }
            mNewCheckBoxIndex++;
        }

    }

    /// <summary>
    /// Waits one frame, then computes the slot position, spawns the item under the tab's page,
    /// connects each item event to the matching public callback, appends the item to the tab's list
    /// and offers it to ResolveDifferentType.
    /// </summary>
    private IEnumerator SetItemList(Vector3 direction, ScrollCheckBox pairValue, List<ScrollItem> items, int index, KeyValuePair<string, ScrollItemTemplate> itemConfig)
    {
        yield return null;

        Vector3 localPos = Vector3.zero;

        if (isSingleRow)
        {
            // Example: index 2 with ItemSpace 120 on a horizontal page gives ItemOffset + (240, 0,
            // 0).
            localPos = ItemOffset + index * direction * ItemSpace;
        }
        else
        {
            // Integer division pairs the slots: index 4 and index 5 both use 2 steps, and only the
            // even one adds SecondRowOffset.
            if (index % 2 == 0)
            {
                localPos = ItemOffset + index / 2 * direction * ItemSpace + SecondRowOffset;
            }
            else
            {
                localPos = ItemOffset + index / 2 * direction * ItemSpace;
            }
        }
        ScrollItem scrollItem = ScrollItem.Generate(ScrollItemPrefabPath, itemConfig.Key, pairValue.TargetPage.transform, localPos, ItemDragValue);
        scrollItem.OnTouchBegin += _item =>
        {
            if (OnItemTouchBegin != null)
            {
                OnItemTouchBegin(_item);
            }
        };

        scrollItem.OnTouchEnd += _item =>
        {
            if (OnItemTouchEnd != null)
            {
                OnItemTouchEnd(_item);
            }
        };

        // Click and drag-out also refresh the current tab, but only when a handler is set.
        scrollItem.OnClick += _item =>
        {
            if (OnItemClick != null)
            {
                OnItemClick(_item);
                RefreshCurScrollList();
            }
        };

        scrollItem.OnDragOut += _item =>
        {
            if (OnItemDragOut != null)
            {
                OnItemDragOut(_item);
                RefreshCurScrollList();
            }
        };

        scrollItem.OnMoving += (_item, _collisionPos) =>
        {
            if (OnItemDragMove != null)
            {
                OnItemDragMove(_item, _collisionPos);
            }
        };

        scrollItem.OnMoveEnd += (_item, _collisionPos) =>
        {
            if (OnItemMoveEnd != null)
            {
                return OnItemMoveEnd(_item, _collisionPos);
            }
            return false;
        };
        
        scrollItem.OnReturnBack += _item =>
        {
            if (OnItemBack != null)
            {
                OnItemBack(_item);
            }
        };

        scrollItem.OnSetAtlas += _item =>
        {
            if (OnItemSetAtlas != null)
            {
                OnItemSetAtlas(_item);
            }
        };

        // The item is appended when its coroutine finishes, so the list can be read while it is
        // still filling.
        items.Add(scrollItem);
        // The stored index is one-based: the template in slot 0 gets index 1.
        index++;
        scrollItem.index = index;
        if (ResolveDifferentType != null)
        {
            ResolveDifferentType(scrollItem);
        }
    }

    /// <summary>
    /// Selects the first tab the same way MoveComplete does when no key is pending.
    /// </summary>
    public void InitDressType()
    {
        string itemTypeStr = mLocationCheckBoxes.Keys.First();
        SetItemType(itemTypeStr);
    }

    #endregion ScrollItem

    public event EventType ClickType;

    protected void OnClickTypeBtn(ScrollCheckBox sender)
    {
        // Tapping the tab that is already current and already shown does nothing, including no refresh.
        if (mCurItemType == sender.ScrollItemKey && sender.IsChoosed)
        {
            return;
        }

        // Tabs not yet marked IsSelected play the change sound.
        if (!sender.IsSelected)
        {
            Common.PlaySoundEffect("general:010");          // change
        }

        // The first time a tab is opened, its page is activated and auto-scrolled over three
        // seconds. Setting IsChoosed then lets the early return above ignore repeat taps on the
        // current tab.
        if (!sender.IsSelected && !sender.IsChoosed)       // 当 ScrollCheckBox没有被点击选择
        {
            UIScrollView checkBoxsv = sender.TargetPage.GetComponent<UIScrollView>();
            sender.TargetPage.SetActive(true);
            // 滚动到左边(比较技巧的处理方式)，可修改，如角色左右模型取服装时，滚动到右边
            WJNGUITools.ScrollViewAutoScroll(checkBoxsv, 3.0f);
            sender.IsChoosed = true;
        }
        // Subscribers are told in this order: OnTypeChange receives the key, then OntypeScrollView
        // and ClickType receive the checkbox. The newly chosen tab is refreshed last.
        mCurItemType = sender.ScrollItemKey;
        if (OnTypeChange != null)
        {
            OnTypeChange(mCurItemType);
        }

        if (OntypeScrollView != null)
        {
            OntypeScrollView(sender);
        }

        if (ClickType != null)
        {
            ClickType(sender);
        }
        RefreshCurScrollList();
    }


    /// <summary>
    /// Holds the key from the latest OnQueryItem call; each ResetItemState overwrites it.
    /// </summary>
    string useItemKey = string.Empty;
    // 设置Item类型
    protected void SetItemType(string itemTypeStr)
    {
        // The click is handled before IsSelected is set, so on the first selection the change
        // sound plays and the page opens.
        OnClickTypeBtn(mLocationCheckBoxes[itemTypeStr]);
        mLocationCheckBoxes[itemTypeStr].IsSelected = true;
    }

    #region ScrollItem Logic

    // 重置ScrollItem状态
    public void ResetItemState(string itemTypeStr)
    {
        // Unknown tab keys are ignored.
        if (!mLocationScrollItems.ContainsKey(itemTypeStr))
        {
            return;
        }

        List<ScrollItem> items = mLocationScrollItems[itemTypeStr];

        // 初始化衣服状态，首先查询衣服皮肤当前选择过的皮肤
        useItemKey = string.Empty;
        if (OnQueryItem != null)
        {
            useItemKey = OnQueryItem(itemTypeStr);
        }

        // 设置选择过的易服饰为选中状态
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].Template.key == useItemKey)
            {
                items[i].CurState = ScrollItem.State.Selected;
                SetIsNewSign(items[i].Template.key, false);
            }
            else
            {
                // enableAll comes from WJUtils.IsInAppPurchased, given the IAP id for the item's
                // LockType and the id for GetAll.
                bool enableAll = WJUtils.IsInAppPurchased(StoreTemplate.Tem(items[i].Template.LockType).IapId, StoreTemplate.Tem("GetAll").IapId);
                if (GetScrollItemLockState(items[i]) && !enableAll)
                {
                    // A locked item whose free unlock was already earned keeps its current state
                    // here and goes on to the cost and level checks below.
                    if (GetScrollItemGetFreeState(items[i]) && WJUtils.IsGetFreeUnlocked(items[i].GetFreeKey))
                    {

                    }
                    else
                    {
                        // Otherwise it shows GetFree when a reward video is ready, else Locked.
                        // Both set the new badge so the item is announced once it opens.
                        if (GetScrollItemGetFreeState(items[i]) && WJUtils.IsGetFreeRewardVideoReady())
                        {
                            items[i].CurState = ScrollItem.State.GetFree;
                            SetIsNewSign(items[i].Template.key, true);
                            continue;
                        }
                        else
                        {
                            items[i].CurState = ScrollItem.State.Locked;
                            SetIsNewSign(items[i].Template.key, true);
                            continue;
                        }
                    }
                }
                else if (GetScrollItemLockState(items[i]) && enableAll)
                {
                    // New only on the refresh that unlocks it, so the badge stays cleared once used.
                    if (items[i].CurState == ScrollItem.State.Locked || items[i].CurState == ScrollItem.State.GetFree)
                    {
                        SetIsNewSign(items[i].Template.key, true);
                    }
                    // A locked item covered by the purchase always ends this branch as Normal,
                    // then still goes through the cost and level checks.
                    items[i].CurState = ScrollItem.State.Normal;
                }

                // Coin purchases are recorded per template key in GameProgressData.
                bool purchasedByCoin = Singleton<GameProgressData>.Instance.IsPurchaseByCoin(items[i].Template.key);
                // Costed applies only to unlocked items with a nonzero price that have not yet
                // been bought with coins.
                if (items[i].Template.Costed != 0 && !GetScrollItemLockState(items[i]) && !purchasedByCoin)
                {
                    items[i].CurState = ScrollItem.State.Costed;
                    SetIsNewSign(items[i].Template.key, true);
                }
                else
                {
                    if (items[i].Template.LevelCondition != string.Empty && OnQueryLevel != null)
                    {
                        string levelString = items[i].Template.LevelCondition;
                        int curLevel = OnQueryLevel();
                        // LevelCondition is parsed on every refresh, and a non-numeric value makes
                        // int.Parse throw. Example: a condition of "5" at level 3 gives
                        // LevelLimit; at level 5 the item passes.
                        if (curLevel < int.Parse(levelString))
                        {
                            items[i].CurState = ScrollItem.State.LevelLimit;
                            SetIsNewSign(items[i].Template.key, true);
                            continue;
                        }
                    }
                    if (GetScrollItemGetFreeState(items[i]))
                    {
                        // lastState is the state left by the previous refresh; comparing against
                        // it is how a GetFree item that has just been unlocked is recognised.
                        ScrollItem.State lastState = items[i].CurState;
                        if (IsNewSign(items[i].Template.key))
                        {
                            if (enableAll)
                            {
                                items[i].isLockState = false;
                            }
                            items[i].CurState = ScrollItem.State.New;
                            if (lastState == ScrollItem.State.GetFree)
                            {
                                // Only the item whose key came from the reward callback gets the
                                // unlock sound and particles. Other former GetFree items stay New
                                // with no effect.
                                if (items[i].GetFreeKey != mPlayGetFreeKey)
                                {
                                    continue;
                                }
                                // Clearing the key makes the effect play once, not again on the
                                // next timer refresh.
                                mPlayGetFreeKey = string.Empty;
                                items[i].isLockState = false;
                                items[i].CurState = ScrollItem.State.New;
                                // The sound is only started if it is not already playing, so
                                // several unlocks in one refresh don't stack.
                                if(!Common.IsPlaySoundEffect("general:008")){
                                    Common.PlaySoundEffect("general:008");
                                }
                                Common.ShowParticles("Particles/general/general_Unlock", items[i].mIcon.gameObject, 2.0f);
                            }
                        }
                        else
                        {
                            // A GetFree-capable item without a badge that is no longer in use
                            // drops from Selected back to Normal.
                            if (items[i].CurState == ScrollItem.State.Selected)
                            {
                                items[i].CurState = ScrollItem.State.Normal;
                            }
                        }
                    }
                    else if (items[i].Template.Costed != 0 && purchasedByCoin)
                    {
                        // A coin purchase gets the unlock effect only if the item was Costed on
                        // the previous refresh and still has its badge; either way the item ends
                        // as Normal.
                        ScrollItem.State lastState = items[i].CurState;
                        if (IsNewSign(items[i].Template.key) && lastState == ScrollItem.State.Costed)
                        {
                            items[i].CurState = ScrollItem.State.Normal;
                            if(!Common.IsPlaySoundEffect("general:008")){
                                Common.PlaySoundEffect("general:008");
                            }
                            Common.ShowParticles("Particles/general/general_Unlock", items[i].mIcon.gameObject, 2.0f);
                        }
                        items[i].CurState = ScrollItem.State.Normal;
                    }
                    else if (items[i].Template.LevelCondition != string.Empty && IsNewSign(items[i].Template.key))
                    {
                        items[i].CurState = ScrollItem.State.New;
                    }
                    else if (items[i].CurState == ScrollItem.State.Selected)
                    {
                        items[i].CurState = ScrollItem.State.Normal;
                    }
                }

            }
        }
    }
    #endregion ScrollItem Logic

    #region NewHint
    /// <summary>
    /// Badge flags are read from and written to GameProgressData by template key.
    /// </summary>
    public bool IsNewSign(string key)
    {
        return Singleton<GameProgressData>.Instance.IsNewSign(key);
    }

    public void SetIsNewSign(string key, bool isNew)
    {
        Singleton<GameProgressData>.Instance.SetIsNewSign(key, isNew);
    }
    #endregion NewHint

    #region Purchased
    // 消息通知- 购买资源
    protected void OnNotityPurchased() 
    {
        // Only the current tab is refreshed here; other tabs are refreshed when they are next
        // opened through OnClickTypeBtn.
        RefreshCurScrollList();
    }


    // 消息通知- 关闭 Store
    protected void OnNotityStoreClose()
    {
        
    }
    #endregion Purchased

    #region GetFree
    /// <summary>
    /// Records which GetFree key was just earned, then refreshes, so ResetItemState can play the
    /// unlock effect for exactly that item.
    /// </summary>
    protected void OnNotityGetFree(string getFreeKey, int rewarded)        // 获得免费资源
    {
        // Logs an event named watchVideo through WJUtils before the state change.
        WJUtils.UmengEvent("watchVideo");
        mPlayGetFreeKey = getFreeKey;
        RefreshCurScrollList();
    }
    #endregion GetFree

    // 刷新ScrollItem状态
    public void RefreshCurScrollList()
    {
        // Does nothing until InitItems has set a current tab.
        if (mCurItemType!=string.Empty) {
            ResetItemState(mCurItemType);
        }
    }


    /// <summary>
    /// When no key is pending, this selects the first tab and auto-scrolls the tab bar. Otherwise
    /// it opens the pending tab and scrolls both its page and the tab bar to proportional positions
    /// over two seconds.
    /// </summary>
    public void MoveComplete()
    {
        if (mNewCheckBoxKey == string.Empty)
        {
            InitDressType();
            WJNGUITools.ScrollViewAutoScroll(mTypesScrollView, 3.0f);
        }
        else
        {
            mCurItemType = mNewCheckBoxKey;
            mLocationCheckBoxes[mCurItemType].IsSelected = true;
            mLocationCheckBoxes[mCurItemType].IsChoosed = false;
            UIScrollView checkBoxsv = mLocationCheckBoxes[mCurItemType].TargetPage.GetComponent<UIScrollView>();
            mLocationCheckBoxes[mCurItemType].TargetPage.SetActive(true);
            // Example: mNewItemIndex 3 on a tab with 12 items scrolls the page to 3 / 12 = 0.25.
            WJNGUITools.MoveScrollView(checkBoxsv, mNewItemIndex / (float)mLocationScrollItems[mCurItemType].Count, 2.0f);
            WJNGUITools.MoveScrollView(mTypesScrollView, mNewCheckBoxIndex / (float)mLocationCheckBoxes.Count, 2.0f);
        }
    }

    public List<ScrollItem> GetScrollItem(string itemtype)
    {
        return mLocationScrollItems[itemtype];
    }

    public ScrollCheckBox GetScrollCheckBoxByType(string itemType)
    {
        return mLocationCheckBoxes[itemType];
    }

    /// <summary>
    /// Shifts the items from insertIndex onward one slot along the layout direction. When the shift
    /// of the item at insertIndex ends, it spawns the new item in the freed slot and inserts it
    /// into the list.
    /// </summary>
    public void InsertScrollItem(string itemType, string key, int insertIndex)
    {
        Vector3 direction = Vector3.zero;
        if (mTypesScrollView.movement == UIScrollView.Movement.Horizontal)
        {
            direction = Vector3.right;
        }
        else
        {
            direction = Vector3.down;
        }
        List<ScrollItem> itemList = mLocationScrollItems[itemType];
        
        // The extra condition lets the loop run once when appending at the end. Example: with 4
        // items and insertIndex 4 there is a single pass with i = 4.
        for (int i = insertIndex; i < itemList.Count || (i == insertIndex && i == itemList.Count); i++)
        {
            // Example: the item at i = 2 tweens to slot 3. When appending there is no item to
            // move, so an empty 0.3 s sequence provides the timing instead.
            Tween tw = i < itemList.Count ? itemList[i].transform.DOLocalMove(ItemOffset + (i + 1) * direction * ItemSpace, 0.3f) : DOTween.Sequence().AppendInterval(0.3f);

            if (insertIndex == i)
            {
                // The new item enters the list only when this tween completes, 0.3 s later, so
                // GetScrollItem does not include it until then.
                tw.OnComplete(() =>
                {
                    ScrollItem scrollItem = ScrollItem.Generate(ScrollItemPrefabPath, key, mLocationCheckBoxes[itemType].TargetPage.transform, ItemOffset + insertIndex * direction * ItemSpace, ItemDragValue);
                    // The sibling index is matched to the list position so hierarchy order follows
                    // slot order.
                    scrollItem.transform.SetSiblingIndex(insertIndex);

                    scrollItem.OnTouchBegin += _item =>
                    {
                        if (OnItemTouchBegin != null)
                        {
                            OnItemTouchBegin(_item);
                        }
                    };

                    scrollItem.OnTouchEnd += _item =>
                    {
                        if (OnItemTouchEnd != null)
                        {
                            OnItemTouchEnd(_item);
                        }
                    };

                    scrollItem.OnClick += _item =>
                    {
                        if (OnItemClick != null)
                        {
                            OnItemClick(_item);
                            RefreshCurScrollList();
                        }
                    };

                    scrollItem.OnDragOut += _item =>
                    {
                        if (OnItemDragOut != null)
                        {
                            OnItemDragOut(_item);
                            RefreshCurScrollList();
                        }
                    };

                    scrollItem.OnMoving += (_item, _collisionPos) =>
                    {
                        if (OnItemDragMove != null)
                        {
                            OnItemDragMove(_item, _collisionPos);
                        }
                    };

                    scrollItem.OnMoveEnd += (_item, _collisionPos) =>
                    {
                        if (OnItemMoveEnd != null)
                        {
                            return OnItemMoveEnd(_item, _collisionPos);
                        }
                        return false;
                    };

                    scrollItem.OnReturnBack += _item =>
                    {
                        if (OnItemBack != null)
                        {
                            OnItemBack(_item);
                        }
                    };

                    scrollItem.OnSetAtlas += _item =>
                    {
                        if (OnItemSetAtlas != null)
                        {
                            OnItemSetAtlas(_item);
                        }
                    };

                    mLocationScrollItems[itemType].Insert(insertIndex, scrollItem);
                });
            }
        }
    }

    /// <summary>
    /// Destroys the item's GameObject, removes it from the list and tweens each later item back one
    /// slot over 0.3 s.
    /// </summary>
    public void RemoveScrollItem(string itemType, int removeIndex)
    {
        ScrollItem removeItem = mLocationScrollItems[itemType][removeIndex];
        Destroy(removeItem.gameObject);
        Vector3 direction = Vector3.zero;
        if (mTypesScrollView.movement == UIScrollView.Movement.Horizontal)
        {
            direction = Vector3.right;
        }
        else
        {
            direction = Vector3.down;
        }
        List<ScrollItem> itemList = mLocationScrollItems[itemType];
        int index = removeIndex + 1;
        // Removing the last entry leaves nothing to shift.
        if (index >= itemList.Count)
        {
            itemList.RemoveAt(removeIndex);
            return;
        }
        itemList.RemoveAt(removeIndex);
        for (int i = removeIndex; i < itemList.Count; i++)
        {
            // Example: after removing index 1, the item now at index 1 tweens to ItemOffset + 1 *
            // ItemSpace along the direction.
            itemList[i].transform.DOLocalMove(ItemOffset + i * direction * ItemSpace, 0.3f);
        }
    }

    /// <summary>
    /// Common.IsEnableVideoGetFree chooses which pair of template flags applies;
    /// GetScrollItemGetFreeState below uses the same switch, so the two always read from the same
    /// pair.
    /// </summary>
    protected bool GetScrollItemLockState(ScrollItem sender)
    {
        if (Common.IsEnableVideoGetFree())
        {
            return sender.Template.IsLocked_cn;
        }
        else
        {
            return sender.Template.IsLocked;
        }
    }

    protected bool GetScrollItemGetFreeState(ScrollItem sender)
    {
        if (Common.IsEnableVideoGetFree())
        {
            return sender.Template.CanGetFree_cn;
        }
        else
        {
            return sender.Template.CanGetFree;
        }
    }

    #region show hide
    public delegate void EventNormal(ScrollItem item);
    public delegate void EventType(ScrollCheckBox sender);
    public delegate void BtnTypeEvent(string typeString);
    public delegate void BtnTypeScroll(ScrollCheckBox checkbox);
    /// <summary>
    /// This signature matches Show and Hide, so they can be subscribed directly to OnClickBtnShow
    /// and OnClickBtnHide.
    /// </summary>
    public delegate void ClickTakeBackBtn(ED_Void callback, float delay);
    public delegate string QueryScrollItemKeyByType(string typeKey);
    public delegate int QueryCurLevel();

    public enum ContainerState
    {
        None,
        Show,
        Hide
    };

    /// <summary>
    /// Sets the state and turns on the TouchBack collider at once, then tweens to showPosition
    /// after delay. On completion it turns the collider off again, re-enables the take-back button
    /// collider and runs callBack.
    /// </summary>
    public void Show(ED_Void callBack = null, float delay = 0.3f)
    {
        if (arrow_show != null && arrow_hide != null)
        {
            arrow_show.SetActive(true);
            arrow_hide.SetActive(false);
        }
        curState = ContainerState.Show;
        mTouchBackCollider.SetActive(true);
        transform.DOLocalMove(showPosition, mShowDuration).SetDelay(delay)
                        .SetEase(mShowEase).OnComplete(() =>
                        {
                            mTouchBackCollider.SetActive(false);
                            mTakeBackButton.GetComponent<BoxCollider>().enabled = true;
                            if (callBack != null)
                            {
                                callBack();
                            }
                        }).OnStart(() =>
                        {
                            // This sound plays when the tween actually starts, which is after
                            // delay.
                            Common.PlaySoundEffect("general:010");
                        });
    }

    /// <summary>
    /// Unlike Show, completing the hide leaves the TouchBack collider active until Show or
    /// SetTouchEnable turns it off.
    /// </summary>
    public void Hide(ED_Void callBack = null, float delay = 0.3f)
    {
        Common.PlaySoundEffect("general:004");
        if (arrow_show != null && arrow_hide != null)
        {
            arrow_show.SetActive(false);
            arrow_hide.SetActive(true);
        }
        curState = ContainerState.Hide;
        mTouchBackCollider.SetActive(true);
        transform.DOLocalMove(hidePosition, mHideDuration).SetDelay(delay)
                        .SetEase(mHideEase).OnComplete(() =>
                        {
                            mTakeBackButton.GetComponent<BoxCollider>().enabled = true;
                            if (callBack != null)
                            {
                                callBack();
                            }
                        });
    }

    public void OnClickTakeBackBtn()
    {
        // The button collider stays disabled until the completion of the Show or Hide tween
        // re-enables it, so taps during the move are ignored.
        mTakeBackButton.GetComponent<BoxCollider>().enabled = false;
        if (curState == ContainerState.Hide)
        {
            OnClickBtnShow(null, 0.3f);
        }
        else if (curState == ContainerState.Show)
        {
            OnClickBtnHide(null, 0.3f);        
        }
    }

    public void SetTouchEnable()
    {
        mTouchBackCollider.SetActive(false);
    }

    public void SetTouchDisable()
    {
        mTouchBackCollider.SetActive(true);
    }

    /// <summary>
    /// Stops and hides the selection effect of current-tab items outside the visible band, and
    /// restarts it for visible items that are Selected. When a visible item has no effect, the pass
    /// stops there for this tick.
    /// </summary>
    protected void StopParticlesOutView()
    {
        List<ScrollItem> items = GetScrollItem(mCurItemType);
        for (int i = 0; i < items.Count; i++)
        {
            if(!IsInView(items[i])){
                if (items[i].mSelectedEffect != null && items[i].mSelectedEffect.isPlaying)
                {
                    items[i].mSelectedEffect.Stop();
                    items[i].mSelectedEffect.gameObject.SetActive(false);
                }
            }
            else
            {
                if (items[i].mSelectedEffect == null)
                {
                    return;
                }
                if (!items[i].mSelectedEffect.isPlaying&&items[i].CurState==ScrollItem.State.Selected)
                {
                    items[i].mSelectedEffect.gameObject.SetActive(true);
                    items[i].mSelectedEffect.Play();
                }
            }
        }
    }

    /// <summary>
    /// Example: with mTopTran at y 2 and mBottomTran at y -3, an item at y -1 is in view and one at
    /// y 2.5 is not.
    /// </summary>
    protected bool IsInView(ScrollItem sender)
    {
        if (sender.transform.position.y <= mTopTran.position.y)
        {
            if (sender.transform.position.y >= mBottomTran.transform.position.y)
            {
                return true;
            }
        }
        return false;
    }
    #endregion show hide
}
