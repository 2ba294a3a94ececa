/*
 * Covers the screen with a quad, optionally textured, fades its alpha in or out, then calls a
 * completion delegate. The static ShowScreenFade instantiates a prefab from Resources and fills in
 * the settings. Start then sizes the child quad "_ScreenFade" in DoFadeInit and runs DoFade, which
 * tweens the material alpha with iTween and reports through OnFadeComplete or DelayInvokeCallback.
 * The instance ShowScreenFade reuses an existing object for another fade, and Release destroys it.
 */
using UnityEngine;
using System.Collections;

public class WJScreenFade : MonoBehaviour
{
    public delegate void OnCompleteDelegate(WJScreenFade fade);

    /// <summary>
    /// FadeIn animates alpha from 0 to 1, covering the screen; FadeOut goes from 1 to 0.
    /// </summary>
    public enum FadeMode 
    {
        FadeIn,
        FadeOut
    };

    private Color m_fadeColor;
    private Texture2D m_texture;
    private float m_rotationZ;
    private float m_fadeTime;
    private float m_waitTime;
    private FadeMode m_fadeMode;

    private OnCompleteDelegate m_onComplete;
	
    void Start () {
        DoFadeInit();
    }
	
    void DoFadeInit()
    {
        GameObject quad = transform.Find("_ScreenFade").gameObject;
        Transform quadTransform = quad.transform;

        if (m_texture != null)
        {
            quad.GetComponent<Renderer>().material.mainTexture = m_texture;

            // Quarter-turn rotations swap the screen's width and height, so the texture is fitted
            // to the rotated quad.
            bool isRotate = (m_rotationZ == 90 || m_rotationZ == -90 || m_rotationZ == 270 || m_rotationZ == -270);
            float textureWHPercent = (float)m_texture.width / m_texture.height;
            float ratioX = (float)Screen.width / m_texture.width;
            float ratioY = (float)Screen.height / m_texture.height;
            float screenWidth = Screen.width;
            float screenHeight = Screen.height;

            if (isRotate)
            {
                ratioX = (float)Screen.height / m_texture.width;
                ratioY = (float)Screen.width / m_texture.height;
                screenWidth = Screen.height;
                screenHeight = Screen.width;
            }

            float newWidth;
            float newHeight;

            // Cover-fit that keeps the texture's aspect. For example, a 1920×1080 screen and a
            // 1024×1024 texture give ratioX 1.875 > ratioY 1.05. The quad is then 1920×1920 and
            // overhangs by offsetY = (1920 − 1080) / 2 = 420 pixels at top and bottom.
            if (ratioX > ratioY)
            {
                newWidth = screenWidth;
                newHeight = newWidth / textureWHPercent;
            }
            else
            {
                newHeight = screenHeight;
                newWidth = newHeight * textureWHPercent;
            }

            float offsetX = (newWidth - Screen.width) / 2;
            float offsetY = (newHeight - Screen.height) / 2;

            // The overhanging screen corners are turned into world points at z 0 and then into
            // this object's local space; their span becomes the quad's scale.
            Vector3 bottomLeft = transform.InverseTransformPoint(Camera.main.ScreenToWorldPoint(new Vector3(-offsetX, -offsetY, 0)));
            Vector3 topRight = transform.InverseTransformPoint(Camera.main.ScreenToWorldPoint(new Vector3(Screen.width + offsetX, Screen.height + offsetY, 0)));

            float width = topRight.x - bottomLeft.x;
            float height = topRight.y - bottomLeft.y;

            quadTransform.localScale = new Vector3(width, height, 1f);
            quadTransform.localRotation = Quaternion.Euler(0, 0, m_rotationZ);
        }
        else
        {
            quad.GetComponent<Renderer>().material.mainTexture = null;
            // Without a texture, the quad gets a fixed 20×20 scale.
            quadTransform.localScale = new Vector3(20, 20, 1);
        }

        DoFade();
    }

    void DoFade()
    {
        GameObject quad = transform.Find("_ScreenFade").gameObject;
        Color color = m_fadeColor;

        // A zero or negative fade time sets the final alpha at once and goes straight to the
        // delayed callback.
        if (m_fadeTime > 0.0f)
        {
            if (m_fadeMode == FadeMode.FadeIn)
            {
                color.a = 0.0f;

                quad.GetComponent<Renderer>().material.color = color;
                // iTween calls OnFadeComplete by name on this GameObject when the tween ends.
                iTween.FadeTo(quad, iTween.Hash("amount", 1, "time", m_fadeTime, "oncomplete", "OnFadeComplete", "oncompletetarget", this.gameObject));
            }
            else
            {
                color.a = 1.0f;

                quad.GetComponent<Renderer>().material.color = color;
                iTween.FadeTo(quad, iTween.Hash("amount", 0, "time", m_fadeTime, "oncomplete", "OnFadeComplete", "oncompletetarget", this.gameObject));
            }
        }
        else
        {
            int alpha = (m_fadeMode == FadeMode.FadeIn) ? 1 : 0;
            color.a = alpha;
            quad.GetComponent<Renderer>().material.color = color;

            StartCoroutine("DelayInvokeCallback");
        }
    }

    void OnFadeComplete()
    {
        if (m_onComplete != null)
        {
            // A wait time holds the finished fade on screen for that many seconds before
            // reporting.
            if (m_waitTime > 0.0f)
            {
                StartCoroutine("DelayInvokeCallback");
            }
            else
            {
                m_onComplete(this);
            }
        }
    }

    IEnumerator DelayInvokeCallback()
    {
        yield return new WaitForSeconds(m_waitTime);

        if (m_onComplete != null)
        {
            m_onComplete(this);
        }
    }


    /// <summary>
    /// Only the prefab is loaded here. The caller copies all settings onto the component right
    /// after, before its Start runs.
    /// </summary>
    private static WJScreenFade CreateScreenFadeObject(float cameraDepth)
    {
        GameObject fadeObject = Instantiate(Resources.Load("UI/Prefabs/P004/_CameraScreenFade")) as GameObject;
        return fadeObject.GetComponent<WJScreenFade>();
    }

    public void Release()
    {
        GameObject.Destroy(this.gameObject);
    }

    public static WJScreenFade ShowScreenFade(FadeMode mode, Color color, float time, OnCompleteDelegate onComplete, float cameraDepth = 100.0f)
    {
        return ShowScreenFade(mode, color, null, 0.0f, time, 0.0f, onComplete, cameraDepth);
    }

    public static WJScreenFade ShowScreenFade(FadeMode mode, Color color, Texture2D texture, float rotationZ, float time, float waitTime, OnCompleteDelegate onComplete, float cameraDepth = 100.0f)
    {
        WJScreenFade screenFade = CreateScreenFadeObject(cameraDepth);
        screenFade.m_fadeColor = color;
        screenFade.m_texture = texture;
        screenFade.m_rotationZ = rotationZ;
        screenFade.m_fadeTime = time;
        screenFade.m_waitTime = waitTime;
        screenFade.m_onComplete = onComplete;
        screenFade.m_fadeMode = mode;
        return screenFade;
    }

    public void ShowScreenFade(FadeMode mode, OnCompleteDelegate onComplete = null, float time = -1.0f)
    {
        m_fadeMode = mode;
        m_onComplete = onComplete;

        // Passing -1, the default, keeps the previous fade time. DoFade sets the starting alpha
        // itself, so the new fade does not continue from the current value.
        if (time != -1.0f)
        {
            m_fadeTime = time;
        }

        DoFade();
    }
}
