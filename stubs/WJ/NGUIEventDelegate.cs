// Stand-in for the maker's WJ framework: NGUIEventDelegate, which relays NGUI's touch messages as C# events.
using UnityEngine;

/// <summary>
/// Turns the messages NGUI's UICamera sends to a collider's object (OnPress, OnDrag, OnClick) into events
/// with this component as sender. A disabled relay raises nothing.
/// </summary>
public class NGUIEventDelegate : MonoBehaviour
{
    public delegate void EventNGUI(NGUIEventDelegate sender);

    public event EventNGUI OnTouchBegin;
    public event EventNGUI OnMoving;
    public event EventNGUI OnTouchEnd;
    public event EventNGUI OnSingleClick;

    // Set by RemoveEventFocus: the rest of the current touch is ignored until the next press.
    private bool mFocusRemoved;

    public void RemoveEventFocus()
    {
        mFocusRemoved = true;
    }

    void OnPress(bool isPressed)
    {
        if (!enabled)
        {
            return;
        }
        if (isPressed)
        {
            mFocusRemoved = false;
            Raise(OnTouchBegin);
        }
        else
        {
            Raise(OnTouchEnd);
        }
    }

    void OnDrag(Vector2 delta)
    {
        if (enabled)
        {
            Raise(OnMoving);
        }
    }

    void OnClick()
    {
        if (enabled)
        {
            Raise(OnSingleClick);
        }
    }

    private void Raise(EventNGUI handler)
    {
        if (!mFocusRemoved && handler != null)
        {
            handler(this);
        }
    }
}
