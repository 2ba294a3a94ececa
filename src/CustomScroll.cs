/*
 * Slides a ScrollBase panel in and out with its KeepSideWidget, tracking the slide in state and
 * disabling input while it moves. It also passes icon loading and replace switching to each item
 * that implements ILoadIcon. Show and Hide return false and do nothing unless the current state
 * allows them.
 */
using UnityEngine;
using DG.Tweening;

public class CustomScroll : ScrollBase,IMove,ILoadIcon{
    protected KeepSideWidget keep;

    public void Start()
    {
        base.Start();
        if (!keep)
        {
            keep = GetComponent<KeepSideWidget>();
        }
    }

    /// <summary>
    /// A show is accepted only from Hided or Default, and only with a KeepSideWidget. When the
    /// widget does not place itself, the panel is first put at its side so that MoveIn starts from
    /// there.
    /// </summary>
    public bool Show(float duration = 0.5f,bool animation = true, ED_Void call = null)
    {
        if (keep && (state == ScrollState.Hided || state == ScrollState.Default))
        {
            state = ScrollState.Showing;
            gameObject.SetActive(true);
            Enabled = false;
            if (!keep.autoPlaceMove)
            {
                keep.PlaceToSide(keep.side, false);
            }
            keep.MoveIn(duration, Ease.InOutBack, (KeepSideWidget a) =>
            {
                state = ScrollState.Showed;
                Enabled = true;
                WJNGUITools.ScrollViewAutoScroll(scrollView,3,0);
                if (call != null)
                {
                    call();
                }
            });
            return true;
        }
        return false;
    }

    public bool Hide(float duration = 0.5f,bool destroy = false, ED_Void call = null)
    {
        if (keep && state == ScrollState.Showed)
        {
            state = ScrollState.Hiding;
            Enabled = false;
            keep.MoveOut(duration, Ease.InOutBack, (KeepSideWidget a) =>
            {
                // The callback runs before the panel is destroyed or deactivated.
                state = ScrollState.Hided;
                if (call != null)
                {
                    call();
                }
                if (destroy)
                {
                    Destroy(gameObject);
                }
                else
                {
                    gameObject.SetActive(false);
                }
            });
            return true;
        }
        return false;
    }

    public void Load(string fix, bool press)
    {
        ILoadIcon iLoad = null;
        GameObject item = null;
        for (int i = 0; i < itemList.Count; i++)
        {
            item = itemList[i];
            // Items that lack a ScrollItemBase, or whose ScrollItemBase does not implement
            // ILoadIcon, are skipped.
            iLoad = item.GetComponent<ScrollItemBase>() as ILoadIcon;
            if (iLoad != null)
            {
                iLoad.Load(fix, press);
            }
        }
    }

    public void EnableReplace(bool enable)
    {
        ILoadIcon iLoad = null;
        GameObject item = null;
        for (int i = 0; i < itemList.Count; i++)
        {
            item = itemList[i];
            iLoad = item.GetComponent<ScrollItemBase>() as ILoadIcon;
            if (iLoad != null)
            {
                iLoad.EnableReplace(enable);
            }
        }
    }
}
