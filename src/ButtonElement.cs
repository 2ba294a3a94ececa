/*
 * Wraps an NGUI UIButton inside an instantiated prefab so the caller gets a plain no-argument
 * callback on click. Create instantiates the prefab, attaches this component, whose Awake finds
 * the child UIButton and registers ClickButton with it, and then stores the callback. The second
 * overload also places the element on a UIAnchor side through the inherited PlaceToSide.
 */
using UnityEngine;


public class ButtonElement : KeepSideWidget
{
    public ED_Void OnClick;
    protected UIButton mButton;

    /// <summary>
    /// 创建一个Button（指定挂点）
    /// </summary>
    public static ButtonElement Create(string prefabName, GameObject parent, ED_Void onclick)
    {
        ButtonElement element = WJUtils.InstantiatePrefab(prefabName, parent).AddComponent<ButtonElement>();

        element.OnClick = onclick;

        return element;
    }

    /// <summary>
    /// 创建一个Button（指定UIRoot边）
    /// </summary>
    public static ButtonElement Create(string prefabName, UIAnchor.Side side, ED_Void onclick)
    {
        ButtonElement element = WJUtils.InstantiatePrefab(prefabName).AddComponent<ButtonElement>();

        element.OnClick = onclick;
        element.PlaceToSide(side, false);

        return element;
    }


    public bool CanTouch
    {
        set
        {
            this.mButton.isEnabled = value;
        }
        get
        {
            return this.mButton.isEnabled;
        }
    }

    void Awake()
    {
        this.mButton = this.gameObject.GetComponentInChildren<UIButton>();
        // NGUI finds ClickButton by its method name through this EventDelegate, so renaming that
        // method breaks the click.
        mButton.onClick.Add(new EventDelegate(this, "ClickButton"));
    }

    protected void ClickButton()
    {
        if (this.OnClick != null)
            this.OnClick();
    }
}
