// Stand-in for NGUI (Tasharen): UICamera's touch state, plus stand-in-only Press/Drag/Click that deliver input as its event loop would.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public class MouseOrTouch
    {
        public Vector2 pos;
        public Vector2 delta;
        public Vector2 totalDelta;
        public GameObject last;
        public GameObject current;
        public GameObject pressed;
        public GameObject dragged;
        public bool touchBegan = true;
        public bool pressStarted;
        public bool dragStarted;
    }

    public delegate MouseOrTouch GetTouchCallback(int id, bool createIfMissing);

    // The touch id the stand-in inputs use (NGUI's left mouse button).
    private const int InputTouchID = -1;

    private static readonly Dictionary<int, MouseOrTouch> mTouches = new Dictionary<int, MouseOrTouch>();

    public static GetTouchCallback GetTouch = FindTouch;
    public static MouseOrTouch currentTouch;
    public static int currentTouchID = -100;
    public static Vector2 lastTouchPosition = Vector2.zero;

    public static Camera mainCamera
    {
        get { return Camera.main; }
    }

    static UICamera()
    {
        Host.Resetting += () =>
        {
            mTouches.Clear();
            GetTouch = FindTouch;
            currentTouch = null;
            currentTouchID = -100;
            lastTouchPosition = Vector2.zero;
        };
    }

    private static MouseOrTouch FindTouch(int id, bool createIfMissing)
    {
        MouseOrTouch touch;
        if (!mTouches.TryGetValue(id, out touch) && createIfMissing)
        {
            touch = new MouseOrTouch();
            mTouches[id] = touch;
        }
        return touch;
    }

    // Stand-in only: a finger goes down on go (pressed true) or up (pressed false). As NGUI, a press lands
    // only on an object its touch ray hits; the drag and the release go to the object the press reached.
    public static void Press(GameObject go, bool pressed)
    {
        go = pressed ? Reach(go) : Pressed(go);
        MouseOrTouch touch = Begin(go);
        if (pressed)
        {
            touch.pos = ScreenPosition(go, touch.pos);
            touch.delta = Vector2.zero;
            touch.totalDelta = Vector2.zero;
            touch.pressed = go;
            touch.dragged = go;
            touch.touchBegan = true;
            touch.pressStarted = true;
            touch.dragStarted = false;
            lastTouchPosition = touch.pos;
            Notify(go, "OnPress", true);
        }
        else
        {
            // As NGUI: the drag ends before the release.
            if (touch.dragStarted)
            {
                Notify(touch.dragged, "OnDragEnd", null);
            }
            Notify(go, "OnPress", false);
            touch.pressed = null;
            touch.dragged = null;
            touch.pressStarted = false;
            touch.dragStarted = false;
            touch.touchBegan = false;
        }
    }

    // Stand-in only: the finger on go moves by delta screen pixels.
    public static void Drag(GameObject go, Vector2 delta)
    {
        go = Pressed(go);
        MouseOrTouch touch = Begin(go);
        touch.touchBegan = false;
        touch.pos = touch.pos + delta;
        touch.delta = delta;
        touch.totalDelta = touch.totalDelta + delta;
        lastTouchPosition = touch.pos;
        if (!touch.dragStarted)
        {
            // As NGUI: the first move starts the drag.
            touch.dragStarted = true;
            touch.dragged = go;
            Notify(go, "OnDragStart", null);
        }
        Notify(go, "OnDrag", delta);
    }

    // Stand-in only: a tap on go.
    public static void Click(GameObject go)
    {
        go = Reach(go);
        // A tap after a press on the same object stays where that finger is.
        bool samePlace = CurrentOrNew().last == go;
        MouseOrTouch touch = Begin(go);
        if (!samePlace)
        {
            touch.pos = ScreenPosition(go, touch.pos);
        }
        touch.delta = Vector2.zero;
        lastTouchPosition = touch.pos;
        Notify(go, "OnClick", null);
    }

    // go when NGUI's touch ray can hit it (active, with an enabled collider of its own), else nothing.
    private static GameObject Reach(GameObject go)
    {
        Collider col = go == null ? null : go.GetComponent<Collider>();
        return col != null && col.enabled && go.activeInHierarchy ? go : null;
    }

    private static GameObject Pressed(GameObject go)
    {
        return go != null && go == CurrentOrNew().pressed ? go : Reach(go);
    }

    private static MouseOrTouch CurrentOrNew()
    {
        return FindTouch(InputTouchID, true);
    }

    // Makes the input touch current, with go as its current/pressed/last object.
    private static MouseOrTouch Begin(GameObject go)
    {
        MouseOrTouch touch = CurrentOrNew();
        currentTouchID = InputTouchID;
        currentTouch = touch;
        touch.current = go;
        touch.pressed = go;
        touch.last = go;
        return touch;
    }

    // Where go is on screen through the main camera; fallback when there is none.
    private static Vector2 ScreenPosition(GameObject go, Vector2 fallback)
    {
        Camera cam = Camera.main;
        if (go == null || cam == null)
        {
            return fallback;
        }
        return cam.WorldToScreenPoint(go.transform.position);
    }

    private static void Notify(GameObject go, string message, object value)
    {
        if (go != null && go.activeInHierarchy)
        {
            go.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
        }
    }
}
