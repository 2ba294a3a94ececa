/*
 * Base for mini-game scenes built on PBase. The lifecycle overrides send an analytics event for
 * pages P001 to P004, count entries to P001, create the go-back menu, start page-specific music
 * and store the scene index once loaded. The next-button flow hides the button and its finger
 * hint, then loads the page in ScenenNum after one second. GetNextSceneIndex picks that page from
 * two static rotation queues shared by every instance across scene loads. Each mouse press spawns
 * a click particle unless the ray hits a layer-8 collider.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class PMiniGame : PBase
{
    /// <summary>
    /// Static, so it counts P001 entries across scene loads for the whole run.
    /// </summary>
    public static int sGameEnterTimes = 0;

    protected bool mIsNeedShowGemGift;
    /// <summary>
    /// Static rotation queues shared by all mini-game instances; GetNextSceneIndex fills them once
    /// and afterwards only rotates them.
    /// </summary>
    protected static List<int> unLock = new List<int>();
    protected static List<int> lock_ = new List<int>();
    /// <summary>
    /// Counts picks made from scenes outside lock_; every second such pick draws from lock_ instead
    /// of unLock.
    /// </summary>
    protected static int chooseNextNum = 0;
    [HideInInspector]
    public GameObject nextButton;
    [HideInInspector]
    public GameObject mFrameNews;
    [HideInInspector]
    public int ScenenNum;
    protected int lastIndex = -1;

    #region 每个场景应继承重写的方法
    protected override void SuperAwake()
    {
        base.SuperAwake();
        var pageNum = QueryCurrentPage();
        // The analytics event is sent only for the four listed pages; every page still gets the
        // menu below.
        if (pageNum == "P001" || pageNum == "P002" || pageNum == "P003" || pageNum == "P004")
        {
            WJUtils.UmengEvent("gameInFree", pageNum);
        }
        AutoInitLeftTopButton();
        if (QueryCurrentPage() == "P001")
        {
            sGameEnterTimes++;
        }
    }

    protected override void SuperStart()
    {
        base.SuperStart();
        PlayBackgroundMusic();
        RemoveTakephoto();
    }

    protected override void OnLoaded()
    {
        base.OnLoaded();
        // The PageNumber value is stored as an int so progress data knows the current scene.
        GameProgressData.SceneIndex = (int)GetPageNum();
    }

    protected virtual void OnExit()
    {
        WJSound2D.StopAllEffect();
    }

    protected override void SuperDestroy()
    {
        base.SuperDestroy();
    }

    #endregion

    #region 一些初始化方法
    protected void PlayBackgroundMusic()
    {
        // Pages without a case start no music here.
        switch (GetPageNum())
        {
            case PageNumber.P006:
                WJSound2D.PlayBackgroundMusic("p000_bgm", 1.0f);
                break; 
            case PageNumber.Main:
            case PageNumber.P005:
                WJSound2D.PlayBackgroundMusic("p000_bgm02", 1.0f);
                break;
            case PageNumber.P001:
                WJSound2D.PlayBackgroundMusic("p000_bgm04", 1.0f);
                break;
            case PageNumber.P002:
                WJSound2D.PlayBackgroundMusic("p000_bgm05", 1.0f);
                break;
            case PageNumber.P003:
            case PageNumber.P004:
                WJSound2D.PlayBackgroundMusic("p000_bgm03", 1.0f);
                break;
        }
    }

    protected void PlayEnterVoice()
    {
        switch (GetPageNum())
        {
            case PageNumber.TitleCg:
                break;
            case PageNumber.Main:
                break;
            case PageNumber.P001:
                break;
            case PageNumber.P002:
                break;
            case PageNumber.P003:
                break;
            case PageNumber.P004:
                break;
            case PageNumber.P005:
                break;
        }
    }

    #region Init Button
    protected virtual void AutoInitLeftTopButton()
    {
        var menu = CreateGameMenu("UI/Base/Prefabs/MiniGameGoback");
    }

    protected void AutoInitRightTopButton()
    {
        // Requires a GameObject named UI Root with a NextButton descendant holding a UIButton; the
        // handler is bound by its name string, so renaming OnClickNextBtn breaks the click.
        var root = GameObject.Find("UI Root");
        nextButton = WJUtils.FindGameObjectByNameInAllChildren(root, "NextButton");
        nextButton.GetComponent<UIButton>().onClick.Add(new EventDelegate(this, "OnClickNextBtn"));
    }
    #endregion
    protected override void AutoInitSnapShot()
    {
        base.AutoInitSnapShot();
    }

    protected virtual void AutoInitPlayerCoinsBox(Vector3 mPlayerCoinsBoxPos)
    {
        var box = PlayerCoins.CreateCoinLabel();
        box.name = "CoinsBox";
        box.transform.localPosition = mPlayerCoinsBoxPos;
    }
    #endregion
    #region 一些按钮方法
    protected virtual void OnClickNextBtn()
    {
        // Hidden at once so it cannot be pressed again during the one-second delay below.
        if (nextButton != null)
        {
            nextButton.SetActive(false);
        }
        Common.PlaySoundEffect("");
        SetNextBtnFinger(false);
        // Read now so the scheduled callback uses the target chosen at click time.
        PageNumber nextPageNumber = (PageNumber)ScenenNum;
        Schedule.scheduleOnce(gameObject, (float delay) =>
        {
            GotoScene(nextPageNumber.ToString(), "LoadingScene");
            // Runs after the scene change is requested, stopping this scene's sound effects.
            OnExit();
        },1);
    }

    public virtual void OnClickConversationMask()
    {
        OnClickNextBtn();
    }

    public void ShowNextButton(KeepSideWidget.EventKeepSideWidget call = null, float delay = 0f)
    {
        var kw = nextButton.GetComponent<KeepSideWidget>();
        // Restores the collider that HideNextButton shrank to zero, so the button becomes
        // clickable again as it slides in.
        NGUITools.UpdateWidgetCollider(nextButton.GetComponent<BoxCollider>(), true);
        kw.MoveIn(0.3f, Ease.InOutSine, call, delay);
    }

    public void HideNextButton(KeepSideWidget.EventKeepSideWidget call = null, float delay = 0f)
    {
        var kw = nextButton.GetComponent<KeepSideWidget>();
       // A zero-size collider keeps the button from being clicked while it slides out.
       nextButton.GetComponent<BoxCollider>().size = Vector3.zero;
        kw.MoveOut(0.3f, Ease.InOutSine, call, delay);
    }
    #endregion

    protected override void OnNotifySnapshotClose()
    {
        base.OnNotifySnapshotClose();
    }

    protected virtual void OnClickGoback()
    {
        // Returns to Main after a half-second delay.
        Schedule.scheduleOnce(gameObject, (float delay) =>
        {
            GotoScene("Main", "LoadingScene");
            OnExit();
        }, 0.5f);
    }

    protected void RemoveTakephoto()
    {
    }

    protected virtual void InitSound()
    {
        // On P001 and P002 a saved per-page state can silence audio even when global mute is off;
        // there, true from GetSoundState means volume 0.
        if (GetPageNum() == PageNumber.P002 || GetPageNum() == PageNumber.P001)
        {
            if (WJSound2D.Mute)
            {
                AudioListener.volume = 0f;
            }
            else
            {
                AudioListener.volume = GameProgressData.GetSoundState(GetPageNum()) ? 0f : 1f;
            }
        }
        else
        {
            AudioListener.volume = WJSound2D.Mute ? 0f : 1f;
        }
    }

    /// <summary>
    /// 创建或者隐藏小手指引效果
    /// </summary>
    /// <param name="isTrue">如果true,则创建小手指引，否则隐藏手指</param>
    public void SetNextBtnFinger(bool isTrue)
    {
        // Does nothing when no FingerTip is found under the name finger(Clone).
        FingerTip com = WJUtils.FindComponent<FingerTip>(nextButton, "finger(Clone)");
        if (com != null)
        {
            com.EnableTip = isTrue;
        }
    }
    /// <summary>
    /// 创造手指引
    /// </summary>
    protected void AddNextBtnFinger() {
        // The offset and a scale of 100 place the finger prefab on the next button.
        GameObject objFinger = WJUtils.InstantiatePrefab("Spine/finger/finger", nextButton);
        objFinger.transform.localPosition = new Vector3(-3f, 2f, 0);
        objFinger.transform.localScale = Vector3.one*100;
    }

    protected void DisposeList(List<int> lis)
    {
        // Rotates the list by moving its first element to the end, so [3,4,5] becomes [4,5,3]; an
        // empty list throws on lis[0].
        int lock_firstNum = lis[0];
        lis.Remove(lock_firstNum);
        lis.Add(lock_firstNum);
    }

    void Update()
    {
        #region 点击屏幕，出现点击特效
        // Raycasts from the last NGUI touch position; any hit on layer 8 suppresses the click
        // particle.
        if (Input.GetMouseButtonDown(0))
        {
            //判断是否点击了NGUI按钮,是则不创建CLICK特效
            Vector3 mousePos = new Vector3(UICamera.lastTouchPosition.x, UICamera.lastTouchPosition.y, 0);
            bool noeffect = true;
            RaycastHit[] hits;
            Ray ray = UICamera.mainCamera.ScreenPointToRay(mousePos);
            hits = Physics.RaycastAll(ray);
            for (int i = 0; i < hits.Length; i++)
            {
                if (hits[i].collider.gameObject.layer.Equals(8))
                {
                    noeffect = false;
                    break;
                }
            }
            if (noeffect)
            {
                //创建CLICK特效
                mousePos = UICamera.mainCamera.ScreenToWorldPoint(mousePos);
                // Places the particle one unit past the UI camera's z position.
                mousePos.z = UICamera.mainCamera.transform.position.z + 1;
                var obj = Common.ShowParticles("Particles/general/general_Finger", mClickScreenEffect, 3f, false);
                obj.transform.position = mousePos;

            }
        }
        #endregion
    }
    protected void GetNextSceneIndex() {
        // Filled only while lock_ is empty, and rotation never shrinks it, so this runs once per
        // run: lock_ gets 2, 7 and 8, and unLock gets 3, 4, 5, 6 and 9.
        if (lock_.Count.Equals(0))
        {
            for (var i = 2; i < 10; i++)
            {
                if (i == 2 || i == 7 || i == 8)
                {

                    lock_.Add(i);
                }
                else
                {
                    unLock.Add(i);
                }
            }
        }
        int sceneNum = (int)GetPageNum();
        // Leaving a lock_ scene always goes to the head of unLock.
        if (sceneNum == 2 || sceneNum == 7 || sceneNum == 8)
        {
            ScenenNum = unLock[0];
            DisposeList(unLock);
        }
        else
        {
            // For example, a first call from scene 3 makes chooseNextNum 1, rotates past head 3,
            // sets ScenenNum to 4 and leaves unLock as [5,6,9,3,4]; a following call from scene 4
            // makes it 2 and picks lock_ head 2.
            chooseNextNum++;
            if (chooseNextNum == 2)
            {
                chooseNextNum = 0;
                ScenenNum = lock_[0];
                DisposeList(lock_);
            }
            else
            {
                // Skips the current scene when it sits at the head, so it is not picked here.
                if (sceneNum == unLock[0])
                {
                    DisposeList(unLock);
                }
                ScenenNum = unLock[0];
                DisposeList(unLock);
            }
        }
        GameUtils.Log(ScenenNum.ToString(), 1);
    }
}
