/*
 * Builds a scrolling palette of P002ColorItem entries and keeps their highlight in step with an
 * outside selection. On Start, InitItems spawns one item per key of the hue table along the scroll
 * view's axis. It forwards each item's touch begin, end and click to this component's delegates.
 * After that, once a second, it asks the OnQueryItem handler for the selected index and sets the
 * matching item to Selected and all others to Normal. Enabled switches the "ColorItemsList" scroll
 * view on or off.
 */
using UnityEngine;
using System.Collections.Generic;

//P002颜色选择控件
public class P002ColoredType : MonoBehaviour
{
    #region Deletegate
    public delegate int QueryScrollItemKeyByType(string typeKey);
    #endregion

    #region Event
    public event QueryScrollItemKeyByType OnQueryItem;
    public P002ColorItem.EventNormal OnItemTouchBegin;
    public P002ColorItem.EventNormal OnItemTouchEnd;
    public P002ColorItem.EventNormal OnItemClick;
    #endregion

    #region Field
    public string ScrollItemPrefabPath = string.Empty;
    public Vector3 ItemOffset = Vector3.zero;
    public float ItemSpace;
    //可视区域边界
    [Header("可视区域边界")]
    public Transform mTopTran;
    public Transform mBottomTran;
    public List<P002ColorItem> mColorItems;
    /// <summary>
    /// Passed as the key to OnQueryItem; no code here changes it from empty.
    /// </summary>
    protected string ScrollItemType = string.Empty;
    protected bool enable = true;
    #endregion

    #region Property

    public bool Enabled
    {
        get
        {
            return enable;
        }
        set
        {
            enable = value;
            // Mixes Enabled with the items list: it throws if set before Start creates
            // mColorItems, and it changes nothing while the list is empty.
            foreach (P002ColorItem colorItem in mColorItems)
            {
                UIScrollView uiSV = WJUtils.FindComponent<UIScrollView>(gameObject, "ColorItemsList");
                if (uiSV)
                {
                    uiSV.enabled = enable;
                }
                else
                {
                    Debug.LogError("No Drag Component");
                }
            }
        }
    }

    protected Dictionary<string, int> mColorHueDic = null;
    #endregion

    #region ColorChangeCore
    protected List<ColorChangeTemplate> mColorChangeTemplateList = null;
    ///<summary>
    ///获取颜料颜色的值（和hue相关）
    ///</summary>
    protected Dictionary<string, float> mCololHueFatorDic = null;
    #endregion

    #region Lifecycle
    void Awake()
    {
    }


    void Start()
    {
        InitItems();
        InvokeRepeating("RefreshCurColorList", 1.0f, 1.0f);
    }
    #endregion

    #region Private/Protected Method
    protected void InitItems()
    {
        GameObject itemsList = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "ColorItemsList");

        Vector3 mAxis = Vector3.zero;
        UIScrollView uiSV = itemsList.GetComponent<UIScrollView>();
        // A horizontal scroll view lays items out to the right; any other movement lays them out
        // downward.
        if (uiSV.movement == UIScrollView.Movement.Horizontal)
        {
            mAxis = Vector3.right;
        }
        else
        {
            mAxis = Vector3.down;
        }

        mColorHueDic = new Dictionary<string, int>();
        // Each key becomes one item's icon name. "First" and "Last" are named here so the items
        // built for them skip touch handling.
        mColorHueDic["First"] = -1;
        mColorHueDic["dress_color0"] = -1;
        mColorHueDic["dress_color01"] = 60;
        mColorHueDic["dress_color02"] = 151;
        mColorHueDic["dress_color03"] = 30;
        mColorHueDic["dress_color04"] = 212;
        mColorHueDic["dress_color05"] = 0;
        mColorHueDic["dress_color06"] = 310;
        mColorHueDic["dress_color07"] = 184;
        mColorHueDic["dress_color08"] = 288;
        mColorHueDic["Last"] = -1;
            

        mColorItems = new List<P002ColorItem>();

        // Starting at -1 puts "First" one step before ItemOffset. Example: horizontal with
        // ItemSpace 100, "First" is at ItemOffset - (100,0,0), "dress_color0" at ItemOffset, and
        // "Last" at ItemOffset + (900,0,0), index 9.
        int curIndex = -1;
        foreach (string iconName in mColorHueDic.Keys)
        {
            Vector3 localPos = ItemOffset + (curIndex * mAxis) * ItemSpace;
            P002ColorItem item = P002ColorItem.Generate(
                ScrollItemPrefabPath,
                iconName,
                mColorHueDic[iconName],
                itemsList.transform,
                localPos
            );
            // Each forwarder checks its delegate when it fires, so handlers assigned after
            // InitItems still get the events.
            item.OnTouchBegin += (P002ColorItem _item) =>
            {
                if (this.OnItemTouchBegin != null)
                    this.OnItemTouchBegin(_item);
            };
            item.OnTouchEnd += (P002ColorItem _item) =>
            {
                if (this.OnItemTouchEnd != null)
                    this.OnItemTouchEnd(_item);
            };
            item.OnClick += (P002ColorItem _item) =>
            {
                if (this.OnItemClick != null)
                    this.OnItemClick(_item);
            };
            // The index equals the item's layout step, from -1 to 9, and is what ResetItemState
            // matches the queried index against.
            item.index = curIndex;
            mColorItems.Add(item);
            ++curIndex;
        }
        //初始列表时更新所有item状态
        ResetItemState();
    }
    /// <summary>
    /// 每秒一次刷新列表
    /// </summary>
    public void RefreshCurColorList()
    {
        ResetItemState();
    }

    //设置范围内选项居中
    public void MoveComplete()
    {
        UIScrollView uisv = WJUtils.FindComponent<UIScrollView>(this.gameObject, "ColorItemsList");

        // The list's scroll view is handed to the shared auto-scroll helper.
        WJNGUITools.ScrollViewAutoScroll(uisv, 3.0f, 0.0f);

    }

    /// <summary>
    /// 按要求加载团色盘中的颜料
    /// </summary>
    public void LoadColorItemList(string itemKey)
    {
    }

    //刷新选中位置item的状态
    protected void ResetItemState()
    {
        // With no OnQueryItem handler the selection defaults to 0, the "dress_color0" item;
        // "First" would be selected only if the handler returned -1.
        int selectedIndex = 0;
        if (this.OnQueryItem != null)
            selectedIndex = this.OnQueryItem(ScrollItemType);
        for (int i = 0; i < mColorItems.Count; i++)
        {
            if (mColorItems[i].index == selectedIndex)
            {
                // Going through CurState, an unchanged selection causes no refresh on the
                // once-per-second poll.
                mColorItems[i].CurState = P002ColorItem.State.Selected;
            }
            else
            {
                mColorItems[i].CurState = P002ColorItem.State.Normal;
            }
        }
    }
    #endregion
}
