using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// State of a sliding scroll panel.
/// </summary>
public enum ScrollState
{
    Default,
    Showing,
    Showed,
    Hiding,
    Hided,
}

/// <summary>
/// A panel that slides in and out.
/// </summary>
public interface IMove
{
    bool Show(float duration, bool animation, ED_Void call);

    bool Hide(float duration, bool destroy, ED_Void call);
}

/// <summary>
/// Something whose icons follow a prefix.
/// </summary>
public interface ILoadIcon
{
    void Load(string prefix, bool press);

    void EnableReplace(bool enable);
}

/// <summary>
/// Base of the custom scroll lists. The list's items are clones of a template item: the first
/// object with a ScrollItemBase under the scroll view (or under this object), outside any nested
/// ScrollBase. The template stays as the container's first child, hidden; GenerateItems adds
/// itemCount clones after it, named prefix + (index + 1) and laid out one template size apart
/// along the scroll view's movement. A tapped item raises OnItemTouchEnd while Enabled.
/// </summary>
public class ScrollBase : MonoBehaviour
{
    public delegate void EventScrollItem(ScrollItemBase item);

    public event EventScrollItem OnItemTouchEnd;

    public ScrollState state = ScrollState.Default;

    public UIScrollView scrollView;

    public List<GameObject> itemList = new List<GameObject>();

    public string prefix = string.Empty;

    /// <summary>
    /// Number of items GenerateItems makes (set on the scene object).
    /// </summary>
    public int itemCount;

    public bool canMove = true;

    public object dir;

    private bool mEnabled = true;

    public bool Enabled
    {
        get
        {
            return mEnabled;
        }
        set
        {
            mEnabled = value;
        }
    }

    protected void Start()
    {
        if (scrollView == null)
        {
            scrollView = FindInOwnTree<UIScrollView>(transform);
        }
    }

    /// <summary>
    /// Builds the items once; does nothing while items exist (ClearItems first to rebuild).
    /// </summary>
    public void GenerateItems()
    {
        if (itemList.Count > 0)
        {
            return;
        }
        ScrollItemBase template = FindInOwnTree<ScrollItemBase>(scrollView != null ? scrollView.transform : transform);
        if (template == null)
        {
            Debug.LogError("ScrollBase " + name + ": no template item");
            return;
        }

        bool horizontal = scrollView == null || scrollView.movement == UIScrollView.Movement.Horizontal;
        UIWidget widget = template.GetComponentInChildren<UIWidget>();
        float step = widget != null ? (horizontal ? widget.width : widget.height) : 100f;
        Vector3 offset = horizontal ? new Vector3(step, 0f, 0f) : new Vector3(0f, -step, 0f);
        Transform container = template.transform.parent;
        Vector3 start = template.transform.localPosition;
        template.gameObject.SetActive(false);

        for (int i = 0; i < itemCount; i++)
        {
            GameObject item = (GameObject)Object.Instantiate(template.gameObject);
            item.transform.SetParent(container, false);
            item.name = prefix + (i + 1);
            item.transform.localPosition = start + offset * i;
            item.SetActive(true);

            ScrollItemBase itemBase = item.GetComponent<ScrollItemBase>();
            itemBase.index = i;
            itemBase.owner = this;
            ILoadIcon icon = itemBase as ILoadIcon;
            if (icon != null)
            {
                icon.Load(prefix, false);
            }
            itemList.Add(item);
        }
    }

    public void ClearItems()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i] != null)
            {
                // Detached at once so child indices of the container count only the new items.
                itemList[i].transform.SetParent(null);
                Destroy(itemList[i]);
            }
        }
        itemList.Clear();
    }

    internal void NotifyItemTouchEnd(ScrollItemBase item)
    {
        if (mEnabled && OnItemTouchEnd != null)
        {
            OnItemTouchEnd(item);
        }
    }

    /// <summary>
    /// First T on root or below, skipping the subtrees of other ScrollBases.
    /// </summary>
    private T FindInOwnTree<T>(Transform root) where T : Component
    {
        T found = root.GetComponent<T>();
        if (found != null)
        {
            return found;
        }
        for (int i = 0; i < root.childCount; i++)
        {
            Transform child = root.GetChild(i);
            ScrollBase other = child.GetComponent<ScrollBase>();
            if (other != null && other != this)
            {
                continue;
            }
            found = FindInOwnTree<T>(child);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}

/// <summary>
/// Item of a ScrollBase list: a tap raises the list's OnItemTouchEnd, a press drags the list's
/// scroll view while the list canMove.
/// </summary>
public class ScrollItemBase : MonoBehaviour
{
    public int index;

    internal ScrollBase owner;

    protected ScrollBase Owner
    {
        get
        {
            if (owner == null)
            {
                owner = GetComponentInParent<ScrollBase>();
            }
            return owner;
        }
    }

    void OnClick()
    {
        if (Owner != null)
        {
            Owner.NotifyItemTouchEnd(this);
        }
    }

    void OnPress(bool pressed)
    {
        if (Owner != null && Owner.canMove && Owner.scrollView != null)
        {
            Owner.scrollView.Press(pressed);
        }
    }
}

/// <summary>
/// Standard item: its first UISprite shows prefix + (index + 1), with "_press" added while
/// pressed. pressed / pressedSub record the state for a main / sub list.
/// </summary>
public class ScrollItemNormal : ScrollItemBase, ILoadIcon
{
    public string prefix = string.Empty;

    public bool pressed;

    public bool pressedSub;

    private bool mReplace = true;

    public void Load(string prefix, bool press)
    {
        if (Owner is CustomSubScroll)
        {
            pressedSub = press;
        }
        else
        {
            pressed = press;
        }
        if (!mReplace)
        {
            return;
        }
        UISprite icon = GetComponentInChildren<UISprite>();
        if (icon != null)
        {
            icon.spriteName = prefix + (index + 1) + (press ? "_press" : string.Empty);
        }
    }

    public void EnableReplace(bool enable)
    {
        mReplace = enable;
    }
}
