/*
 * Controls one pop-up item. It can show with a damped scale wobble, close with a linear shrink,
 * load its sprite from its index, and report taps to the enclosing DampBox. RunAni and Close both
 * stop the object's running WJAction actions first, so the last call decides the scale. A finished
 * Close removes the tap handler, so RegistEvent must run again after each reopen.
 */
using UnityEngine;

public class BoxItem : MonoBehaviour {

    public bool clickEffect = true;
    public bool testMode;
    public bool startAni;
    [HideInInspector]
    public bool runEffect;

    public string path = "[Multi-Language Textures]";
    public string prefix = "dance";

    [HideInInspector]
    public int index;

    private NGUIEventDelegate d;

    private DampBox box;

    void Start () {
        box = GetComponentInParent<DampBox>();
        d = GetComponent<NGUIEventDelegate>();
        if (testMode)
        {
            RegistEvent();
        }
        if (startAni)
        {
            RunAni(1);
        }
    }

    public void RegistEvent()
    {
        if (d)
        {
            d.OnTouchEnd += ClickItem;
        }
    }

    /// <summary>
    /// A call made while a wobble is still running is ignored, because runEffect is cleared only in
    /// the completion callback. Scale is reset to one before restarting, so a half-finished close
    /// does not carry over.
    /// </summary>
    public void RunAni(float duration = 1,float delay = 0,ED_Void call = null)
    {
        if (!runEffect)
        {
            runEffect = true;
            gameObject.SetActive(true);
            gameObject.transform.localScale = Vector3.one;
            WJAction.stopAllAction(gameObject);
            WJAction act = WJAction.runAction(gameObject, (float time) =>
            {

                // X and Y use different phase offsets, so they swing out of step. At time 0,
                // DampMotion(0, 0.309) is about 0.79 and DampMotion(0, 0.204) is about 1.21, and
                // both settle toward 1.
                float scaleX = DampMotion(time, 0.309f);
                float scaleY = DampMotion(time, 0.204f);
                gameObject.transform.localScale = new Vector3(scaleX, scaleY, 1);

            }, duration, delay);
            act.overCall += () =>
            {
                runEffect = false;
                if (call != null)
                {
                    call();
                }
            };
        }
    }

    /// <summary>
    /// Scale falls as 1 - time on X and Y. When the shrink ends, the tap handler is removed, the
    /// callback runs, and then the object is destroyed or only deactivated.
    /// </summary>
    public void Close(bool destroy,ED_Void call,float duration = 0.1f, float delay = 0)
    {
        WJAction.stopAllAction(gameObject);
        WJAction act = WJAction.runAction(gameObject, (float time) =>
        {
            gameObject.transform.localScale = new Vector3(1 - time, 1 - time, 1);
        }, duration, delay);
        act.overCall += () =>
        {
            if (d)
            {
                d.OnTouchEnd -= ClickItem;
            }
            runEffect = false;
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
        };
    }

    public void ReloadSpr()
    {
        SpriteRenderer sr = GetComponent<SpriteRenderer>();
        if (sr)
        {
            // Sprites are numbered from 1, so index 0 with the default fields loads
            // "[Multi-Language Textures]/dance1". A UISprite on the same object gets the same name
            // without the path.
            string path1 = path + "/" + prefix + (index + 1);
            Debug.Log(path1);
            sr.sprite = Resources.Load<Sprite>(path1);
        }
        UISprite us= GetComponent<UISprite>();
        if (us)
        {
            us.spriteName = prefix + (index + 1);
        }
    }

    void ClickItem(NGUIEventDelegate e)
    {
        if (WJUtils.CanClick(0.5f))
        {
            if (box && box.clickCall != null)
            {
                box.clickCall(index);
            }
            if (clickEffect)
            {
                RunAni();
            }
        }
    }

    /// <summary>
    /// 阻尼运动 (x,y)
    /// </summary>
    /// <param name="dampingFactor"> D阻尼系数</param>
    /// <param name="velocityFactor"> V频率系数</param>
    public static float DampMotion(float x, float offset, float dampingFactor = 5, float velocityFactor = 20)
    {
        // A decaying cosine is subtracted from 1, so the result starts away from 1 and swings ever
        // less around it as x grows.
        return 1 - Mathf.Exp(-1 * dampingFactor * (x + offset)) * Mathf.Cos(velocityFactor * (x + offset));
    }

    /// <summary>
    /// 阻尼运动的负相位 (y)
    /// </summary>
    public static float DampMotionInverse(float x, float offset, float dampingFactor = 5, float velocityFactor = 20)
    {
        // The result equals 1 minus DampMotion for the same arguments, so it decays toward 0.
        return Mathf.Exp(-1 * dampingFactor * (x + offset)) * Mathf.Cos(velocityFactor * (x + offset));
    }

    /// <summary>
    /// 朝一定距离方向跳跃.
    /// </summary>
    /// <param name="deltaPos">偏移多少</param>
    /// <param name="height">弹框上升到多高</param>
    /// <param name="jump">弹的次数</param>
    public static void JumpBy(GameObject target, Vector3 deltaPos, float height, float jump, float duration = 1, float delay = 0, ED_Void call = null)
    {
        Vector3 originPostion = target.transform.localPosition;
        WJAction act = WJAction.runAction(target, (float time) =>
        {
            // frac runs from 0 to 1 jump times as time goes from 0 to 1, and 4*frac*(1-frac) peaks
            // at 1 when frac is 0.5. With jump 2, time 0.25 puts y at height plus a quarter of
            // deltaPos.y, while Z keeps its start value.
            float frac = (time * jump) % 1.0f;
            float y = height * 4 * frac * (1 - frac);
            y += deltaPos.y * time;
            float x = deltaPos.x * time;
            target.transform.localPosition = new Vector3(originPostion.x + x, originPostion.y + y,originPostion.z);
        }, duration, delay);

        act.overCall += () =>
        {
            if (call != null)
            {
                call();
            }
        };


    }
}
