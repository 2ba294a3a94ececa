// Stand-in for NGUI (Tasharen): UIWidgetContainer, UIButtonColor, UIButton, UIProgressBar, UIScrollView, UIDragScrollView.
using System.Collections.Generic;
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour
{
}

public class UIButtonColor : UIWidgetContainer
{
    public GameObject tweenTarget;
    public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
    public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
    public Color disabledColor = new Color(0.5f, 0.5f, 0.5f, 1f);
}

public class UIButton : UIButtonColor
{
    // The button whose onClick list is running.
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();

    // Enabled, and its collider (if it has one) enabled.
    public virtual bool isEnabled
    {
        get
        {
            if (!enabled)
            {
                return false;
            }
            Collider col = GetComponent<Collider>();
            // A button with no collider counts as enabled here; NGUI's UIButton reports false
            // unless it has an enabled collider.
            return col == null || col.enabled;
        }
        set
        {
            Collider col = GetComponent<Collider>();
            if (col != null)
            {
                col.enabled = value;
            }
            else
            {
                enabled = value;
            }
        }
    }

    // Sent by UICamera.
    private void OnClick()
    {
        if (current == null && isEnabled)
        {
            current = this;
            try
            {
                EventDelegate.Execute(onClick);
            }
            finally
            {
                current = null;
            }
        }
    }
}

public class UIProgressBar : UIWidgetContainer
{
    private UIWidget mForeground;
    private float mValue = 1f;

    public UIWidget foregroundWidget
    {
        get { return mForeground; }
        set { mForeground = value; }
    }

    public float value
    {
        get { return mValue; }
        // Only the clamped value is kept here; NGUI's setter also redraws the foreground and fires
        // onChange.
        set { mValue = Mathf.Clamp(value, 0f, 1f); }
    }
}

public class UIScrollView : MonoBehaviour
{
    public enum Movement
    {
        Horizontal = 0,
    }

    public Movement movement = Movement.Horizontal;

    // Nothing scrolls here: a press or release changes nothing.
    public void Press(bool pressed)
    {
    }
}

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;
}
