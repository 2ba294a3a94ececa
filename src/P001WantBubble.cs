/*
 * Shows a want bubble with an icon, run by a state machine that goes Disable, Show, Normal, Hide
 * and back to Disable. ShowBubble pops the bubble in with a scale tween and schedules HideBubble
 * after 5 seconds; a call while it is visible only restarts that timer. ShowGetWantItemBubble
 * shows a given icon with particles and a sound. If the bubble is shrinking, it waits 0.5 seconds,
 * the length of the hide tween, and then pops the bubble again through DelayPlayGetWantBubble.
 * HideBubble shrinks the bubble, deactivates it and returns to Disable.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 气泡播放组件
/// </summary>
public class P001WantBubble : MonoBehaviour
{
    #region Property
    /// <summary>
    /// Show is the scale-up in progress, Normal is fully shown, Hide is the shrink in progress, and
    /// Disable is inactive; the public methods branch on this value.
    /// </summary>
    public enum BubblePopState
    {
        Show,
        Normal,
        Hide,
        Disable
    }
    #endregion

    #region Field
    protected GameObject mBubblePanel;
    protected GameObject mBubble;
    protected UISprite mBubbleIcon;
    protected TweenScale mBubbleTweenScale;
    public BubblePopState mBubblePopState = BubblePopState.Disable;
    /// <summary>
    /// Indexed by ShowBubble's index argument, so valid indices are 0 to 2.
    /// </summary>
    protected string[] iconNameArr = new string[] { "spabrush01",           // 取颜料
                                                    "spasoap02",            // 钥匙
                                                    "spaoilbottle02" };     // 调色盘
    #endregion

    #region Lifecycle
    void Awake()
    {
        this.mBubblePanel = this.gameObject;
        // The component's own object is the panel; its "Bubble" child carries the icon and a
        // TweenScale that stays disabled until the bubble is fully shown.
        this.mBubble = WJUtils.FindGameObjectByName(mBubblePanel, "Bubble");
        this.mBubbleIcon = WJUtils.FindComponent<UISprite>(mBubble, "Icon");
        this.mBubbleTweenScale = mBubble.GetComponent<TweenScale>();
        this.mBubbleTweenScale.enabled = false;
    }
    #endregion

    #region Public Interface
    /// <summary>
    /// 播放需求气泡
    /// </summary>
    public string ShowBubble(int index)
    {
        // The shared static counter cycles 0, 1, 2, 0: from 2 it increments to 3 and wraps to 0.
        // It advances on every call, whatever the state and whatever index is passed.
        ++P001TrayContorller.bubbleShowIndex;
        if (P001TrayContorller.bubbleShowIndex > 2)
            P001TrayContorller.bubbleShowIndex = 0;
        // An index outside 0 to 2 throws here, after the counter has already advanced.
        string iconName = iconNameArr[index];
        if (mBubblePopState == BubblePopState.Disable)//气泡不在屏幕显示
        {
            this.mBubble.SetActive(true);
            // The icon starts transparent and the bubble at zero scale, so nothing shows until the
            // pop tween runs.
            this.mBubbleIcon.alpha = 0.0f;
            this.mBubbleIcon.spriteName = iconName;
            this.mBubbleIcon.MakePixelPerfect();
            this.mBubble.transform.localScale = Vector3.zero;
            //强制杀死气泡身上的动画
            DOTween.Kill( mBubble.transform ,false );
            mBubblePopState = BubblePopState.Show;
            // 先变大，后播放需求动画(冒泡) 
            DOTween.To(
                () => mBubble.transform.localScale,
                (sc) => mBubble.transform.localScale = sc,
                new Vector3(1.0f, 1.0f, 1.0f),
                0.5f
            ).SetEase(Ease.OutBack)
            .OnComplete(() =>
            {
                // After the OutBack pop the icon becomes visible, the TweenScale effect starts,
                // and the 5-second hide is scheduled.
                this.mBubbleIcon.alpha = 1.0f;
                mBubblePopState = BubblePopState.Normal;
                mBubbleTweenScale.enabled = true;
                Invoke("HideBubble", 5.0f);
            });
        }
        else if (mBubblePopState == BubblePopState.Show || mBubblePopState == BubblePopState.Normal)
        {
            // While visible, the sprite keeps its current name; only the effect and the 5-second
            // hide timer are restarted.
            mBubbleTweenScale.enabled = true;
            CancelInvoke("HideBubble");
            Invoke("HideBubble", 5.0f);
        }
        // The name from iconNameArr is returned even in the Hide state, where nothing is shown.
        return iconName;
    }

    /// <summary>
    /// 关闭气泡
    /// </summary>
    public void HideBubble()
    {
        // Cancelling first keeps a direct call from being followed by a second scheduled hide.
        CancelInvoke("HideBubble");
        this.mBubbleTweenScale.enabled = false;
        mBubblePopState = BubblePopState.Hide;
        DOTween
            .To(
                () => this.mBubble.transform.localScale,
                (sc) => this.mBubble.transform.localScale = sc,
                new Vector3(0, 0, 0),
                0.5f
            )
            .OnComplete(() =>
            {
                // The zero scale and alpha are reapplied and the state is set to Disable, so the
                // next show takes the full pop-in path.
                this.mBubbleIcon.alpha = 0.0f;
                this.mBubble.transform.localScale = Vector3.zero;
                this.mBubble.SetActive(false);
                mBubblePopState = BubblePopState.Disable;
            });
    }

    /// <summary>
    /// 播放获得需求道具的气泡
    /// </summary>
    /// <param name="iconName"></param>
    public void ShowGetWantItemBubble(string iconName)
    {
        // Unlike ShowBubble, the icon is opaque during the pop and the bubble stays up for only
        // 0.6 seconds after it.
        if (mBubblePopState == BubblePopState.Disable)
        {
            this.mBubble.SetActive(true);
            this.mBubbleIcon.alpha = 1.0f;
            this.mBubbleIcon.spriteName = iconName;
            this.mBubbleIcon.MakePixelPerfect();
            this.mBubble.transform.localScale = Vector3.zero;
            mBubble.transform.DOKill(false);
            mBubblePopState = BubblePopState.Show;
            DOTween
                .To(
                    () => this.mBubble.transform.localScale,
                    (sc) => this.mBubble.transform.localScale = sc,
                    new Vector3(1.0f, 1.0f, 1.0f),
                    0.5f
                )
                .SetEase(Ease.OutBack)
                .OnComplete(() =>
                {
                    PlayGetWantBubbleParticles();
                    Common.PlaySoundEffect("004:009");
                    CancelInvoke("HideBubble");
                    Invoke("HideBubble", 0.6f);
                });
        }
        else if (mBubblePopState == BubblePopState.Show || mBubblePopState == BubblePopState.Normal)
        {
            // In this branch iconName is not applied; the sprite already shown gets the particles,
            // sound and a 1-second hide.
            this.mBubbleIcon.alpha = 1.0f;
            PlayGetWantBubbleParticles();
            Common.PlaySoundEffect("004:009");
            CancelInvoke("HideBubble");
            Invoke("HideBubble", 1.0f);
        }
        else if (mBubblePopState == BubblePopState.Hide)
        {
            // The 0.5-second wait matches HideBubble's 0.5-second shrink; iconName is not passed
            // on.
            Invoke("DelayPlayGetWantBubble", 0.5f);
        }
    }
    #endregion         

    #region Private/Protected Method
    /// <summary>
    /// Re-pops the bubble with whatever sprite it last had and does not check the state first.
    /// </summary>
    protected void DelayPlayGetWantBubble()
    {
        CancelInvoke("HideBubble");
        this.mBubble.SetActive(true);
        this.mBubbleIcon.alpha = 1.0f;
        mBubblePopState = BubblePopState.Show;
        DOTween
            .To(
                () => this.mBubble.transform.localScale,
                (sc) => this.mBubble.transform.localScale = sc,
                new Vector3(1.0f, 1.0f, 1.0f),
                0.5f
            )
            .SetEase(Ease.OutBack)
            .OnComplete(() =>
            {
                PlayGetWantBubbleParticles();
                Common.PlaySoundEffect("004:009");
                Invoke("HideBubble", 0.6f);
            });
        
    }
    /// <summary>
    /// 获取需求道具气泡播放的粒子
    /// </summary>
    public void PlayGetWantBubbleParticles()
    {
        // Spawns the particle effect on the bubble object and starts it at once.
        ParticleSystem particle = Common.ShowParticles("Particles/commonclick/right", mBubble, 3.0f, false);
        particle.Play();
    }
    #endregion
}
