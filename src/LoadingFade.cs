/*
 * Contract for loading-screen transitions: call Init first, then fades that invoke their callback
 * when done.
 */
using UnityEngine;

public abstract class  LoadingFade:MonoBehaviour
{
    public abstract void Init();
    public abstract void FadeIn(ED_Void callback);
    public abstract void FadeOut(ED_Void callback);
}
