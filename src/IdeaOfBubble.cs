/*
 * Drives a thought bubble that shows one item's icon: it pops in with a scale tween and hides
 * after a delay. On Awake it finds the bubble UI under UI Root and reads the current page from the
 * PMiniGame on the same object. It then sets the icon atlas and collects the candidate items whose
 * LockType fits that page, leaving out the default items. ShowBubble chooses the next icon by
 * moving the last icon's item state one step along a cycle, and saves its choice in
 * GameProgressData. The BubblePopState field tracks the animation, so a repeat call while the
 * bubble is up only extends its visible time. Scheduled HideBubble calls are cancelled and
 * rescheduled by name.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;


public class IdeaOfBubble : MonoBehaviour
{
    /// <summary>
    /// Disable means the bubble is inactive and may pop in. Show and Normal mean it is growing or
    /// fully shown. Hide means the shrink tween is running.
    /// </summary>
    public enum BubblePopState
    {
        Show,
        Normal,
        Hide,
        Disable
    }
    /// <summary>
    /// ShowBubble moves through GetFreeState, LockState, CostState and NormalState as a cycle.
    /// BubbleState never returns None.
    /// </summary>
    public enum BubbleItemState
    {
        None,
        GetFreeState,  //能够 Get
        LockState,  // lock state
        CostState,  // cose state
        NormalState, //crrent state
    }


    protected PMiniGame mCurScene;
    protected List<string> mShowBubbleIconList;     // 显示泡泡的icon*列表
    protected int bubbleIconIndex;
    public GameObject mBubblePanel;
    protected GameObject mBubble;
    public UISprite mBubbleIcon;
    protected string mCurrentBubbleIconKey;
    protected List<ScrollItemTemplate> mBubbleIconList;
    protected bool mIsShowBubble = true;
    protected TweenScale mBubbleTweenScale;
    protected BubblePopState mBubblePopState = BubblePopState.Disable;

    public string CurrentBubbleIconKey { get { return mCurrentBubbleIconKey; } }

    void Awake()
    {
        // Init must run before the switch, because the switch assigns an atlas to mBubbleIcon,
        // which Init looks up. An unrecognised page only logs a message and leaves mBubbleIconList
        // unassigned.
        Init();

        mCurScene = gameObject.GetComponent<PMiniGame>();

        switch(mCurScene.QueryCurrentPage()) {
            case "P001":
                InitBubbleIcon("Spa");
                mBubbleIcon.atlas = Resources.Load<UIAtlas>("UI/Atlas");
                break;
            case "P002":
                mBubbleIcon.atlas = Resources.Load<UIAtlas>("UI/Atlas/p002_Dress");

                InitBubbleIcon("Costumes");
                break;
            case "P003":
                mBubbleIcon.atlas = Resources.Load<UIAtlas>("UI/Atlas/p003_Makeup");

                InitBubbleIcon("Cosmetic");
                break;
            case "P004":
                mBubbleIcon.atlas = Resources.Load<UIAtlas>("UI/Atlas/p004_Nailshop");

                InitBubbleIcon("Nail");
                break;
            default:
                Debug.Log("没有配置该场景类型");
                break;
        }
    }

    protected void Init()
    {
        // The bubble is searched for under the UI Root object, not under this GameObject. Its idle
        // TweenScale stays off until a pop-in has finished.
        mBubblePanel = WJUtils.FindGameObjectByNameInAllChildren(GameObject.Find("UI Root"), "BubblePanel");
        mBubble = WJUtils.FindGameObjectByNameInAllChildren(mBubblePanel, "Bubble");
        mBubbleIcon = WJUtils.FindGameObjectByNameInAllChildren(mBubblePanel, "Icon").GetComponent<UISprite>();
        mBubbleTweenScale = mBubble.GetComponent<TweenScale>();
        mBubbleTweenScale.enabled = false ;
    }

    /// <summary>
    /// 初始化默认的 Icon
    /// </summary>
    /// <param name="lockType"></param>
    protected void InitBubbleIcon(string lockType)
    {
        // Rebuilds the list from every template whose LockType equals the given type, such as
        // "Costumes" for page P002, and skips the listed default keys. The list keeps the order of
        // ScrollItemTemplate.Lis().
        mBubbleIconList = new List<ScrollItemTemplate>();
        for(int i=0; i < ScrollItemTemplate.Lis().Count; i++) {
            if(ScrollItemTemplate.Lis()[i].LockType == lockType) {
                string key = ScrollItemTemplate.Lis()[i].key;
                // 排除掉默认的 Icon，如 Dress_01
                if(key == "Dress_01" || key == "MakeSuit_01" || key == "Eyelash_01" || key == "Eyeshadow_01" || key == "Blusher_01" 
                    || key == "Facepaint_01" || key == "Nail_01" || key == "Texture_01") {

                }
                else {
                    mBubbleIconList.Add(ScrollItemTemplate.Lis()[i]);
                }
            }
        }
    }

    /// <summary>
    /// 显示泡泡
    /// </summary>
    public void ShowBubble()
    {
        // The target state is read from the stored icon's current template flags, not from the
        // state it had when it was shown. For example, if the last icon is locked now, only a
        // costing item is wanted next.
        BubbleItemState curbubbleState = BubbleItemState.None;
        // 首次不显示 free 的
        if(GameProgressData.Instance.GetBubbleCurrentIcon() != string.Empty) {
            // 如果能免费，转化为 lock, 如果是lock，转换为cost，如果是cost，则为正常的；如果是正常，转换为能免费get的
            if(BubbleState(GameProgressData.Instance.GetBubbleCurrentIcon()) == BubbleItemState.GetFreeState) {
                curbubbleState = BubbleItemState.LockState;
            }
            else if(BubbleState(GameProgressData.Instance.GetBubbleCurrentIcon()) == BubbleItemState.LockState) {
                curbubbleState = BubbleItemState.CostState;
            }
            else if(BubbleState(GameProgressData.Instance.GetBubbleCurrentIcon()) == BubbleItemState.CostState) {
                curbubbleState = BubbleItemState.NormalState;
            }
            else if(BubbleState(GameProgressData.Instance.GetBubbleCurrentIcon()) == BubbleItemState.NormalState) {
                curbubbleState = BubbleItemState.GetFreeState;
            }
        }
        else { // 如果是第一次默认为 正常的
            curbubbleState = BubbleItemState.NormalState;
        }

        // Picks random items until one matches the wanted state; if the list has no item in that
        // state the first random item is kept, and an empty list fails on the first pick.
        bool hasMatch = mBubbleIconList.Exists(item => BubbleState(item.key) == curbubbleState);
        int i = WJUtils.RandomInt(mBubbleIconList.Count);
        while(hasMatch && BubbleState(mBubbleIconList[i].key) != curbubbleState) {
            i = WJUtils.RandomInt(mBubbleIconList.Count);
        }

        // The chosen key is shown and then saved, so the target state of the next call depends on
        // this key.
        string iconKey = mBubbleIconList[i].key;
        ShowBubble(iconKey);

        // 保存最后一次显示的Icon
        GameProgressData.Instance.SetBubbleCurrentIcon(iconKey);
    }

    /// <summary>
    /// When the bubble is disabled, this sets the icon with alpha 0 and grows the bubble from zero
    /// to full scale over 0.5 s with an OutBack ease. It then reveals the icon, turns on the idle
    /// tween and schedules HideBubble after 5 s. If the bubble is showing or visible, the icon is
    /// kept and only the 5 s timer restarts. During Hide the call does nothing.
    /// </summary>
    public void ShowBubble(string dressKey) 
    {
        if(mBubblePopState == BubblePopState.Disable) {
            mBubble.SetActive(true);
            mBubbleIcon.alpha = 0f;
            mBubbleIcon.spriteName = ScrollItemTemplate.Tem(dressKey).Icon;
            mBubbleIcon.MakePixelPerfect();

            mBubble.transform.localScale = Vector3.zero;
            mBubble.transform.DOKill();
            mBubblePopState = BubblePopState.Show;
            DOTween.To(() => {
                return mBubble.transform.localScale;
            }, (sc) => {
                mBubble.transform.localScale = sc;
            }, Vector3.one, 0.5f).SetEase(Ease.OutBack)
            .OnComplete(() => {
                mBubbleIcon.alpha = 1f;
                mBubblePopState = BubblePopState.Normal;
                mBubbleTweenScale.enabled = true;
                Invoke("HideBubble", 5.0f);
            });
        }
        else if(mBubblePopState == BubblePopState.Show || mBubblePopState == BubblePopState.Normal) {
            mBubbleTweenScale.enabled = true;
            CancelInvoke("HideBubble");
            Invoke("HideBubble", 5.0f);
        }
    }

    /// <summary>
    /// Cancels any scheduled hide, stops the idle tween and shrinks the bubble to zero over 0.5 s.
    /// Only when the shrink completes is the bubble deactivated and the state set back to Disable,
    /// which lets the next show call pop it in again.
    /// </summary>
    public void HideBubble()
    {
        CancelInvoke("HideBubble");
        mBubbleTweenScale.enabled = false;
        mBubblePopState = BubblePopState.Hide;
        DOTween.To(() => {
            return mBubble.transform.localScale;
        }, (sc) => {
            mBubble.transform.localScale = sc;
        }, Vector3.zero, 0.5f).OnComplete(() => {
            mBubbleIcon.alpha = 0f;
            mBubble.transform.localScale = Vector3.zero;
            mBubble.SetActive(false);
            mBubblePopState = BubblePopState.Disable;
        });
    }

    /// <summary>
    /// 手动获得 Want->点击Getwant新手引导
    /// </summary>
    public void ShowGetWantItemBubble(string dressKey)
    {
        // dressKey is used only in this Disable branch; the other branches keep the sprite already
        // set. Unlike ShowBubble, the icon is visible from the start, particles and a sound play
        // after the pop-in, and the bubble hides after 1 s.
        if(mBubblePopState == BubblePopState.Disable) {
            mBubble.SetActive(true);
            mBubbleIcon.alpha = 1f;
            mBubbleIcon.spriteName = ScrollItemTemplate.Tem(dressKey).Icon;
            mBubbleIcon.MakePixelPerfect();
            mBubble.transform.localScale = Vector3.zero;
            mBubble.transform.DOKill();
            mBubblePopState = BubblePopState.Show;
            DOTween.To(() => {
                return mBubble.transform.localScale;
            }, (sc) => {
                mBubble.transform.localScale = sc;
            }, Vector3.one, 0.5f).SetEase(Ease.OutBack)
            .OnComplete(() => {
                PlayGetWantBubbleParticles();
                Common.PlaySoundEffect("004:009");
                CancelInvoke("HideBubble");
                Invoke("HideBubble", 1.0f);
            });
        }
        else if(mBubblePopState == BubblePopState.Hide) {
            // A hide in progress lasts 0.5 s, so the pop-in is tried again after the same delay.
            Invoke("DelayPlayGetWantBubble", 0.5f);
        }
        else if(mBubblePopState == BubblePopState.Normal || mBubblePopState == BubblePopState.Show) {
            mBubbleIcon.alpha = 1f;
            PlayGetWantBubbleParticles();
            Common.PlaySoundEffect("004:009");
            CancelInvoke("HideBubble");
            Invoke("HideBubble", 1.0f);
        }
    }

    /// <summary>
    /// Grows the bubble back to full scale from its size when the timer fires, without changing the
    /// sprite. It then plays the same particles and sound and hides after 1 s.
    /// </summary>
    protected void DelayPlayGetWantBubble()
    {
        CancelInvoke("HideBubble");
        mBubble.SetActive(true);
        mBubbleIcon.alpha = 1f;
        mBubblePopState = BubblePopState.Show;
        DOTween.To(() => {
            return mBubble.transform.localScale;
        }, (sc) => {
            mBubble.transform.localScale = sc;
        }, Vector3.one, 0.5f).SetEase(Ease.OutBack)
        .OnComplete(() => {
            PlayGetWantBubbleParticles();
            Common.PlaySoundEffect("004:009");
            Invoke("HideBubble", 1.0f);
        });
    }

    public void PlayGetWantBubbleParticles()
    {
        // Spawns the click particle prefab for the bubble and starts it at once.
        ParticleSystem ps = Common.ShowParticles("Particles/commonclick/right", mBubble, 3.0f, false);
        ps.Play();
    }
    
    /// <summary>
    /// 获取泡泡里面，当前的icon的项目
    /// </summary>
    /// <returns></returns>
    public string GetBubbleCurrentIcon()
    {
        return GameProgressData.Instance.GetBubbleCurrentIcon();
    }

    // 获取当前 itemKey
    protected BubbleItemState BubbleState(string itemKey)
    {
        // The checks run in order, so an item that is both free-to-get and locked reports
        // GetFreeState, and a locked item with a price reports LockState. Only a non-zero Costed
        // with neither flag set gives CostState.
        ScrollItemTemplate template = ScrollItemTemplate.Tem(itemKey);
        // 是否 Free
        if(GetScrollItemGetFreeState(template)) {
            return BubbleItemState.GetFreeState;
        }

        // 是否 lock
        if(GetScrollItemLockState(template)) {
            return BubbleItemState.LockState;
        }

        // 是否 Costing
        if(template.Costed != 0) {
            return BubbleItemState.CostState;
        }

        return BubbleItemState.NormalState;
    }

    // 获取 Item *本地化 的 Lock 状态
    protected bool GetScrollItemLockState(ScrollItemTemplate sender)
    {
        // When Common.IsEnableVideoGetFree() is true the _cn flag is read, and otherwise the plain
        // flag. GetScrollItemGetFreeState makes the same choice.
        if(Common.IsEnableVideoGetFree()) {
            return sender.IsLocked_cn;
        }
        else {
            return sender.IsLocked;
        }
    }

    // 获取 Item GetFree 状态
    protected bool GetScrollItemGetFreeState(ScrollItemTemplate sender)
    {
        if(Common.IsEnableVideoGetFree()) {
            return sender.CanGetFree_cn;
        }
        else {
            return sender.CanGetFree;
        }
    }
}
