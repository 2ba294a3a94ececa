/*
 * Shows a popup that either states an achievement's reward or shows the achievement's own text,
 * then runs a caller-supplied callback when it is dismissed. ShowAchieveDialog creates the prefab
 * under Screen_Center, attaches this component, stores the key, mode and callback, and starts the
 * show animation. Init, run from SuperStart, reads those fields to fill the label. The OK button,
 * the close button and a single click on the mask all go to the same handler.
 */
using UnityEngine;

public class AchieveDialog : PopupBoxBase {

	protected string mAchieveKey;

	protected bool mObtainAchieve;

	protected UILabel mTittle;

	protected UILabel mTextLabel;

	protected UIButton mOkBtn;

	protected UIButton mCloseBtn;

	protected ED_Void mCallback;



	public static AchieveDialog ShowAchieveDialog(string _achieveKey, bool _obtainAchieve, ED_Void callback)
	{
		GameObject go = WJUtils.InstantiatePrefab("UI/Game/Prefabs/P005/AchieveDialog",GameObject.Find ("Screen_Center"));
		go.name = "AchieveDialog";
		AchieveDialog dialog = go.AddComponent<AchieveDialog>() as AchieveDialog;
		dialog.mAchieveKey = _achieveKey;
		dialog.haveSound = false;
		dialog.mObtainAchieve = _obtainAchieve;
		dialog.mCallback = callback;
		dialog.Show(null,PopupBoxBase.PopupMode.ScaleOutbackWithAlpha);

		return dialog;
	}

	protected override void SuperStart()
	{
		base.SuperStart ();
		Init ();
	}

	protected override void OnBeginShow()
	{
		base.OnBeginShow ();
		Common.PlaySoundEffect ("general:014");
	}

	protected override void OnBeginHide()
	{
		base.OnBeginHide ();
		Common.PlaySoundEffect ("general:004");
	}

	protected void Init()
	{
		mTittle = WJUtils.FindGameObjectByNameInAllChildren (gameObject, "TextLab_title").GetComponent<UILabel> ();

		mTextLabel = WJUtils.FindComponent<UILabel> (gameObject, "textlabel");

		mOkBtn = WJUtils.FindComponent<UIButton> (gameObject, "btn_Ok");
		mOkBtn.onClick.Add (new EventDelegate (OnClickOkBtn));

		mCloseBtn = WJUtils.FindComponent<UIButton> (gameObject, "ButtonClose");
		mCloseBtn.onClick.Add (new EventDelegate (OnClickOkBtn));

		// The mask gets an NGUIEventDelegate only when it lacks one, so the click subscription
		// below always has a component to attach to.
		if (mMask.GetComponent<NGUIEventDelegate> () == null) 
		{
			mMask.gameObject.AddComponent<NGUIEventDelegate> ();
		} 

		mMask.gameObject.GetComponent<NGUIEventDelegate> ().OnSingleClick += (NGUIEventDelegate aa) => 
		{
			OnClickOkBtn ();
		};

		ShowText ();
	}

	protected void ShowText()
	{
		if (mObtainAchieve) 
		{	
			// For an obtained achievement, only a reward key of "coin" writes the label: two
			// localized strings followed by the reward count. Any other key leaves the label's
			// existing text.
			if (AchievementTemplate.Tem (mAchieveKey).AchieveItemRewardKey == "coin") 
			{
				mTextLabel.text = StringsTemplate.Tem ("infor_015").text + StringsTemplate.Tem ("coin_001").text +
					AchievementTemplate.Tem (mAchieveKey).AchieveItemRewardCount;
			}

		} 
		else
		{
			Debug.Log ("  mAchieveKey  " + mAchieveKey);
			Debug.Log ("  AchievementTemplate.Tem(mAchieveKey).AchieveItemText  " + AchievementTemplate.Tem(mAchieveKey).AchieveItemText);
			Debug.Log ("  StringsTemplate.Tem(AchievementTemplate.Tem(mAchieveKey).AchieveItemText).text  " + StringsTemplate.Tem(AchievementTemplate.Tem(mAchieveKey).AchieveItemText).text);
			// The template's AchieveItemText is itself a strings-table key, so the text is looked
			// up in two steps.
			mTextLabel.text = StringsTemplate.Tem (AchievementTemplate.Tem(mAchieveKey).AchieveItemText).text;
		}
	}



	protected void OnClickOkBtn()
	{
		// The callback goes inside the delegate handed to Hide and is skipped when null, so it
		// runs as part of hiding rather than straight from the click.
		Hide(delegate {
			if(mCallback!=null)
			{
				mCallback();
			}
		}, true);
	}
}
