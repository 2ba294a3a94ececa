/*
 * Pushes the edge UI anchors inward by 132 pixels when WJUtils.GetDeviceType reports the device
 * type named in the code. GetAdaptive shifts a single coordinate by WJUtils.Pixel2Ngui of that
 * amount. Awake looks up eight anchors by scene object name with GameObject.Find, so all of them
 * must exist and be active. On other devices nothing changes.
 */
using UnityEngine;

public class UIRootAdaptive : MonoBehaviour
{
    public enum UIRootOrientation
    {
        Portrait,
        Landscape
    }

    public enum AxisTransition
    {
        Add,
        Minus
    }

    private UIAnchor mLeftAnchor;
    private UIAnchor mBottomLeftAnchor;
    private UIAnchor mTopLeftAnchor;
    private UIAnchor mRightAnchor;
    private UIAnchor mBottomRightAnchor;
    private UIAnchor mTopRightAnchor;
    private UIAnchor mTopAnchor;
    private UIAnchor mBottomAnchor;

    /// <summary>
    /// This is read once in Awake, so it must be set before the object wakes.
    /// </summary>
    public UIRootOrientation UIOrientation = UIRootOrientation.Landscape;

    void Awake()
    {
        mLeftAnchor = GameObject.Find("Screen_Left").GetComponent<UIAnchor>();
        mBottomLeftAnchor = GameObject.Find("Screen_BottomLeft").GetComponent<UIAnchor>();
        mTopLeftAnchor = GameObject.Find("Screen_TopLeft").GetComponent<UIAnchor>();
        mRightAnchor = GameObject.Find("Screen_Right").GetComponent<UIAnchor>();
        mBottomRightAnchor = GameObject.Find("Screen_BottomRight").GetComponent<UIAnchor>();
        mTopRightAnchor = GameObject.Find("Screen_TopRight").GetComponent<UIAnchor>();
        mTopAnchor = GameObject.Find("Screen_Top").GetComponent<UIAnchor>();
        mBottomAnchor = GameObject.Find("Screen_Bottom").GetComponent<UIAnchor>();

        if (WJUtils.GetDeviceType() == "iPhoneX")
        {
            // Landscape moves the left column right and the right column left, while portrait
            // moves the top anchors down and the bottom anchors up. Corner anchors change only on
            // the axis of the chosen orientation.
            if (UIOrientation == UIRootOrientation.Landscape)
            {
                float pixelX = 132;
                mLeftAnchor.pixelOffset.x = pixelX;
                mBottomLeftAnchor.pixelOffset.x = pixelX;
                mTopLeftAnchor.pixelOffset.x = pixelX;
                mRightAnchor.pixelOffset.x = -pixelX;
                mBottomRightAnchor.pixelOffset.x = -pixelX;
                mTopRightAnchor.pixelOffset.x = -pixelX;
            }
            else
            {
                float pixelY = 132;
                mTopAnchor.pixelOffset.y = -pixelY;
                mTopLeftAnchor.pixelOffset.y = -pixelY;
                mTopRightAnchor.pixelOffset.y = -pixelY;
                mBottomAnchor.pixelOffset.y = pixelY;
                mBottomLeftAnchor.pixelOffset.y = pixelY;
                mBottomRightAnchor.pixelOffset.y = pixelY;
            }
        }
    }

    void Start()
    {
    }

    /// <summary>
    /// Returns x unchanged on other devices. Otherwise Add adds, and Minus subtracts, the value
    /// WJUtils.Pixel2Ngui gives for 132.
    /// </summary>
    public static float GetAdaptive(float x, AxisTransition axisTransition)
    {
        float ret = x;

        if (WJUtils.GetDeviceType() == "iPhoneX")
        {
            if (axisTransition == AxisTransition.Add)
            {
                ret += WJUtils.Pixel2Ngui(132);
            }
            else
            {
                ret -= WJUtils.Pixel2Ngui(132);
            }
        }

        return ret;
    }
}
