/*
 * Builds a scrollable list of ScrollItem objects from the ScrollItemTemplate entries whose Type
 * equals ScrollItemType, and lays them out along the scroll view's axis in one row or in two
 * alternating rows. Each item's touch, click, drag and move events are passed on to this layer's
 * public delegates, and a click or drag-out also refreshes item states. ResetItemState gives each
 * item a display state from the current selection, the level, the lock flags, purchases and
 * reward-video readiness, and it keeps the "new" flag in PlayerPrefs. Refreshes run every second
 * after Start, and also on the purchase and reward-video-close notifications that Awake subscribes
 * to and OnDestroy removes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ScrollLayer : MonoBehaviour
{
/// <summary>
/// Gap between neighbouring items along the scroll axis; InitItems reads it only while building the
/// list.
/// </summary>
public float ItemSpace;

    /// <summary>
    /// Called with ScrollItemType; the key it returns is compared with each template key to pick
    /// the Selected item.
    /// </summary>
    public event QueryScrollItemKeyByType OnQueryItem;
    /// <summary>
    /// Returns the current level index, which is compared with each template's LevelCondition; with
    /// no subscriber, level limits are skipped.
    /// </summary>
    public event QueryCurLevel OnQueryLevel;

    /// <summary>
    /// These are plain delegate fields that the per-item lambdas read when an event fires, so
    /// handlers assigned after InitItems still take effect.
    /// </summary>
    public ScrollItem.EventNormal OnItemTouchBegin;
    public ScrollItem.EventNormal OnItemTouchEnd;
    public ScrollItem.EventNormal OnItemClick;
    public ScrollItem.EventNormal OnItemDragOut;
    public ScrollItem.EventMoving OnItemDraMove;
    /// <summary>
    /// Its bool result goes back to the item; the lambda returns false when no handler is assigned.
    /// </summary>
    public ScrollItem.EventCollision OnItemMoveEnd;
    public ScrollItem.EventNormal OnItemBack;

    /// <summary>
    /// Raised once for each created item, right after it is added to mScrollItems and before states
    /// are first reset.
    /// </summary>
    public event EventNormal ResolveDifferentType;


    public delegate string QueryScrollItemKeyByType(string typeKey);
    public delegate void EventNormal(ScrollItem item);
    public delegate int QueryCurLevel();


    protected List<ScrollItem> mScrollItems;
    /// <summary>
    /// InitItems sets this to 1 if any item is New after the first reset, and to 0 otherwise,
    /// because the loop breaks at the first New item.
    /// </summary>
    protected int mNewItemIndex;


    public string ScrollItemPrefabPath = string.Empty;
    public string ScrollItemType = string.Empty;
    public Vector3 ItemOffset = Vector3.zero;
    public Vector2 ItemDragValue = Vector2.zero;
    [Tooltip("Min move distance")]
    public float moveMinDistance = 10f;

    protected bool enable = true;



    /// <summary>
    /// These are static events, so OnDestroy must remove the same handlers or they would keep
    /// calling into a destroyed component.
    /// </summary>
    void Awake()
    {
        WJUtils.OnGetFreeRewardVideoClose += OnNotityGetFree;
        Store.OnStorePurchasedCallback += OnNotityPurchased;
        Store.OnHide += OnNotityStoreClose;
    }


    void Start()
    {
        InitItems();
        // Calls RefreshCurScrollList by name once a second, starting one second after Start.
        InvokeRepeating("RefreshCurScrollList", 1.0f, 1.0f);
    }

    void OnDestroy()
    {
        Store.OnStorePurchasedCallback -= OnNotityPurchased;
        WJUtils.OnGetFreeRewardVideoClose -= OnNotityGetFree;
        Store.OnHide -= OnNotityStoreClose;
    }


    public List<ScrollItem> GetScrollItems { get { return mScrollItems; } }

    /// <summary>
    /// mScrollItems is created in InitItems, so this setter needs Start to have run first; the
    /// scroll view is found and set inside the item loop, so it only changes when at least one item
    /// exists.
    /// </summary>
    public bool Enabled
    {
        get
        {
            return enable;
        }
        set
        {
            enable = value;
            foreach (ScrollItem item in mScrollItems)
            {
                item.mIcon.GetComponent<BoxCollider>().enabled = enable;
                UIScrollView _sv = WJUtils.FindComponent<UIScrollView>(
                    gameObject, "ItemsList");
                if (_sv)
                {
                    _sv.enabled = enable;
                }
                else
                {
                    Debug.LogError("No Drag Component");
                }
            }
        }
    }


    /// <summary>
    /// Needs a child named ItemsList that has a UIScrollView; the list is rebuilt from the whole
    /// template dictionary each time this runs.
    /// </summary>
    protected void InitItems()
    {
        Dictionary<string, ScrollItemTemplate> _tems = ScrollItemTemplate.Dic();
        GameObject _container = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "ItemsList");
        int _index = 0;
        Vector3 _direction = Vector3.zero;
        UIScrollView _sv = _container.GetComponent<UIScrollView>();
        // Horizontal movement lays items out to the right; any other movement lays them out
        // downward.
        if (_sv.movement == UIScrollView.Movement.Horizontal)
        {
            _direction = Vector3.right;
        }
        else
        {
            _direction = Vector3.down;
        }
        mScrollItems = new List<ScrollItem>();
        foreach (KeyValuePair<string, ScrollItemTemplate> _kvp in _tems)
        {
            if (_kvp.Value.Type == ScrollItemType)
            {
                Vector3 _position;
                // With ItemSpace 100 in horizontal mode, single-row index 3 sits at ItemOffset +
                // (300,0,0); in two-row mode, indices 4 and 5 both use 4/2 = 2, which gives 200,
                // and only the even index 4 is also shifted by RowDistance on x.
                if (isSingleRow)
                {
                    _position = ItemOffset + _index * _direction * ItemSpace;
                }
                else if (_index % 2 == 0)
                {
                    _position = ItemOffset + (_index / 2) * _direction * ItemSpace + new Vector3(RowDistance, 0f, 0f);
                }
                else
                {
                    _position = ItemOffset + (_index / 2) * _direction * ItemSpace;
                }
                ScrollItem _newInstance = ScrollItem.Generate(
                    ScrollItemPrefabPath, _kvp.Key, _container.transform,
                    _position,
                    ItemDragValue
                    );
                _newInstance.OnTouchBegin += (_item) =>
                {
                    if (OnItemTouchBegin != null)
                    {
                        OnItemTouchBegin(_item);
                    }
                };
                _newInstance.OnTouchEnd += (_item) =>
                {
                    if (OnItemTouchEnd != null)
                    {
                        OnItemTouchEnd(_item);
                    }
                };
                // Click and drag-out refresh states only when a handler is assigned, because the
                // refresh call sits inside the null check.
                _newInstance.OnClick += (_item) =>
                {
                    if (OnItemClick != null)
                    {
                        OnItemClick(_item);
                        RefreshCurScrollList();
                    }
                };
                _newInstance.OnDragOut += (_item) =>
                {
                    if (OnItemDragOut != null)
                    {
                        OnItemDragOut(_item);
                        RefreshCurScrollList();
                    }
                };
                _newInstance.OnMoving += (_item, _collisionPos) =>
                {
                    if (OnItemDraMove != null)
                    {
                        OnItemDraMove(_item, _collisionPos);
                    }
                };
                _newInstance.OnMoveEnd += (_item, _collisionPos) =>
                {
                    if (OnItemMoveEnd != null)
                    {
                        return OnItemMoveEnd(_item, _collisionPos);
                    }
                    else
                    {
                        return false;
                    }
                };
                _newInstance.OnReturnBack += (_item) =>
                {
                    if (OnItemBack != null)
                    {
                        OnItemBack(_item);
                    }
                };




                // index counts only the templates that matched ScrollItemType, not their position
                // in the whole dictionary.
                _newInstance.index = _index;
                _newInstance.moveMinDistance = moveMinDistance;
                mScrollItems.Add(_newInstance);

                ++_index;

                if (ResolveDifferentType != null)
                {
                    ResolveDifferentType(_newInstance);
                }
            }
        }
        // Runs after every item exists, so states reflect the current selection before the first
        // timed refresh.
        ResetItemState();
        mNewItemIndex = 0;
        for (int _i = 0; _i < mScrollItems.Count; ++_i)
        {
            if (mScrollItems[_i].CurState == ScrollItem.State.New)
            {
                ++mNewItemIndex;
                break;
            }
        }
    }

    /// <summary>
    /// Checks run in a fixed order for each item: selected, then level limit, then lock and
    /// purchase, then the new sign. A null Template returns at once and leaves the later items in
    /// their previous state.
    /// </summary>
    protected void ResetItemState()
    {
        string _curSelected = string.Empty;
        if (OnQueryItem != null)
        {
            _curSelected = OnQueryItem(ScrollItemType);
        }
        for (int i = 0; i < mScrollItems.Count; ++i)
        {
            if (mScrollItems[i].Template == null) {
                Debug.LogWarning("Templete null plz fix it");
                return;
            }
            // Queried with the IAP id of the item's LockType store entry and the IAP id of the
            // "GetAll" entry.
            bool _iapUnlocked = WJUtils.IsInAppPurchased(
                StoreTemplate.Tem(mScrollItems[i].Template.LockType).IapId,
                StoreTemplate.Tem("GetAll").IapId
                );
            // Selecting an item also clears its new sign, so it will not show as New later.
            if (mScrollItems[i].Template.key == _curSelected)
            {
                mScrollItems[i].CurState = ScrollItem.State.Selected;
                SetIsNewSign(mScrollItems[i].Template.key, false);
            }
            else
            {
                if (mScrollItems[i].Template.LevelCondition != string.Empty)
                {
                    if (OnQueryLevel != null)
                    {
                        string _limitStr = mScrollItems[i].Template.LevelCondition;
                        int _curLevelIndex = OnQueryLevel();
                        // int.Parse throws if LevelCondition is not numeric. Example: condition
                        // "5" at level 3 gives LevelLimit, and the lock checks are skipped.
                        if (_curLevelIndex< int.Parse(_limitStr))
                        {
                            mScrollItems[i].CurState = ScrollItem.State.LevelLimit;
                            continue;
                        }
                        
                    }
                }
                

                // A locked, unpurchased item that either cannot be got free or has not yet been
                // unlocked through get-free becomes GetFree when a reward video is ready, or
                // Locked otherwise. Both cases set the new sign, so the item shows as New once it
                // is unlocked.
                if (GetScrollItemLockState(mScrollItems[i])
                    && !_iapUnlocked)
                {
                    if (!GetScrollItemGetFreeState(mScrollItems[i])
                                            || !WJUtils.IsGetFreeUnlocked(mScrollItems[i].GetFreeKey))
                    {
                        if (GetScrollItemGetFreeState(mScrollItems[i])
                                && WJUtils.IsGetFreeRewardVideoReady(
                                    extendPlayAttempt: true))
                        {
                            mScrollItems[i].CurState = ScrollItem.State.GetFree;
                            SetIsNewSign(mScrollItems[i].Template.key, true);
                            continue;
                        }

                        mScrollItems[i].CurState = ScrollItem.State.Locked;
                        SetIsNewSign(mScrollItems[i].Template.key, true);
                        continue;
                    }
                }
                // Only items with a level condition or a lock flag can become New; all other items
                // are always Normal.
                if (mScrollItems[i].Template.LevelCondition != string.Empty
                    || GetScrollItemLockState(mScrollItems[i]))
                {
                    var last = mScrollItems[i].CurState;
                    if (IsNewSign(mScrollItems[i].Template.key))
                    {
                        if(_iapUnlocked){ mScrollItems[i].isLockState = false; }
                        mScrollItems[i].CurState = ScrollItem.State.New;
                        // A GetFree-to-New change plays the unlock sound and particles only for
                        // the item whose GetFreeKey matches the key recorded by OnNotityGetFree;
                        // other items stay New without effects.
                        if (last == ScrollItem.State.GetFree)
                        {
                            if (mScrollItems[i].GetFreeKey != mPlayGetFreeKey)
                            {
                                continue;
                            }
                            // Clearing the key makes the effects play only once for this reward.
                            mPlayGetFreeKey = string.Empty;
                            mScrollItems[i].isLockState = false;
                            mScrollItems[i].CurState = ScrollItem.State.New;

                            //播放音乐
                            if (!Common.IsPlaySoundEffect(GlobalParam.NEW_REWRAD_HINT_AUDIO))
                            {
                                Common.PlaySoundEffect(GlobalParam.NEW_REWRAD_HINT_AUDIO);
                            }

                            //播放高亮
                            Common.ShowParticles("Particles/general/general_Unlock", mScrollItems[i].mIcon.gameObject, 2f);
                        }
                    }
                    else
                    {
                        mScrollItems[i].CurState = ScrollItem.State.Normal;
                    }
                }
                else
                {
                    mScrollItems[i].CurState = ScrollItem.State.Normal;
                }
            }
        }
    }

    /// <summary>
    /// The default of 1 means a key that was never written counts as new.
    /// </summary>
    public bool IsNewSign(string key)
    {
        return (PlayerPrefs.GetInt("IsNewSign_" + key, 1) == 0) ? false : true;
    }

    // 设置某个key对应的gameObject是否高亮显示，以引起对方注意
    public void SetIsNewSign(string key, bool isNew)
    {
        // Saving straight away keeps the flag if the app exits before PlayerPrefs would otherwise
        // be written.
        PlayerPrefs.SetInt("IsNewSign_" + key, isNew?1:0);
        PlayerPrefs.Save();
    }

    protected void OnNotityPurchased()
    {
        RefreshCurScrollList();
    }

    protected void OnNotityStoreClose()
    {
        
    }

    /// <summary>
    /// Holds the get-free key from the last reward-video close until the matching item goes from
    /// GetFree to New in ResetItemState.
    /// </summary>
    public string mPlayGetFreeKey = string.Empty;
    protected void OnNotityGetFree(string getFreeLockKey
        , int rewarded)
    {
        mPlayGetFreeKey = getFreeLockKey;
        RefreshCurScrollList();
    }


    public void RefreshCurScrollList()
    {
        ResetItemState();
    }



    /// <summary>
    /// Both layout fields are read only in InitItems, so changing them after Start does not move
    /// existing items.
    /// </summary>
    public bool isSingleRow = true;
    public float RowDistance = 130f;

    public void MoveComplete()
    {
        UIScrollView _scrollview = WJUtils.FindComponent<UIScrollView>(
            gameObject, "ItemsList");
        WJNGUITools.ScrollViewAutoScroll(_scrollview, 3f);  
    }


    

    /// <summary>
    /// Unlike Enabled, this changes only the colliders; it leaves the stored flag and the scroll
    /// view alone.
    /// </summary>
    public void SetItemsEnable(bool siActive)
    {
        foreach (ScrollItem _item in mScrollItems)
        {
            _item.mIcon.GetComponent<BoxCollider>().enabled = siActive;
        }
    }

    /// <summary>
    /// When video get-free is enabled, the template's _cn flags are used instead of the plain ones;
    /// the same applies to GetScrollItemGetFreeState.
    /// </summary>
    protected bool GetScrollItemLockState(ScrollItem sender)
    {
        if (Common.IsEnableVideoGetFree())
        {
            return sender.Template.IsLocked_cn;
        }

        return sender.Template.IsLocked;
    }

    protected bool GetScrollItemGetFreeState(ScrollItem sender)
    {
        if (Common.IsEnableVideoGetFree())
        {
            return sender.Template.CanGetFree_cn;
        }

        return sender.Template.CanGetFree;
    }
}
