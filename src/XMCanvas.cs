using UnityEngine;

/// <summary>
/// Paint canvas on a renderer: the canvas material shows its origin texture ("_MainTex") and
/// reveals the target texture ("_TargetTex") where the paint mask ("_DrawTex") has been drawn.
/// The mask has the size of the origin texture. DrawPoint places a world point on the canvas
/// through the object's collider bounds, seen along the z (view) axis.
/// </summary>
public class XMCanvas : MonoBehaviour
{
    private const string CanvasShader = "Custom/CanvasCleanEffect";
    private const string CleanTexturePath = "Entities/Characters/Texture/Clean";
    private const int DefaultSize = 256;

    public Material CanvasMaterial;

    private float[] mMask;
    private int mWidth;
    private int mHeight;
    private Texture2D mMaskTexture;
    private Texture mDefaultTexture;

    void Awake()
    {
        Renderer renderer = GetComponent<Renderer>();
        if (CanvasMaterial == null && renderer != null)
        {
            CanvasMaterial = renderer.material;
        }
    }

    /// <summary>
    /// Make-up slots: a fresh canvas material on the renderer, unpainted.
    /// </summary>
    public void SetDefaultCanvasMaterial()
    {
        SetDefault(0, null);
    }

    /// <summary>
    /// Nail colour canvas: a fresh canvas material in material slot 0, unpainted.
    /// </summary>
    public void NailSetDefaultCanvasMaterial()
    {
        SetDefault(0, null);
    }

    /// <summary>
    /// Nail pattern canvas: a fresh canvas material in material slot 1 over a clean texture.
    /// </summary>
    public void TextureSetDefaultCanvasMaterial()
    {
        SetDefault(1, CleanTexturePath);
    }

    public void SetOriginTexture(string path)
    {
        CanvasMaterial.SetTexture("_MainTex", Resources.Load<Texture>(path));
        Clear();
    }

    public void SetTargetTexture(string path)
    {
        CanvasMaterial.SetTexture("_TargetTex", Resources.Load<Texture>(path));
    }

    /// <summary>
    /// Erases all paint; the mask follows the current origin texture size.
    /// </summary>
    public void Clear()
    {
        Texture origin = CanvasMaterial != null ? CanvasMaterial.GetTexture("_MainTex") : null;
        mWidth = origin != null && origin.width > 0 ? origin.width : DefaultSize;
        mHeight = origin != null && origin.height > 0 ? origin.height : DefaultSize;
        mMask = new float[mWidth * mHeight];
        mMaskTexture = new Texture2D(mWidth, mHeight);
        ApplyMask(0f);
    }

    /// <summary>
    /// Paints one stamp of size (in mask pixels) at worldPos. Returns false when the point is
    /// outside this canvas or the canvas has no enabled collider.
    /// </summary>
    public bool DrawPoint(Vector3 worldPos, Color color, Vector2 size)
    {
        Collider collider = GetComponent<Collider>();
        if (collider == null || !collider.enabled || !gameObject.activeInHierarchy || CanvasMaterial == null)
        {
            return false;
        }
        Bounds bounds = collider.bounds;
        Vector3 extents = bounds.extents;
        if (extents.x <= 0f || extents.y <= 0f)
        {
            return false;
        }
        float u = (worldPos.x - (bounds.center.x - extents.x)) / (2f * extents.x);
        float v = (worldPos.y - (bounds.center.y - extents.y)) / (2f * extents.y);
        if (u < 0f || u > 1f || v < 0f || v > 1f)
        {
            return false;
        }

        if (mMask == null)
        {
            Clear();
        }
        int cx = (int)(u * (mWidth - 1));
        int cy = (int)(v * (mHeight - 1));
        int halfW = (int)(size.x / 2f);
        int halfH = (int)(size.y / 2f);
        for (int y = Mathf.Max(0, cy - halfH); y <= Mathf.Min(mHeight - 1, cy + halfH); y++)
        {
            for (int x = Mathf.Max(0, cx - halfW); x <= Mathf.Min(mWidth - 1, cx + halfW); x++)
            {
                int i = y * mWidth + x;
                if (mMask[i] < color.a)
                {
                    mMask[i] = color.a;
                }
            }
        }
        ApplyMask(1f);
        return true;
    }

    /// <summary>
    /// Puts a new canvas material into the renderer's material slot, over originPath, or over
    /// the slot's first texture when originPath is null, and clears the paint.
    /// </summary>
    private void SetDefault(int slot, string originPath)
    {
        Renderer renderer = GetComponent<Renderer>();
        Material[] materials = renderer != null ? renderer.materials : null;
        Material old = materials != null && slot < materials.Length ? materials[slot] : CanvasMaterial;

        if (mDefaultTexture == null)
        {
            if (originPath != null)
            {
                mDefaultTexture = Resources.Load<Texture>(originPath);
            }
            else if (old != null && old.GetTexture("_MainTex") != null)
            {
                mDefaultTexture = old.GetTexture("_MainTex");
            }
            else
            {
                mDefaultTexture = Resources.Load<Texture>(CleanTexturePath);
            }
        }

        CanvasMaterial = new Material(Shader.Find(CanvasShader));
        CanvasMaterial.SetTexture("_MainTex", mDefaultTexture);
        CanvasMaterial.SetTexture("_TargetTex", mDefaultTexture);

        if (renderer != null)
        {
            if (materials == null || materials.Length <= slot)
            {
                Material[] grown = new Material[slot + 1];
                for (int i = 0; materials != null && i < materials.Length; i++)
                {
                    grown[i] = materials[i];
                }
                materials = grown;
            }
            materials[slot] = CanvasMaterial;
            renderer.materials = materials;
        }
        Clear();
    }

    private void ApplyMask(float beginDraw)
    {
        mMaskTexture.Apply();
        if (CanvasMaterial != null)
        {
            CanvasMaterial.SetTexture("_DrawTex", mMaskTexture);
            CanvasMaterial.SetFloat("_BeginDraw", beginDraw);
        }
    }
}
