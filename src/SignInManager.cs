/*
 * Runs the sign-in screen. ShowSign decides whether the screen is needed today and spawns it;
 * Start then builds the day grid from the reward template and reveals the days one by one. Each
 * child of DaysBack is styled by comparing its index with the signed-in count stored in
 * GameProgressData. Clicking today's item saves today's date, raises the count, grants any coins
 * and opens SignInDialog. That dialog calls ResetSignInItem and then RewardFlyToDog, which ends in
 * CloseSignScene restoring the menu and calling onCloseSignIn.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Playables;
using DG.Tweening;

public class SignInManager : MonoBehaviour {
    public delegate void OnCloseSignIn();
    /// <summary>
    /// This callback runs when the screen closes, or runs at once from ShowSign when there is
    /// nothing to claim.
    /// </summary>
    public OnCloseSignIn onCloseSignIn;
    protected GameObject mSignScene;
    protected List<SignInItem> mSignInRewardList;
    protected Transform mDaysBack;
    protected GameObject mDog;
    /// <summary>
    /// Holds the name of the day button clicked today; RewardFlyToDog uses it to find that item and
    /// its day number.
    /// </summary>
    protected string mCurClickSignInItem;
    public GameObject mGameMenu;

    protected GameObject mTittle;
    protected GameObject mInfo;
    protected GameObject mEnd;

    protected void Start ()
    {
        Initialize ();
    }

    protected void Initialize()
    {
        InitSignInItem();
        mSignScene = WJUtils.FindGameObjectByNameInAllChildren (gameObject, "SignInScene");
        // PopupMenu lives under UI Root, outside this prefab. It and the coin display stay hidden
        // while the screen is open and are shown again by CloseSignScene.
        mGameMenu = WJUtils.FindGameObjectByNameInAllChildren(GameObject.Find("UI Root"),"PopupMenu");
        mDog = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "CH_04");
        mTittle = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "TextLab_title");
        mInfo = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "TextLab_infor");
        mEnd = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "End");
       
        mGameMenu.SetActive(false);
        PlayerCoins.Instance.Hide();

        mTittle.transform.GetComponent<TweenScale>().enabled = true;
    }

    protected void InitSignInItem()
    {
    
        // The list needs at least as many entries as DaysBack has children, because the loop below
        // indexes it by child position.
        mSignInRewardList = GetSignInRewardList();

        mDaysBack = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "DaysBack").transform;
        for (int i = 0; i < mDaysBack.transform.childCount; i++)
        {
			// Each day starts at scale zero, and DayItemShowAni grows them back in order.
			mDaysBack.GetChild (i).transform.localScale = Vector3.zero;
			UIButton button = mDaysBack.GetChild (i).gameObject.GetComponent<UIButton> ();
            // Each child's index is compared with the signed-in count. With a count of 2, children
            // 0 and 1 are past days with colliders off, child 2 is today's claimable item, and
            // children 3 and up only play their PlayableDirector.
            if (i > JudgeSignDay())
            {
                button.onClick.Add(new EventDelegate(this, "OnClickUnGetItem"));
            }
            else if (i == JudgeSignDay())
            {
                button.onClick.Add(new EventDelegate(this, "OnClickSignInItem"));
            }
            else
            {
                mDaysBack.GetChild(i).gameObject.GetComponent<BoxCollider>().enabled = false;
            }
            // Idle tweens are stopped and rotation is cleared here; DayItemShowAni re-enables them
            // on today's item after every day is shown.
            if (mDaysBack.GetChild(i).GetComponent<TweenScale>() != null)
            {
                mDaysBack.GetChild(i).GetComponent<TweenScale>().enabled = false;
            }
            if (mDaysBack.GetChild(i).GetComponent<TweenRotation>() != null)
            {
                mDaysBack.GetChild(i).GetComponent<TweenRotation>().enabled = false;
                mDaysBack.GetChild(i).transform.localEulerAngles = Vector3.zero;
            }
            GameObject lockGo = WJUtils.FindGameObjectByName(mDaysBack.GetChild(i).gameObject, "Lock");
            GameObject unLockGo = WJUtils.FindGameObjectByName(mDaysBack.GetChild(i).gameObject, "UnLock");
            lockGo.SetActive(false);
            unLockGo.SetActive(false);
            GameObject active = null;
            // Every item from GetSignInRewardList is built with isLock false, so this activates
            // the UnLock child.
            if (mSignInRewardList[i].isLock)
            {
                active = lockGo;
            }
            else
            {
                active = unLockGo;
            }
            active.SetActive(true);

            UILabel tex_number = WJUtils.FindGameObjectByName(mDaysBack.GetChild(i).gameObject, "tex_number").GetComponent<UILabel>();
            UILabel tex_count = WJUtils.FindGameObjectByName(active, "tex_count").GetComponent<UILabel>();

            UILabel tex_count_2 = WJUtils.FindGameObjectByName(active, "tex_count_2").GetComponent<UILabel>();
            
            // Only coin rewards show their count label.
            if(mSignInRewardList[i].reward == "coin"){
                tex_count.gameObject.SetActive(true);
                tex_count.text = mSignInRewardList[i].rewardCount + "";
            }else{
                tex_count.gameObject.SetActive(false);
            }
           

            UISprite mark_got = WJUtils.FindComponent<UISprite>(mDaysBack.GetChild(i).gameObject, "mark_got");
            mark_got.gameObject.SetActive(false);

            UISprite icon = WJUtils.FindComponent<UISprite>(active, "Icon");
            UISprite icongot = WJUtils.FindComponent<UISprite>(active, "Icon_got");
            
            // Today's item shows its plain icon and gets a gift particle, the larger one if today
            // is the last child. The particle is named SignInParticle so later steps can find,
            // play and stop it.
            if (JudgeSignDay() == i)
            {
                icon.gameObject.SetActive(true);
                
                
                icongot.gameObject.SetActive(false);

                ParticleSystem particle = null;
                
                if (i == mDaysBack.transform.childCount -1)
                {
                    particle = Common.ShowParticles("Particles/P009_Login/P009_Giftbig", mDaysBack.GetChild(i).gameObject);
                }
                else
                {
                    particle = Common.ShowParticles("Particles/P009_Login/P009_Gift", mDaysBack.GetChild(i).gameObject);
                }
                particle.GetComponent<Renderer>().sortingOrder = 12;
                for (int k = 0; k < particle.GetComponentsInChildren<Renderer>().Length; k++)
                {
                    particle.GetComponentsInChildren<Renderer>()[k].sortingOrder = 12;
                }

                particle.name = "SignInParticle";

                
            }
            InitSignInItemChild(i, tex_count, icon, icongot, mark_got,tex_count_2);
        }
      

        // Starts the chained reveal from the first day.
        DayItemShowAni(0);
    }

    /// <summary>
    /// Shared with ResetSignInItem. Past days get the icon and the got mark; future days get the
    /// Icon_got sprite, white label gradients and an outline with equal RGB parts. Today's item
    /// keeps what the caller set.
    /// </summary>
    static void InitSignInItemChild(int i, UILabel text_count, UISprite icon, UISprite icon_got, UISprite mark_got,UILabel text_count_2)
    {
        if (i < JudgeSignDay())
        {
            icon.gameObject.SetActive(true);
            mark_got.gameObject.SetActive(true);

            icon_got.gameObject.SetActive(false);
        }
        else if (i > JudgeSignDay())
        {
            icon_got.gameObject.SetActive(true);

            text_count.gradientTop = new Color(1, 1, 1, 1);
            text_count.gradientBottom = new Color(1, 1, 1, 1);
            text_count.effectColor = new Color(0.64705884f, 0.64705884f, 0.64705884f, 1);
            text_count_2.gradientTop = new Color(1, 1, 1, 1);
            text_count_2.gradientBottom = new Color(1, 1, 1, 1);
            text_count_2.effectColor = new Color(0.64705884f, 0.64705884f, 0.64705884f, 1);
        }
    }

    protected static int JudgeSignDay()
    {
        // The signed-in count also serves as the index of today's item in DaysBack.
        return Singleton<GameProgressData>.Instance.GetSignedInTimes();
    }

    protected void OnClickUnGetItem()
    {
        Common.PlaySoundEffect("general:014");
        UIButton button = UIButton.current;
        // Days not yet reached only play the button's PlayableDirector.
        PlayableDirector item = button.gameObject.GetComponent<PlayableDirector>();
        item.Play();
    }

    protected void OnClickSignInItem()
    {
        UIButton button = UIButton.current;
        string name = UIButton.current.name;
        // The day number is the text after the first '0' in the button name. For example, "Day03"
        // splits into "Day" and "3", giving day 3 and list index 2.
        int day = int.Parse(name.Split('0')[1]);
        // Disabling the collider stops a double click from claiming twice.
        button.GetComponent<BoxCollider>().enabled = false;
        mCurClickSignInItem = name;
        // The dialog opens before the count is raised below. Its OK handler runs later and calls
        // ResetSignInItem, which by then sees the new count and marks this day as got.
        SignInDialog.ShowSignInDialog(this.mSignInRewardList[day-1].key, this.mSignInRewardList[day-1].rewardIcon, this.mSignInRewardList[day-1].rewardDescription,mSignInRewardList[day-1].isLock);
        Common.PlaySoundEffect("009:002");
        // Coins are granted here at claim time, not when the flight animation ends.
        if (mSignInRewardList[day - 1].reward == "coin")
        {
            Singleton<GameProgressData>.Instance.ChangeCoins(this.mSignInRewardList[day - 1].rewardCount);
        }
        if (WJUtils.FindGameObjectByName(button.gameObject, "SignInParticle") != null)
        {
            WJUtils.FindGameObjectByName(button.gameObject, "SignInParticle").GetComponent<ParticleSystem>().Stop();
        }

        if (button.transform.GetComponent<TweenScale>() != null)
        {
            button.transform.GetComponent<TweenScale>().enabled = false;
            button.transform.localScale = Vector3.one;
        }
        if (button.transform.GetComponent<TweenRotation>() != null)
        {
            button.transform.GetComponent<TweenRotation>().enabled = false;
            button.transform.localEulerAngles = Vector3.zero;
        }
        // Kills any running DOTween tweens on the button before the press pulse, which scales to
        // 0.8 over 0.3 seconds and then yoyos back to 1.
        DOTween.Kill(button.transform);

        button.transform.DOScale(Vector3.one * 0.8f, 0.3f).SetLoops(2,LoopType.Yoyo);
        System.DateTime now = System.DateTime.Today;
        // The date is saved as year_month_day with no zero padding, the format IsSigned splits on
        // '_'.
        string signnedTime = now.Year + "_" + now.Month + "_" + now.Day;
        Singleton<GameProgressData>.Instance.SetSignInTime(signnedTime);
         Singleton<GameProgressData>.Instance.AddSignedInTimes();
       
    }

    /// <summary>
    /// Reveals days recursively. Each call scales child index to one over 0.2 seconds, then plays
    /// that day's gift particle if it has one and calls itself with index + 1. At index 7 the chain
    /// stops and enables today's idle tweens, adding rotation only when the count is 6, and today's
    /// collider.
    /// </summary>
    protected void DayItemShowAni(int index)
    {
        if (index >= 7)
        {
			if (JudgeSignDay () == 6) {
				mDaysBack.GetChild(JudgeSignDay ()).GetComponent<TweenScale> ().enabled = true;
				mDaysBack.GetChild(JudgeSignDay()).GetComponent<TweenRotation> ().enabled = true;		
			} else {		
				mDaysBack.GetChild(JudgeSignDay()).GetComponent<TweenScale>().enabled = true;	
			}
            // This needs at least seven children and a count below 7; ShowSign rejects a count of
            // 7 or more.
            mDaysBack.GetChild(JudgeSignDay()).gameObject.GetComponent<BoxCollider>().enabled = true;
            return;
        }
        mDaysBack.GetChild(index).DOScale(Vector3.one, 0.2f).OnComplete(() => {
            ParticleSystem particle = WJUtils.FindComponent<ParticleSystem>(mDaysBack.GetChild(index).gameObject, "SignInParticle");
            if (particle != null)
            {
                Common.PlaySoundEffect("009:001");
                particle.Play();
            }

            ++index;
            DayItemShowAni(index);
        });
    }

    public static SignInManager ShowSign(OnCloseSignIn onCloseSignIn = null)
    {
        // When today is already stored or seven days are done, the callback runs at once and no
        // screen is made, so callers get null.
        if (IsSigned() || JudgeSignDay() >= 7)
        {
            if (onCloseSignIn != null) onCloseSignIn();
            return null;
        }
        // The first opening ever plays a different sound and clears the PlayerPrefs flag.
        if(IsFirstEnterSignInScene()){
            Common.PlaySoundEffect("009:003");
            DiableFirstEnterSignInScene();
        }else{
            Common.PlaySoundEffect("009:004");
        }
        GameObject g = WJUtils.InstantiatePrefab("UI/Game/Prefabs/P009/SignIn", GameObject.Find("Screen_Center"));
        // The new component's Start runs after this returns, so onCloseSignIn is set in time.
        SignInManager s = g.AddComponent<SignInManager>();
        s.onCloseSignIn = onCloseSignIn;
        return s;
    }

    public static bool IsSigned()
    {
        // Parses the year_month_day string written by OnClickSignInItem; a stored value without
        // three integer parts makes the indexing or int.Parse throw.
        string[] signinTime = Singleton<GameProgressData>.Instance.GetSignInTime().Split('_');
        int year = int.Parse(signinTime[0]);
        int month = int.Parse(signinTime[1]);
        int day = int.Parse(signinTime[2]);
        System.DateTime now = new System.DateTime(year, month, day);
        
        return now == System.DateTime.Today;
    }

    //Reset 每个Item灰掉效果
    public void ResetSignInItem()
    {
        for (int i = 0; i < mDaysBack.transform.childCount; i++)
        {
            // Every day's collider is turned off, so no other item can be clicked after a claim.
            mDaysBack.transform.GetChild(i).GetComponent<BoxCollider>().enabled = false;
            GameObject lockGo = WJUtils.FindGameObjectByName(mDaysBack.GetChild(i).gameObject, "Lock");
            GameObject unLockGo = WJUtils.FindGameObjectByName(mDaysBack.GetChild(i).gameObject, "UnLock");
            GameObject active = null;
            // Picks whichever of Lock or UnLock InitSignInItem left active.
            if (lockGo.activeSelf)
            {
                active = lockGo;
            }
            else if (unLockGo.activeSelf)
            {
                active = unLockGo;
            }
            UILabel tex_number = WJUtils.FindGameObjectByName(mDaysBack.GetChild(i).gameObject, "tex_number").GetComponent<UILabel>();
            UILabel tex_count = WJUtils.FindGameObjectByName(active, "tex_count").GetComponent<UILabel>();

            UILabel tex_count_2 = WJUtils.FindGameObjectByName(active, "tex_count_2").GetComponent<UILabel>();

            UISprite icon = WJUtils.FindGameObjectByName(active, "Icon").GetComponent<UISprite>();
            UISprite icongot = WJUtils.FindGameObjectByName(active, "Icon_got").GetComponent<UISprite>();
            UISprite mark_got = WJUtils.FindGameObjectByName(mDaysBack.GetChild(i).gameObject, "mark_got").GetComponent<UISprite>();

            // Restyles each day against the count already raised by OnClickSignInItem, then stops
            // any gift particles.
            InitSignInItemChild(i, tex_count, icon, icongot, mark_got,tex_count_2);
            if (WJUtils.FindGameObjectByName(mDaysBack.GetChild(i).gameObject, "SignInParticle") != null)
            {
                WJUtils.FindGameObjectByName(mDaysBack.GetChild(i).gameObject, "SignInParticle").GetComponent<ParticleSystem>().Stop();
            }
        }
    }

    /// <summary>
    /// Builds one SignInItem per template row in list order, using only the unlock fields; each
    /// item gets isLock false.
    /// </summary>
    protected List<SignInItem> GetSignInRewardList()
    {
		List<SignInRewardsTemplate> temList = SignInRewardsTemplate.Lis();
        List<SignInItem> tempList = new List<SignInItem>();
        for (int i = 0; i < temList.Count;i++ )
        {
            SignInItem item = new SignInItem(temList[i].key,temList[i].RewardUnLock,temList[i].RewardIconUnLock,temList[i].RewardIconGetUnLock,temList[i].RewardIconUnLockDescription ,temList[i].UnlockRewardCount, false);
            tempList.Add(item);
        }
        return tempList;
    }

    public void RewardFlyToDog()
    {
        Common.PlaySoundEffect("009:005");
        Vector3 end = mEnd.transform.position;
        // Finds the clicked day by the name stored in OnClickSignInItem.
        GameObject lockGo = WJUtils.FindGameObjectByName (WJUtils.FindGameObjectByName (mDaysBack.gameObject, mCurClickSignInItem).gameObject, "Lock");
		GameObject unLockGo = WJUtils.FindGameObjectByName (WJUtils.FindGameObjectByName (mDaysBack.gameObject, mCurClickSignInItem).gameObject, "UnLock");
        GameObject active = null;
        if (lockGo.activeSelf)
        {
            active = lockGo;
        }
        else if (unLockGo.activeSelf)
        {
            active = unLockGo;
        }
        GameObject icon = WJUtils.FindGameObjectByName(active, "Icon");
        // Same name parsing as in OnClickSignInItem.
        int day = int.Parse(mCurClickSignInItem.Split('0')[1]);
        // Coin rewards fly as a FlyCoins effect from the icon to End, while other rewards move the
        // icon itself. Both paths offset z by -0.5 and close the screen when done.
        if(mSignInRewardList[day-1].reward == "coin"){
            FlyCoins.CreateCoins(
            icon.transform.position + new Vector3(0 ,0, -0.5f),
            end + new Vector3(0 ,0, -0.5f), 0, Vector3.one, this.gameObject, () => 
			{
              
				CloseSignScene();
             }
            );
        }else{
            icon.transform.position = icon.transform.position + new Vector3(0 ,0, -0.5f);
            // Over 0.6 seconds the icon moves to End, spins 1080 degrees (3 × 360) about z and
            // shrinks to zero, all starting together.
            icon.transform.DOMove(end + new Vector3(0 ,0, -0.5f), 0.6f).SetEase(Ease.InOutSine).OnStart(() =>
			{
                DG.Tweening.DOTween.To(
                    () => { return icon.transform.localEulerAngles; },
                    angle => { icon.transform.localEulerAngles = angle; },
                    icon.transform.localEulerAngles + new Vector3(0, 0, 360 * 3),
                    0.6f
                    );
                icon.transform.DOScale(Vector3.zero, 0.6f);
            }).OnComplete(() =>
			{
                
				CloseSignScene();
                });
        }

    }

    /// <summary>
    /// signin场景中的关闭按钮事件方法
    /// </summary>
    public void CloseSignScene()
    {
        // The scale tween finishes 1.5 seconds after this call (a 0.5 second delay plus 1 second),
        // and its completion runs the teardown.
        Common.ShowParticles("Particles/P009_Login/P009_Decoration03", gameObject,5);
        Common.PlaySoundEffect("general:012");
        DG.Tweening.DOTween.To(
            ()=>{return gameObject.transform.localScale;},
            scale => { gameObject.transform.localScale = scale; },
            Vector3.one,
            1
        ).SetDelay(0.5f).SetEase(Ease.Linear).OnComplete(()=>{
            // Runs the caller's callback, undoes the hiding done in Initialize and stops the close
            // sound if it is still playing. Then it deactivates the screen rather than destroying
            // it.
            if (this.onCloseSignIn != null) this.onCloseSignIn();
            mGameMenu.SetActive(true);
            PlayerCoins.Instance.Show();
            if(Common.IsPlaySoundEffect("general:012")){
                Common.StopSoundEffect("general:012");
            }
            
            gameObject.SetActive(false);
        }
        );
    }


    //第一次打开签到场景，播放火箭飞的声音
    protected static bool IsFirstEnterSignInScene()
    {
        // Returns 1 when the key is absent, so the first call ever reports true.
        return PlayerPrefs.GetInt("IsFirstEnterSignInScene", 1) == 1;
    }

    //第一次打开签到场景，设置PlayerPrefs的值
    protected static void DiableFirstEnterSignInScene()
    {
        PlayerPrefs.SetInt("IsFirstEnterSignInScene", 0);
        PlayerPrefs.Save();
    }
    
}
