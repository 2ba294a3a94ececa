/*
 * Shows a modal prompt with up to three buttons and reports which one was clicked. Popup
 * instantiates the prefab under UI Root, adds this component, starts its show animation, and
 * stores the flags, callback and text. SuperStart finds the label and buttons, wires the click
 * handlers and shows only the buttons whose flag bits are set.
 */
using UnityEngine;


public class MessageBox : PopupBoxBase
{
    /// <summary>
    /// Bit flags: Yes=1, No=2, OK=4 and All=7; the default Yes|No (3) shows Yes and No and hides
    /// OK.
    /// </summary>
    public enum Result
    {
        Yes = 1 << 0,
        No = 1 << 1,
        OK = 1 << 2,
        All = Yes | No | OK,
    }

    public delegate void  EventMessageBoxCallback(Result result);
    public EventMessageBoxCallback OnCallback;                         // 执行完毕回调  
    

    protected UILabel mLabelText;
    protected UIButton mButtonYes;
    protected UIButton mButtonNo;
    protected UIButton mButtonOK;

	public int MsgBoxFlag = (int)Result.Yes;
    public string Text = string.Empty;

    public static MessageBox Popup(string text, int msgboxFlag = (int)(Result.Yes | Result.No), MessageBox.EventMessageBoxCallback callback = null, string prefabPath = "UI/MessageBox")
    {
		MessageBox msgBox = WJUtils.InstantiatePrefab(prefabPath, GameObject.Find("UI Root")).AddComponent<MessageBox>();

		msgBox.Show (null, PopupBoxBase.PopupMode.ScaleOutbackWithAlpha);
			
		// SuperStart reads these fields, so they must be set before it runs.
		msgBox.MsgBoxFlag = msgboxFlag;
		msgBox.OnCallback = callback;
		msgBox.Text = text;
		return msgBox;
    }

    protected override void SuperStart()
    {
        base.SuperStart();

        mLabelText = WJUtils.FindComponent<UILabel>(gameObject, "Description");
        mButtonYes = WJUtils.FindComponent<UIButton>(gameObject, "Yes");
        mButtonNo = WJUtils.FindComponent<UIButton>(gameObject, "No");
        mButtonOK = WJUtils.FindComponent<UIButton>(gameObject, "Ok");

		// Handlers are bound by method name, so the private click methods must keep their names.
		mButtonOK.onClick.Add(new EventDelegate(this, "OnClickOk"));
		mButtonNo.onClick.Add(new EventDelegate(this, "OnClickNo"));
		mButtonYes.onClick.Add(new EventDelegate(this, "OnClickYes"));

		mButtonNo.gameObject.SetActive(((MsgBoxFlag & (int)Result.No) != 0 ));
		mButtonOK.gameObject.SetActive(((MsgBoxFlag & (int)Result.OK) != 0 ));
		mButtonYes.gameObject.SetActive(((MsgBoxFlag & (int)Result.Yes) != 0 ));

        mLabelText.text = Text;
		
    }

  
    private void OnClickOk() 
    {
		// Each handler hides the box before invoking the callback with its own result.
		Hide(null,true);

        if (OnCallback != null)
        {
            OnCallback(Result.OK);
        }
    }

    private void OnClickYes() 
    {
		Hide(null,true);

        if (OnCallback != null)
        {
            OnCallback(Result.Yes);
        }
    }

    private void OnClickNo() 
    {
		Hide(null,true);

        if (OnCallback != null)
        {
            OnCallback(Result.No);
        }
    }   
}
