// Stand-in for NGUI (Tasharen): UIRect, UIWidget, UIBasicSprite, UISprite, UITexture, UILabel and UIPanel keep their values; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public abstract float alpha { get; set; }

    // The nearest UIRect above this one.
    public UIRect parent
    {
        get { return NGUITools.FindInParents<UIRect>(transform.parent); }
    }
}

public class UIWidget : UIRect
{
    public UIPanel panel;
    public bool autoResizeBoxCollider;

    private Color mColor = Color.white;
    private int mDepth;
    private int mWidth = 100;
    private int mHeight = 100;
    private Texture mTexture;

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public override float alpha
    {
        get { return mColor.a; }
        set { mColor.a = value; }
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    public int width
    {
        get { return mWidth; }
        // Any value is stored here, zero or negative too; NGUI first raises it to the widget's
        // minimum width.
        set { SetDimensions(value, mHeight); }
    }

    public int height
    {
        get { return mHeight; }
        set { SetDimensions(mWidth, value); }
    }

    public virtual Vector2 localSize
    {
        get { return new Vector2(mWidth, mHeight); }
    }

    public virtual Texture mainTexture
    {
        get { return mTexture; }
        set { mTexture = value; }
    }

    public void SetDimensions(int w, int h)
    {
        mWidth = w;
        mHeight = h;
        if (autoResizeBoxCollider)
        {
            NGUITools.UpdateWidgetCollider(GetComponent<BoxCollider>(), true);
        }
    }

    // Takes the size of the texture, when there is one.
    public virtual void MakePixelPerfect()
    {
        // The transform is left alone here; NGUI's base UIWidget version rounds the position and
        // resets the scale instead of taking a texture size.
        Texture tex = mainTexture;
        if (tex != null)
        {
            SetDimensions(tex.width, tex.height);
        }
    }

    // As NGUI does, an enabled widget joins the panel above it and leaves it when disabled.
    private void OnEnable()
    {
        if (panel == null)
        {
            panel = NGUITools.FindInParents<UIPanel>(gameObject);
        }
        if (panel != null)
        {
            panel.AddWidget(this);
        }
    }

    private void OnDisable()
    {
        if (panel != null)
        {
            panel.RemoveWidget(this);
            panel = null;
        }
    }
}

public abstract class UIBasicSprite : UIWidget
{
    // NGUI's members (Simple, Sliced...) are not used by the callers.
    public enum Type
    {
    }

    private Type mType;
    private float mFillAmount = 1f;

    public virtual Type type
    {
        get { return mType; }
        set { mType = value; }
    }

    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp(value, 0f, 1f); }
    }
}

public class UISprite : UIBasicSprite
{
    private UIAtlas mAtlas;
    private string mSpriteName;

    public UIAtlas atlas
    {
        get { return mAtlas; }
        set { mAtlas = value; }
    }

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value; }
    }
}

public class UITexture : UIBasicSprite
{
    private Texture mTexture;

    public override Texture mainTexture
    {
        get { return mTexture; }
        set { mTexture = value; }
    }
}

public class UILabel : UIWidget
{
    private string mText = "";
    private Color mEffectColor = Color.black;
    private Color mGradientTop = Color.white;
    private Color mGradientBottom = new Color(0.7f, 0.7f, 0.7f, 1f);

    public string text
    {
        get { return mText; }
        // null is kept as null here; NGUI's setter stores an empty string for it.
        set { mText = value; }
    }

    public Color effectColor
    {
        get { return mEffectColor; }
        set { mEffectColor = value; }
    }

    public Color gradientTop
    {
        get { return mGradientTop; }
        set { mGradientTop = value; }
    }

    public Color gradientBottom
    {
        get { return mGradientBottom; }
        set { mGradientBottom = value; }
    }
}

public class UIPanel : UIRect
{
    private float mAlpha = 1f;
    private readonly List<UIWidget> mWidgets = new List<UIWidget>();

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp(value, 0f, 1f); }
    }

    public void AddWidget(UIWidget w)
    {
        if (w != null && !mWidgets.Contains(w))
        {
            mWidgets.Add(w);
        }
    }

    public void RemoveWidget(UIWidget w)
    {
        mWidgets.Remove(w);
    }
}
