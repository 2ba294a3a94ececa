/*
 * Shows the popup for the reward just claimed. ShowSignInDialog spawns the prefab, stores the day
 * key, text key and lock flag, and opens it. Init then fills the icon and description from the
 * sign-in reward template. The OK button and the mask both lead to OnClickOkBtn, which refreshes
 * the sign-in grid and starts the reward flight once the popup has hidden.
 */
using UnityEngine;
using Object = UnityEngine.Object;

public class SignInDialog : PopupBoxBase
{   
    protected string mSignKey;
    protected string mRewardIcon;
    protected string mRewardText;
    protected bool isLock;
    protected GameObject mRewardIconGo;
    protected UILabel mRewardDescription;
    protected UIButton mOkBtn;

    public static SignInDialog ShowSignInDialog(string _signKey,string _rewardIcon ,string _rewardText,bool _isLock){
        // The popup is parented under Screen_Center, the same parent ShowSign uses, so
        // OnClickOkBtn can reach the sign-in screen through transform.parent.
        GameObject g = WJUtils.InstantiatePrefab("UI/Game/Prefabs/P009/SignInDialog",GameObject.Find("Screen_Center"));
        SignInDialog s = g.AddComponent<SignInDialog>();
        // Init reads these fields, so they are assigned here, before the dialog is shown.
        s.mSignKey = _signKey;
        s.mRewardIcon = _rewardIcon;
        s.mRewardText = _rewardText;
        s.isLock = _isLock;
        s.Show(null, PopupMode.ScaleOutbackWithAlpha);
        return s;
    }

    protected override void SuperStart()
    {
        base.SuperStart();
        Init();
    }

    protected void Init(){
        // Shifts the popup 300 units along negative z from where the prefab placed it.
        transform.localPosition = transform.localPosition + new Vector3(0, 0, -300);

        mRewardIconGo = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "RewardIcon");
        UISprite sprite = mRewardIconGo.GetComponent<UISprite>();
        // Only locked rewards swap the icon. A coin reward gets a fixed 92x92 sprite from the
        // General atlas, and a key containing Clothes or Dress takes its icon from
        // ScrollItemTemplate; any other key keeps the prefab sprite.
        if (isLock)
        {
            if(SignInRewardsTemplate.Tem(mSignKey).RewardLock == "coin"){
                sprite.atlas = Resources.Load<UIAtlas>("UI/Atlas/General");
                sprite.spriteName = "progress_bar_a";
                sprite.width = 92;
                sprite.height = 92;
            }else if (SignInRewardsTemplate.Tem(mSignKey).RewardLock.Contains("Clothes")
                  ||  SignInRewardsTemplate.Tem(mSignKey).RewardLock.Contains("Dress"))
            {
                sprite.atlas = Resources.Load<UIAtlas>("UI/Atlas/p002_Dress");
                sprite.spriteName = ScrollItemTemplate.Tem(SignInRewardsTemplate.Tem(mSignKey).RewardLock).Icon;
                sprite.MakePixelPerfect();
            }
            
        }

        mRewardDescription = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "RewardDescription").GetComponent<UILabel>();
        // The description is the infor_015 text, then the count in NGUI color markup, then the
        // reward text. Locked rewards use LockRewardCount and unlocked ones use UnlockRewardCount;
        // Chinese joins the parts with no spaces, other languages put one space on each side of
        // the count.
        string str = TORVILOR.IScriptableObjectReader<TORVILOR.SettingReader, TORVILOR.SettingAsset>.ScriptableObject.Language.ToString().ToLower();
        if(isLock){
            if(str == "chinese")
                mRewardDescription.text = StringsTemplate.Tem("infor_015").text + "[fff600]" + SignInRewardsTemplate.Tem(mSignKey).LockRewardCount + "[-]" + StringsTemplate.Tem(mRewardText).text;
            else
                mRewardDescription.text = StringsTemplate.Tem("infor_015").text + " [fff600]" + SignInRewardsTemplate.Tem(mSignKey).LockRewardCount + "[-] " + StringsTemplate.Tem(mRewardText).text;
           
    
        }
        else
        {
            if(str == "chinese")
                mRewardDescription.text = StringsTemplate.Tem("infor_015").text + "[fff600]" + SignInRewardsTemplate.Tem(mSignKey).UnlockRewardCount + "[-]" + StringsTemplate.Tem(mRewardText).text;
            else
                mRewardDescription.text = StringsTemplate.Tem("infor_015").text + " [fff600]" + SignInRewardsTemplate.Tem(mSignKey).UnlockRewardCount + "[-] " + StringsTemplate.Tem(mRewardText).text;
        }
        mOkBtn = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "OKButton").GetComponent<UIButton>();
        mOkBtn.onClick.Add(new EventDelegate(OnClickOkBtn));

        // Tapping the mask acts like OK; the event component is added only if the mask has none.
        if (mMask.GetComponent<NGUIEventDelegate>() == null)
        {
            mMask.gameObject.AddComponent<NGUIEventDelegate>();
        }
        mMask.gameObject.GetComponent<NGUIEventDelegate>().OnSingleClick += (NGUIEventDelegate aa) =>
        {
            OnClickOkBtn();
            return;
        };
        
    }

    protected void OnClickOkBtn(){
        // Finds the sign-in screen by its clone name under the shared parent. ResetSignInItem runs
        // before hiding so the grid reflects the new signed-in count, and RewardFlyToDog waits
        // until the hide finishes.
        SignInManager signManager =  WJUtils.FindComponent<SignInManager>(transform.parent.gameObject,"SignIn(Clone)");
        signManager.ResetSignInItem();
        Hide(() =>
        {
           signManager.RewardFlyToDog(); 
        });
    }

    
}
