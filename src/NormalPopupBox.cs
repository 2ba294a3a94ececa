/*
 * Shows a popup with a single Ok button; pressing it hides the box and then raises OnClickOk.
 */
using UnityEngine;
using DG.Tweening;

public class NormalPopupBox : PopupBoxBase
{
    public event ED_Void OnClickOk;

    protected UIButton mBtnOk;

    public static NormalPopupBox ShowDialog()
    {
        GameObject uiRoot = GameObject.Find("UI Root");
        uiRoot = NGUITools.AddChild(uiRoot, Resources.Load("UI/Prefabs/NormalPopupBox") as GameObject);
        // Callers add their OnClickOk listeners on the returned box.
        uiRoot.GetComponent<NormalPopupBox>().Show(null, PopupMode.ScaleOutbackWithAlpha);
        return uiRoot.GetComponent<NormalPopupBox>();
    }


    protected override void SuperAwake()
    {
        base.SuperAwake();
        // The Ok button is looked up by name among all descendants, not just direct children.
        mBtnOk = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Ok").GetComponent<UIButton>();
        mBtnOk.onClick.Add(new EventDelegate(OnClickClose));
    }

    protected void OnClickClose()
    {
        Hide(delegate ()
        {
            if (OnClickOk != null)
            {
                OnClickOk();
            }
        }, true);
    }
}
