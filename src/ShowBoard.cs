/*
 * Shows a share popup over the UI root and, once it hides, re-enables the snapshot view's mask
 * collider and its ButtonShow buttons. ShowDialog opens the popup first, then stores the callback
 * and snapshot that the button handler reads later. Close runs the callback, then reactivates the
 * snapshot; OK mails the last screenshot, counts an achievement, then reactivates.
 */
using UnityEngine;
using DG.Tweening;

public class ShowBoard : PopupBoxBase
{
	protected ED_Void callBack;
	protected GameObject mSnapshot;

	public static void ShowDialog(ED_Void callback,GameObject snapshot)
	{
		GameObject prefab = WJUtils.InstantiatePrefab("UI/Base/Prefabs/Showboard",GameObject.Find("UI Root"));
		prefab.GetComponent<ShowBoard>().Show(null,PopupBoxBase.PopupMode.ScaleOutbackWithAlpha);
		prefab.GetComponent<ShowBoard>().callBack = callback;
		prefab.GetComponent<ShowBoard>().mSnapshot = snapshot;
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
				if(callBack != null)
				{
					callBack();
				}                       
				// Runs after the callback, inside Hide's completion, so the snapshot buttons come
				// back only once the popup is gone.
				ActiveSnapShot();

			},true);
		} break;
		case "ButtonOK":
		{
			WJUtils.SendEMail("share@mail.example|PuppySalon!|找到一个很好玩的儿童游戏，赶快下载下来玩玩吧!\n\n 这是下载地址: https://play.google.com/store/apps/details?id=com.example.puppysalon|"
				+ WJUtils.SaveLastScreenshot(false));
			Achievement.AddAchievementItemCount("Achi_03","Achievement_04");
			Hide(delegate(){
				ActiveSnapShot();
			},true);

		}break;
		}
	}

	protected void ActiveSnapShot()
	{
		// Needs mSnapshot set by ShowDialog; ActiveSnapShot reads it with no null check.
		GameObject SnapshotBg = WJUtils.FindGameObjectByName(mSnapshot.gameObject,"SnapshotBg");
		WJUtils.FindGameObjectByName(mSnapshot.gameObject,"MaskTexture").GetComponent<BoxCollider>().enabled = true;
		BoxCollider[] btnArray = SnapshotBg.GetComponentsInChildren<BoxCollider>();
		foreach(BoxCollider item in btnArray)
		{
			// Only colliders named ButtonShow are re-enabled and get their child particle system
			// played; other colliders under SnapshotBg stay as they are.
			if( item.gameObject.name == "ButtonShow")
			{
				item.gameObject.GetComponentInChildren<ParticleSystem>().Play();
				item.enabled = true;
			}
		}
	}
}
