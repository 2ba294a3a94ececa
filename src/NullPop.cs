/*
 * A popup that registers an event named "Show" plus its object name with GameUtils. The event
 * shows the popup with ScaleOutback when canClick allows.
 */
using UnityEngine;

public class NullPop : PopupBoxBase {

    protected override void SuperAwake()
    {
        base.SuperAwake();
        PrefabSingleton<GameUtils>.Instance.addEvent("Show" + name, () =>
        {
            if (canClick)
            {
                Show(0, null, PopupBoxBase.PopupMode.ScaleOutback);
            }
        });
    }

    public void CloseDestroy() {
        Hide(null, true);
    }

    public void CloseHide() {
        Hide(null, false);
    }
}
