/*
 * Shows a popup keypad for entering an age of up to two digits. ShowDialog builds it from a prefab
 * and opens it. SuperStart wires every keypad, OK and Delete button to OnButtonClick, which keeps
 * the typed text in ageStr and mirrors it into ageLabel. Confirming hides the popup, then runs
 * clickCallback and sends the age as an event.
 */
using UnityEngine;

public class AgeDialog : PopupBoxBase
{
    [HideInInspector]
    public PMiniGame curGame;

    [HideInInspector]
    public ED_Void clickCallback;

    protected GameObject NumberBtns;
    protected UIButton mOkBtn;
    protected UIButton mDeleteBtn;
    protected UILabel ageLabel;
    protected string ageStr = string.Empty;

    /// <summary>
    /// Instantiates the dialog prefab as a child of the scene object named "UI Root". It stores the
    /// callback that OK runs after hiding, and opens the dialog with sound and a scale-and-fade
    /// animation.
    /// </summary>
    public static AgeDialog ShowDialog(ED_Void callback)
    {
        GameObject mDialogRoot = GameObject.Find("UI Root");
        mDialogRoot = WJUtils.InstantiatePrefab("UI/Base/Prefabs/AgeDialog", mDialogRoot);
        AgeDialog dialogComponent = mDialogRoot.GetComponent<AgeDialog>();
        dialogComponent.clickCallback = callback;
        dialogComponent.haveSound = true;
        dialogComponent.Show(null, PopupBoxBase.PopupMode.ScaleOutbackWithAlpha);
        return dialogComponent;
    }

    protected override void SuperStart()
    {
        base.SuperStart();

        NumberBtns = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "NumberButtons");

        // Every child of NumberButtons that carries a UIButton is wired to the shared handler;
        // children without one are skipped.
        foreach (Transform childTransform in NumberBtns.transform)
        {
            if (childTransform.GetComponent<UIButton>() != null)
            {
                childTransform.GetComponent<UIButton>().onClick.Add(new EventDelegate(this, "OnButtonClick"));
            }
        }

        mOkBtn = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "OK_button").GetComponent<UIButton>();
        mOkBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(this, "OnButtonClick"));
        mOkBtn.gameObject.SetActive(false);

        mDeleteBtn = WJUtils.FindComponent<UIButton>(gameObject, "Delete_button");
        mDeleteBtn.onClick.Add(new EventDelegate(this, "OnButtonClick"));

        ageLabel = WJUtils.FindComponent<UILabel>(gameObject, "AgeLabel");
        ageLabel.text = ageStr;
    }

    protected void OnButtonClick()
    {
        // UIButton.current is the button whose onClick is firing, so one handler serves all keys
        // and dispatches on the GameObject name.
        UIButton button = UIButton.current;

        switch (button.name)
        {
            case "Number01":
            case "Number02":
            case "Number03":
            case "Number04":
            case "Number05":
            case "Number06":
            case "Number07":
            case "Number08":
            case "Number09":
            case "Number00":
                {
                    Common.PlaySoundEffect("Common:003");
                    UILabel numberLabel = WJUtils.FindGameObjectByName(button.gameObject, "number").GetComponent<UILabel>();
                    // The appended digit comes from the button's child label named "number", not
                    // from the button name.
                    string numberStr = numberLabel.text;
					
                    // Input stops at two characters, and further digit presses only replay the
                    // sound. A zero as the first digit is ignored, so 0 then 7 gives "7", while 1
                    // then 0 gives "10".
                    if (ageStr.Length < 2)
                    {
                        if (ageStr.Length == 0 && button.name == "Number00")
                        {
                            ageStr = string.Empty;
                        }
                        else
                        {
                            ageStr += numberStr;
                        }
                    }
					
                    if (!mOkBtn.gameObject.activeSelf && ageStr != string.Empty)
                    {
                        mOkBtn.gameObject.SetActive(true);
                    }
					
                    ageLabel.text = ageStr;
                    break;
                }
            case "OK_button":
                {
                    // Marks the dialog as shown in GameProgressData before the hide animation
                    // starts.
                    Singleton<GameProgressData>.Instance.SetShoedAgeDialog();

                    // The callback and the event run only after Hide finishes. The event name
                    // depends on Common.IsEnableVideoGetFree, and the typed string is its one
                    // value.
                    Hide(() =>
                        {
                            if (clickCallback != null)
                            {
                                clickCallback();
                            }

                            if (Common.IsEnableVideoGetFree())
                            {
                                WJUtils.UmengEvent("ageCN", new string[] { ageStr });
                            }
                            else
                            {
                                WJUtils.UmengEvent("ageEN", new string[] { ageStr });
                            }
                                
                        }, false);
                    break;
                }
            case "Delete_button":
                {
                    Common.PlaySoundEffect("P009:002");
                    // Clears the whole entry rather than one digit, and hides OK again because
                    // ageStr is now empty.
                    ageStr = string.Empty;
                    ageLabel.text = ageStr;
                    mOkBtn.gameObject.SetActive(false);
                    break;
                }
        }
    }
}
