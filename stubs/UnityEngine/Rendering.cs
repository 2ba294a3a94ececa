// Stand-in for the Unity engine (UnityEngine): materials, shaders, textures, sprites, meshes, mesh filters, renderers,
// canvas, particles, immediate-mode GUI/GL/Graphics (nothing is drawn; what is set is kept).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
        private readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        private readonly Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();

        // The renderer whose own instance this is (see Renderer.material).
        internal Renderer owner;

        public Material(Shader shader)
        {
            this.shader = shader;
            renderQueue = 2000;
        }

        // A copy with the same shader and properties (what Renderer.material makes).
        internal Material Copy()
        {
            Material m = new Material(shader);
            m.name = name + " (Instance)";
            m.renderQueue = renderQueue;
            foreach (KeyValuePair<string, Color> p in m_Colors)
            {
                m.m_Colors[p.Key] = p.Value;
            }
            foreach (KeyValuePair<string, float> p in m_Floats)
            {
                m.m_Floats[p.Key] = p.Value;
            }
            foreach (KeyValuePair<string, Texture> p in m_Textures)
            {
                m.m_Textures[p.Key] = p.Value;
            }
            return m;
        }

        public Shader shader { get; set; }
        public int renderQueue { get; set; }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

        public void SetColor(string name, Color value)
        {
            m_Colors[name] = value;
        }

        public Color GetColor(string name)
        {
            Color c;
            return m_Colors.TryGetValue(name, out c) ? c : Color.white;
        }

        public void SetFloat(string name, float value)
        {
            m_Floats[name] = value;
        }

        public void SetTexture(string name, Texture value)
        {
            m_Textures[name] = value;
        }

        public Texture GetTexture(string name)
        {
            Texture t;
            return m_Textures.TryGetValue(name, out t) ? t : null;
        }
    }

    public sealed class Shader : Object
    {
        private static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

        private Shader()
        {
        }

        // Every shader name is known here: the same Shader object per name.
        public static Shader Find(string name)
        {
            Shader s;
            // Unity's Shader.Find returns null for a name it has no shader for; this stub always
            // returns a shader, even for a null or unknown name.
            if (!s_Shaders.TryGetValue(name ?? string.Empty, out s) || !s)
            {
                s = new Shader();
                s.name = name;
                s_Shaders[name ?? string.Empty] = s;
            }
            return s;
        }
    }

    public class Texture : Object
    {
        private int m_Width;
        private int m_Height;

        public virtual int width { get { return m_Width; } set { m_Width = value; } }
        public virtual int height { get { return m_Height; } set { m_Height = value; } }
        public int anisoLevel { get; set; }
    }

    public enum TextureFormat
    {
        RGB24 = 3
    }

    public enum RenderTextureFormat
    {
        ARGB32 = 0
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
            : this(width, height)
        {
        }

        public void Apply()
        {
        }

        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
        }

        public void ReadPixels(Rect source, int destX, int destY)
        {
        }

        // Not a real image: the PNG signature, so the bytes are non-empty and look like a PNG.
        public byte[] EncodeToPNG()
        {
            return new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
        }

        public bool LoadImage(byte[] data)
        {
            // Unity's LoadImage resizes the texture to the decoded image and returns false for
            // data it cannot decode; this stub accepts any non-null bytes and keeps the width and
            // height.
            return data != null;
        }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width;
            this.height = height;
        }

        private static RenderTexture s_Active;

        static RenderTexture()
        {
            Host.Resetting += () => s_Active = null;
        }

        public static RenderTexture active { get { return s_Active; } set { s_Active = value; } }

        public bool Create()
        {
            return true;
        }

        public void Release()
        {
        }
    }

    public struct WebCamDevice
    {
        public string name { get { return null; } }
        public bool isFrontFacing { get { return false; } }
    }

    // No camera here: devices is empty and Play/Stop do nothing.
    public sealed class WebCamTexture : Texture
    {
        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight, int requestedFPS)
        {
            name = deviceName;
            width = requestedWidth;
            height = requestedHeight;
        }

        public static WebCamDevice[] devices { get { return new WebCamDevice[0]; } }

        public int videoRotationAngle { get { return 0; } }

        public void Play()
        {
        }

        public void Stop()
        {
        }
    }

    public sealed class Sprite : Object
    {
        private Sprite()
        {
        }

        internal Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            // This stub ignores rect and pivot and keeps only the texture, unlike Unity, which
            // stores both and exposes texture publicly.
            Sprite s = new Sprite();
            s.texture = texture;
            return s;
        }
    }

    public sealed class Mesh : Object
    {
        public Bounds bounds { get; set; }
    }

    public class Renderer : Component
    {
        private Material[] m_Materials = new Material[0];

        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set
            {
                if (m_Materials.Length == 0)
                {
                    m_Materials = new Material[1];
                }
                m_Materials[0] = value;
            }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])m_Materials.Clone(); }
            set { m_Materials = value == null ? new Material[0] : (Material[])value.Clone(); }
        }

        // The renderer's own copy of its first material, made on first access (a blank one if it has none).
        public Material material
        {
            get
            {
                if (m_Materials.Length == 0)
                {
                    sharedMaterial = new Material(Shader.Find("Standard"));
                }
                MakeOwned(0);
                return m_Materials[0];
            }
            set { sharedMaterial = value; }
        }

        public Material[] materials
        {
            get
            {
                for (int i = 0; i < m_Materials.Length; i++)
                {
                    MakeOwned(i);
                }
                return (Material[])m_Materials.Clone();
            }
            set { sharedMaterials = value; }
        }

        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";

        // Swaps slot i for this renderer's own copy, unless it already holds one.
        private void MakeOwned(int i)
        {
            Material shared = m_Materials[i];
            if (shared && shared.owner == this)
            {
                return;
            }
            m_Materials[i] = shared ? shared.Copy() : new Material(Shader.Find("Standard"));
            m_Materials[i].owner = this;
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    // The model's mesh, as the scene or prefab content sets it.
    public sealed class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }

        // The current pose is the rest pose here (no skinning): the baked mesh gets the shared mesh's bounds.
        public void BakeMesh(Mesh mesh)
        {
            mesh.bounds = sharedMesh == null ? default(Bounds) : sharedMesh.bounds;
        }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public sealed class Canvas : Behaviour
    {
        public bool overrideSorting { get; set; }
        public int sortingOrder { get; set; }
    }

    // Plays until stopped (no particle art, so no duration of its own); comes with its renderer, as in Unity.
    [RequireComponent(typeof(ParticleSystemRenderer))]
    public sealed class ParticleSystem : Component
    {
        private bool m_Playing;

        public bool isPlaying { get { return m_Playing; } }
        public bool isStopped { get { return !m_Playing; } }

        public bool IsAlive(bool withChildren)
        {
            if (m_Playing)
            {
                return true;
            }
            if (withChildren)
            {
                foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>())
                {
                    if (ps.m_Playing)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        // Like Unity's Play()/Stop() (withChildren defaults to true): children follow.
        public void Play()
        {
            foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>())
            {
                ps.m_Playing = true;
            }
            m_Playing = true;
        }

        public void Stop()
        {
            foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>())
            {
                ps.m_Playing = false;
            }
            // Unity's default Stop only stops emitting, so IsAlive stays true while particles
            // remain. In this stub the system counts as dead as soon as it is stopped.
            m_Playing = false;
        }
    }

    public sealed class ParticleSystemRenderer : Renderer
    {
    }

    public class ParticleEmitter : Component
    {
        public bool emit { get; set; } = true;
    }

    public sealed class GUIContent
    {
        public GUIContent(string text)
        {
            this.text = text;
        }

        internal string text { get; private set; }
    }

    // Immediate-mode GUI: nothing is drawn and no button is ever pressed.
    public class GUI
    {
        public static bool Button(Rect position, GUIContent content)
        {
            return false;
        }
    }

    public sealed class GL
    {
        public static void PushMatrix()
        {
        }

        public static void PopMatrix()
        {
        }

        public static void LoadPixelMatrix(float left, float right, float bottom, float top)
        {
        }
    }

    public sealed class Graphics
    {
        public static void DrawTexture(Rect screenRect, Texture texture, Material mat)
        {
        }
    }
}
