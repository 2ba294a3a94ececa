/*
 * Runs the spa mini-game. SuperAwake's Init finds the Art and UI Root objects, spawns the dog from
 * the saved spa key or from "2", gives the dog to the tray controller and hooks the heart bar.
 * SuperStart then moves two oil objects onto the dog. OnLoaded waits 0.5 s before Load, where the
 * dog jumps; once the jump animation ends, the skin collider is baked and the tray starts. Each
 * distinct item reported to CheckGameFinish raises progress, and GameFinish celebrates and leads
 * through OnClickNextBtn to the Photo scene.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class P001Scene : PMiniGame
{
    protected GameObject Art_Root;
    protected GameObject UI_Root;
    protected GameObject mDogRoot;

    protected P001Dog mDog;
    protected P001TrayContorller p001TrayContorller;
    protected HeartProgressBar mHeartProgressBar;//红心进度条
    protected List<string> mUsedScrollItemNameList;

    protected bool mIsOkBtnShowd;
    protected float progress;

    protected override PageNumber GetPageNum()
    {
        return PageNumber.P001;
    }

    protected override void SuperAwake()
    {
        base.SuperAwake();
        Singleton<GameProgressData>.Instance.DisFirstPlaySpa();
        Init();
        AutoInitRightTopButton();
    }

    protected override void SuperStart()
    {
        base.SuperStart();
        MainScene.lastScene = "P001";
        AutoInitPlayerCoinsBox(new Vector3(85.2f, -48, 0));
        MoveOil();
    }

    protected override void OnLoaded()
    {
        base.OnLoaded();
        Invoke("Load", 0.5f);

        Common.PlaySoundEffect("000:015");
    }

    protected override void SuperDestroy()
    {
        base.SuperDestroy();
    }

    public GameObject DogRoot
    {
        get
        {
            return mDogRoot;
        }
    }

    public P001Dog MDog
    {
        get
        {
            return mDog;
        }
    }

    protected void Init()
    {
        // The reward starts at 600 coins; leaving through the confirm dialog in OnClickGoback sets
        // it to 0.
        MainScene.getCoin = 600;
        Art_Root = GameObject.Find("Art");
        UI_Root = GameObject.Find("UI Root");

        //背景声音
        RandomIdleController randomeSound = gameObject.GetComponent<RandomIdleController>();
        randomeSound.OnTrigger += delegate ()
        {
            randomeSound.isEnable = true;
        };

        mDogRoot = WJUtils.FindGameObjectByName(Art_Root, "DogRoot");
        GameObject GeneratePos = WJUtils.FindGameObjectByName(Art_Root, "GeneratePos");

        // Without a saved key, template 2 is used. An empty saved key makes Generate return null
        // and leaves mDog null.
        if (GameProgressData.SpaDogKey != null)
        {
            mDog = P001Dog.Generate(GameProgressData.SpaDogKey, DogRoot, GeneratePos);
        }
        else
        {
            mDog = P001Dog.Generate("2", DogRoot, GeneratePos);
        }

        //初始化托盘系统
        p001TrayContorller = gameObject.GetComponent<P001TrayContorller>();
        p001TrayContorller.SetDog(mDog);

        mUsedScrollItemNameList = new List<string>();//	需要展示的图片列表
        mHeartProgressBar = WJUtils.FindComponent<HeartProgressBar>(UI_Root, "HeartProgressBar");//星星进度条的图片
        mHeartProgressBar.AddFinish += delegate
        {
            Debug.Log("收集了一颗星");
        };
    }

    protected void Load()
    {
        mDog.Jump(() =>
        {
            // This callback runs when the jump animation ends, so the collider is baked from that
            // pose before the tray starts.
            MDog.InitSkin();
            StartGame();//显示托盘选择界面
        });
    }

    protected void StartGame()///开始游戏
    {
        //	游戏世界、使用道具、		添加碰撞、 创建托盘容器，初始化、点击容器中的道具初始化等功能
        p001TrayContorller.HaveCollider = true;
        p001TrayContorller.BeginTrayContainer();
    }

    protected void MoveOil()
    {
        GameObject oillocation = WJUtils.FindGameObjectByNameInAllChildren((mDog as Component).gameObject, "location_PR_Oil");
        GameObject obj = (WJUtils.FindComponent<Renderer>(Art_Root, "P001_PR_Oil_1") as Component).gameObject;
        // Each oil object is reparented to the dog's location_PR_Oil anchor and zeroed locally so
        // it sits exactly on the anchor. This needs mDog, so it must follow Init.
        obj.transform.parent = oillocation.transform;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localEulerAngles = Vector3.zero;

        obj = (WJUtils.FindComponent<Renderer>(Art_Root, "P001_PR_Oil_2") as Component).gameObject;
        obj.transform.parent = oillocation.transform;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localEulerAngles = Vector3.zero;
    }

    public void UpdateSkin()
    {
        mDog.InitSkin();
    }

    public void CheckGameFinish(string scrollItemKey, float value = 0.1f)
    {
        // Each item key counts only once; repeats change nothing.
        if (!mUsedScrollItemNameList.Contains(scrollItemKey))
        {
            mUsedScrollItemNameList.Add(scrollItemKey);
            // 每使用一次道具,检测游戏是否完成
            if (!mIsOkBtnShowd)
            {
                // progress itself is not clamped; only the value passed to the bar is clamped to
                // 0..1. With the default value of 0.1, the sound plays while the total stays under
                // 0.7, which is roughly the first six distinct items.
                progress += value;
                if (progress < 0.7f)
                {
                    Common.PlaySoundEffect("009:002");
                }
                mHeartProgressBar.ChangeValue(Mathf.Clamp(progress, 0, 1));
                if (mHeartProgressBar.GetCurProgressBarValue() >= 0.9f)
                {
                }
            }
        }
    }

    //游戏结束
    public void GameFinish()
    {
        GameObject oillocation = WJUtils.FindGameObjectByNameInAllChildren((mDog as Component).gameObject, "location_PR_Oil");
        oillocation.SetActive(false);
        GameProgressData.spaHaveCoin = true;
        GameProgressData.SpaFinish = true;
        Achievement.AddAchievementItemCount("Achi_06", "Achievement_05");
        Achievement.AddAchievementItemCount("Achi_07", "Achievement_06");
        nextButton.SetActive(true);

        Common.PlaySoundEffect("general:012");
        Common.ShowParticles("Particles/general/general_Showtime01", UI_Root, -1, false);
        (mDog as Component).transform.DOLocalRotate(Vector3.zero, 1);
        // State 66 plays. When it ends, the dog returns to state 11 and OnClickNextBtn is queued 1
        // s later, unless a manual click cancels it first.
        mDog.MCustonAnimator.PlayAnimation("spa", 66, (CustomAnimator a) =>
        {
            Invoke("OnClickNextBtn", 1);
            mDog.MCustonAnimator.PlayAnimation("spa", 11);
        });

        // Both sounds are scheduled on Art_Root, so the stopAllSchedule call in OnClickNextBtn
        // cancels any that are still pending.
        Schedule.scheduleOnce(Art_Root, (float a) =>
        {
            Common.PlaySoundEffect("000:003_1");
        }, 3.5f);
        Schedule.scheduleOnce(Art_Root, (float a) =>
        {
            Common.PlaySoundEffect("000:003_1");
        }, 4);

    }

    protected void GoToAR()
    {
        OnClickNextBtn();
    }

    protected override void OnClickNextBtn()
    {
        // Clearing the Art_Root schedules and the pending Invoke stops a manual click from being
        // followed by the automatic call and its sounds.
        Schedule.stopAllSchedule(Art_Root);
        CancelInvoke("OnClickNextBtn");
        nextButton.SetActive(false);
        // The scene change is scheduled on this gameObject, not on Art_Root, so the stop above
        // does not cancel it.
        Schedule.scheduleOnce(gameObject, (float a) =>
        {
            GotoScene("Photo", "LoadingScene");
        }, 1.5f);
        // The dog's GameObject name, which Generate set to the template index, is saved for the
        // photo scene.
        Singleton<GameProgressData>.Instance.SaveTakePhotoStateDogKey(string.Empty + (mDog as Component).name);
        Singleton<GameProgressData>.Instance.SaveEnterPhotoSceneLastStete("Spa");
    }

    protected override void OnClickGoback()
    {
        WJUtils.UmengEvent("gameBackFree", "P001");
        Common.PlaySoundEffect("general:003");
        // Leaving needs no confirmation only when progress exceeds 0.95. Otherwise, confirming the
        // dialog leaves the scene and gives up the coin reward.
        if (progress > 0.95f)
        {
            base.OnClickGoback();
        }
        else
        {
            PromptBoard.ShowDialog("home_001", () =>
            {
                base.OnClickGoback();
                MainScene.getCoin = 0;
            });
        }
    }

    protected override void AdsUpdate()
    {
        string[] text = { "NULL" };

        Common.SetUIAnchorOffsetByAds(text);
    }

    #region 拍照系统


    protected override void DoSnapshot()
    {
        OnNotifySnapshotBefore();
        Common.PlaySoundEffect("general:009");
        // The watermark texture is set before the screen is captured, and the capture is taken
        // before the watermark callback shows it.
        WJUtils.FindComponent<UITexture>(mSnapshotWaterMark, "waterTex").mainTexture = Resources.Load<Texture2D>(texturePath);
        captureTex = WJUtils.CaptureScreen(Camera.main, false);
        WJUtils.AppendWatermarkTemplate(mSnapshotWaterMark, (Texture2D tex2d) =>
        {
            LBSnapshot.Current.ShowSnapshot(captureTex);
            Common.ShowParticles("Particles/general/general_Shot", UI_Root, 5f, false);
            OnNotifySnapshotAfter();
            WJUtils.UmengEvent("useCamera");
        });
    }

    protected override void OnNotifySnapshotBefore()
    {
        base.OnNotifySnapshotBefore();
        // The menu and the top bar are hidden before capture and restored in
        // OnNotifySnapshotAfter.
        mGameMenu.SetActive(false);
        WJUtils.FindGameObjectByName(UI_Root, "Screen_Top").SetActive(false);
    }

    protected override void OnNotifySnapshotAfter()
    {
        base.OnNotifySnapshotAfter();
        mGameMenu.SetActive(true);
        WJUtils.FindGameObjectByName(UI_Root, "Screen_Top").SetActive(true);
    }

    protected override void OnNotifySnapshotClose()
    {
        base.OnNotifySnapshotClose();
    }
    #endregion

    protected void OnGUI()
    {
        // Only when MainScene.isGUI is set, this button stores 1 under the Spa store item's IAP id
        // and saves 1000 coins.
        if (MainScene.isGUI && GUI.Button(new Rect(50, 400, 100, 50), new GUIContent("解锁Spa")))
        {
            PlayerPrefs.SetInt(StoreTemplate.Tem("Spa").IapId, 1);
            Singleton<GameProgressData>.Instance.SaveCoins(1000);
        }
    }

    #region 内部类型
    public enum E_P001State
    {
        Brush,      //刷子
        Soap,       //香波
        Shower,     //蓬蓬头
        Dryer,      //烘干
        Oilbottle,  //油瓶子
        Perfume,    //香水
    }
    #endregion
}
