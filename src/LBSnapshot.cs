/*
 * Shows a captured screenshot in a framed popup over a dimming mask, then closes it with a short
 * animation. Awake caches the frame, the texture widget and the mask, and records the texture's
 * on-screen size as its maximum. It also wires each child of SnapshotBg whose name starts with
 * "Button" to OnButtonClick. ShowSnapshot must run after Awake: it stretches the frame to the
 * picture's aspect ratio and shows the mask and frame, while CloseSnapshot shrinks the frame away
 * and hides everything. Clicks are forwarded by button name through SendMessage to a configurable
 * target.
 */
using System;
using UnityEngine;
using WJ.Util;
using DG.Tweening;
using m.math;

[RequireComponent(typeof(UIPanel), typeof(UIAnchor))]
public class LBSnapshot : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy only if it still points at this instance, so
    /// destroying an older instance does not unset a newer one.
    /// </summary>
    public static LBSnapshot Current = null;

    public GameObject ButtonClickTarget;
    public string ButtonClickTargetMethod;
    public AudioClip ButtonClickAudioClip;

    //------------------------------		
    private Transform m_snapshotBgTransform; // Snapshot
    private Transform m_snapshotTransform; // Snapshot/Snapshot
    private UITexture m_snapshotUITexture; //  Texture

    /// <summary>
    /// Visible size captured in Awake as widget size times local scale, so the picture keeps the
    /// same on-screen size once ShowSnapshot resets the scale to one; e.g. width 400 at scale 2
    /// gives 800.
    /// </summary>
    private int m_textureMaxWidth; // 最大宽度
    private int m_textureMaxHeight; // 最大高度

    private Vector3 m_snapshotBgDefaultScale; // SnapshotBg Default Scale.
    //
    private GameObject m_maskSprite;    // Mask Sprite

    //------------------------------
    protected GameObject mClostBtnGo;
    protected GameObject BgContainer;

    protected int bgIndex;

    void Awake()
    {
        BgContainer = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Background");
        // Mask Sprite
        m_maskSprite = transform.Find("MaskTexture").gameObject;
        m_maskSprite.SetActive(false);
        m_maskSprite.GetComponent<UISprite>().alpha = 0.01f; // default.
        // SnapshotBg
        m_snapshotBgTransform = transform.Find("SnapshotBg");
        m_snapshotBgTransform.gameObject.SetActive(false);
        m_snapshotBgDefaultScale = m_snapshotBgTransform.localScale;
        // Snapshot
        m_snapshotTransform = transform.Find("SnapshotBg/SnapshotTexture");
        m_snapshotUITexture = m_snapshotTransform.GetComponent<UITexture>();
        m_textureMaxWidth = (int)(m_snapshotUITexture.width * m_snapshotTransform.localScale.x);
        m_textureMaxHeight = (int)(m_snapshotUITexture.height * m_snapshotTransform.localScale.y);
        // Button
        foreach (Transform button in m_snapshotBgTransform)
        {
            if (button.gameObject.name.StartsWith("Button"))
            {
                button.GetComponent<UIButton>().onClick.Add(new EventDelegate(this.OnButtonClick));
            }
        }

        Current = this;

        mClostBtnGo = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "ButtonClose");
    }

    void OnDestroy()
    {
        if (Current == this)
        {
            Current = null;
        }
    }

    void OnButtonClick()
    {
        string buttonName = UIButton.current.name;

        // Close starts the close animation, but the sound and forwarding below still run, so the
        // target also receives "ButtonClose".
        if (buttonName == "ButtonClose")
        {
            CloseSnapshot((UIButton)UIButton.current);
        }

        if (ButtonClickAudioClip != null)
        {
            WJSound2D.PlayEffect(ButtonClickAudioClip);
        }

        if(ButtonClickTarget!=null && !string.IsNullOrEmpty(ButtonClickTargetMethod))
        {
            ButtonClickTarget.SendMessage(ButtonClickTargetMethod, buttonName, SendMessageOptions.DontRequireReceiver);
        }
    }

    // 显示截图展示窗口
    private void SetSnapshotVisible()
    {
        m_maskSprite.SetActive(true);    // Mask Sprite
        m_maskSprite.GetComponent<UISprite>().alpha = 0.75f; // default.

        m_snapshotBgTransform.gameObject.SetActive(true); // SnapshotBg
    }

    public void ShowSnapshot(Texture2D texture)
    {
       // Background needs at least four children, because bgIndex cycles 0 to 3; each show turns
       // one more on, and CloseSnapshot turns them all off.
       BgContainer.transform.GetChild(bgIndex).gameObject.SetActive(true);
        bgIndex += 1;
        if (bgIndex > 3)
        {
            bgIndex = 0;
        }
        // The widget is reset to the full display area at scale one; the picture is fitted by
        // stretching the parent frame below.
        m_snapshotUITexture.mainTexture = texture;
        m_snapshotUITexture.width = m_textureMaxWidth;
        m_snapshotUITexture.height = m_textureMaxHeight;
        m_snapshotTransform.localScale = Vector3.one;

        // Scale。
        Vector2 bgScale = m_snapshotBgDefaultScale;
        float curScale = (float)texture.width / (float)texture.height;
        float maxScale = (float)m_textureMaxWidth / (float)m_textureMaxHeight;
        // Stretches the frame sideways by how much wider the picture is than the display area.
        // Example: a 1920x1080 picture gives 1.78 and an 800x600 area gives 1.33, so the frame,
        // and the texture inside it, get x scale 1.33 and y scale 1.
        float ratio = curScale /maxScale;
        bgScale.x = ratio;
        bgScale.y = 1;
        m_snapshotBgTransform.localScale = bgScale;

        {
            Vector3 buttonSaleAdapt = Vector3.one;
            foreach (Transform button in m_snapshotBgTransform)
            {
                if (button.gameObject.name.StartsWith("Button"))
                {
                    // Cancels the frame's sideways stretch so the buttons keep their shape; a
                    // frame x scale of 1.33 gives each button 0.75.
                    buttonSaleAdapt.x = 1 / bgScale.x;
                    buttonSaleAdapt.y = 1;
                    button.localScale = buttonSaleAdapt;
                }
            }
        }
        SetSnapshotVisible();
    }

    public void CloseSnapshot(UIButton button)
    {
        // Blocks repeat clicks while the animation runs; the collider is re-enabled once the frame
        // is hidden.
        button.GetComponent<BoxCollider>().enabled = false;
        // The close button pulses to 80 percent and back in two 0.1 second yoyo loops, and then
        // the frame shrinks to zero over 0.5 seconds.
        mClostBtnGo.transform.DOScale(mClostBtnGo.transform.localScale * 0.8f, 0.1f).SetLoops(2, LoopType.Yoyo).OnComplete(delegate
        {
            DOTween.To(() => m_snapshotBgTransform.localScale,
                delegate(Vector3 scale)
                {
                    m_snapshotBgTransform.localScale = scale;
                }, Vector3.zero, 0.5f).SetEase(Ease.InBack).OnComplete(delegate
                {
                    button.GetComponent<BoxCollider>().enabled = true;
                    m_maskSprite.SetActive(false);
                    m_maskSprite.GetComponent<UISprite>().alpha = 0.01f;
                    m_snapshotBgTransform.gameObject.SetActive(false);
                    // The screenshot is released only after the frame is hidden. The zero scale
                    // left here does not carry over, because ShowSnapshot sets the frame scale
                    // anew.
                    WJUtils.ReleaseLastScreenshot();
                    foreach (Transform item in BgContainer.transform)
                    {
                        item.gameObject.SetActive(false);
                    }
                });
        });
    }
}
