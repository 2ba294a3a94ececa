using UnityEngine;

/// <summary>
/// Category tab of a ScrollContainer. A tap raises OnClick, then selects the tab. The tabs under
/// one parent work as a group: selecting one shows its TargetPage and hides the pages of the
/// others (ScrollContainer starts every page hidden and transparent and never hides one itself).
/// </summary>
public class ScrollCheckBox : MonoBehaviour
{
    public delegate void EventScrollCheckBox(ScrollCheckBox sender);

    public event EventScrollCheckBox OnClick;

    public string ScrollItemKey;

    public GameObject TargetPage;

    private bool mIsSelected;

    public bool IsSelected
    {
        get
        {
            return mIsSelected;
        }
        set
        {
            mIsSelected = value;
            if (TargetPage != null)
            {
                TargetPage.SetActive(value);
                UIPanel panel = TargetPage.GetComponent<UIPanel>();
                if (panel != null)
                {
                    panel.alpha = value ? 1f : 0f;
                }
            }
            if (value && transform.parent != null)
            {
                for (int i = 0; i < transform.parent.childCount; i++)
                {
                    ScrollCheckBox other = transform.parent.GetChild(i).GetComponent<ScrollCheckBox>();
                    if (other != null && other != this && other.IsSelected)
                    {
                        other.IsSelected = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// True once the tab has been chosen (its page was opened and auto-scrolled).
    /// </summary>
    public bool IsChoosed { get; set; }

    void Awake()
    {
        // The event takes the name OnClick, so NGUI's "OnClick" message is received by a helper
        // component on the same object.
        ScrollCheckBoxClickReceiver receiver = GetComponent<ScrollCheckBoxClickReceiver>();
        if (receiver == null)
        {
            receiver = gameObject.AddComponent<ScrollCheckBoxClickReceiver>();
        }
        receiver.owner = this;
    }

    internal void NotifyClick()
    {
        if (OnClick != null)
        {
            OnClick(this);
        }
        IsSelected = true;
    }
}

/// <summary>
/// Receives NGUI's OnClick message for the ScrollCheckBox on the same object.
/// </summary>
internal class ScrollCheckBoxClickReceiver : MonoBehaviour
{
    internal ScrollCheckBox owner;

    void OnClick()
    {
        if (owner != null)
        {
            owner.NotifyClick();
        }
    }
}
