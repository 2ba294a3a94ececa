/*
 * Shows one warning popup at a time, guarded by a static flag shared by all instances. If one is
 * already up, ShowDialog runs the callback at once and opens nothing. Otherwise the flag stays set
 * until the close button's Hide finishes.
 */
using UnityEngine;
using DG.Tweening;

public class WarmingBoard : PopupBoxBase
{
	protected ED_Void callBack;
	protected static bool isShow = false;

	public static void ShowDialog(ED_Void callback)
	{
		if(isShow)
		{
			if(callback != null)
			{
				callback();
			}
			return;
		}
		isShow = true;
			
		GameObject prefab = WJUtils.InstantiatePrefab("UI/Base/Prefabs/warmingboard",GameObject.Find("UI Root"));
		prefab.GetComponent<WarmingBoard>().Show(null,PopupBoxBase.PopupMode.ScaleOutbackWithAlpha);
		prefab.GetComponent<WarmingBoard>().callBack = callback;
	}

	protected override void SuperAwake()                         
	{
		base.SuperAwake();
		Common.PlaySoundEffect("general:014");
	}

	public void OnButtonClick()
	{
		string name = UIButton.current.name;
		switch(name)
		{
		case "ButtonClose":
		{
			Hide(delegate(){
					// Cleared only after the hide finishes, so a new dialog can open only once
					// this one is gone.
					isShow = false;
				if(callBack != null)
				{
					callBack();
				}                       
			},true);
		} break;
		}
	}
}
