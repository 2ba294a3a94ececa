/*
 * Shows a prompt popup whose top label text and voice clip both come from one key, and runs a
 * callback only when the player answers yes. ShowDialog uses the PromptBoard already on the prefab
 * and sets the key before SuperStart reads it.
 */
using UnityEngine;

public class PromptBoard : PopupBoxBase
{
    protected ED_Void callBack;
    protected string key;
    protected string soundKey;

    public static void ShowDialog(string sceneName, ED_Void callback)
    {
        GameObject ob = WJUtils.InstantiatePrefab("UI/Base/Prefabs/promptboard", GameObject.Find("UI Root"));
        PromptBoard _v = ob.GetComponent<PromptBoard>();
        _v.key = sceneName;
        _v.Show(null, PopupBoxBase.PopupMode.ScaleOutbackWithAlpha);
        _v.callBack = callback;
    }

    protected override void SuperAwake()
    {
        base.SuperAwake();
        Common.PlaySoundEffect("general:014");
    }

    protected override void SuperStart()
    {
        base.SuperStart();
        LabelAdapter tips_up = WJUtils.FindComponent<LabelAdapter>(mContent.gameObject, "tips_up");
        tips_up.stringKey = key;
		tips_up.enabled = true;
        // The key must contain at least one underscore. Only the first two parts are used, so
        // "a_b_c" gives the sound key "a:b".
        soundKey = key.Split('_')[0] + ":" + key.Split('_')[1];
        Common.PlaySoundEffect(soundKey);
    }

    public void OnButtonClick()
    {
        string clickName = UIButton.current.name;
        // The close and no buttons both hide without running the callback; only the no button also
        // stops the prompt's sound.
        if(clickName == "ButtonClose") {
            Hide(null ,true);
        } else if (clickName == "Buttonyes") {
            Hide(() => {
                callBack?.Invoke();
            }, true);
        } else if(clickName == "Buttonno") {
            Common.StopSoundEffect(soundKey);
            Hide(null, true);
        }
    }
}
