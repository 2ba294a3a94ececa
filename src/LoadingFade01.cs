/*
 * Fades the child UIWidget named Widget between transparent and opaque over one second, calling
 * the callback once the tween completes.
 */
using UnityEngine;
using DG.Tweening;

public class LoadingFade01 :LoadingFade
{
    protected UIWidget mWidget;
    public override void Init()
    {
        // Init must run before FadeIn or FadeOut, since both of them tween mWidget.
        mWidget = WJUtils.FindComponent<UIWidget>(gameObject, "Widget");
        mWidget.alpha = 0;
       
    }

    public override void FadeIn(ED_Void callback)
    {
        Tween MyTween =  DOTween.To(() => { return mWidget.alpha; }, (float a) => { mWidget.alpha = a; }, 1, 1);
		MyTween.OnComplete (()=> { if(callback!=null)callback();});
    }
    public override void FadeOut(ED_Void callback)
    {
		Tween MyTween =  DOTween.To(() => { return mWidget.alpha; }, (float a) => { mWidget.alpha = a; }, 0, 1);
		MyTween.OnComplete (()=> { if(callback!=null)callback();});
    }
}
