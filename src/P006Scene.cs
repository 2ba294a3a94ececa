/*
 * Runs the opening screen. In Awake it finds the scene objects, spawns the dogs, wires the
 * buttons, grants starting coins on first run, adds a weather effect and starts the voice prompts,
 * in that order. InitBtn must run before InitGuide, which uses mSkip. A timed intro then walks the
 * character and the main dog to pointList[0], then to pointList[1], while the other dogs follow to
 * their end spots. When the walk ends, or the skip button jumps straight to that end state,
 * ShowButton slides the side buttons in and reveals the play button, which loads the main scene.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using TORVILOR;
using UnityEngine.Playables;

/// <summary>
/// 启动场景
/// </summary>
public class P006Scene : PMiniGame
{
    #region Fields

    /// <summary>
    /// Found by name in Initialize; every later lookup of UI buttons and particles searches under
    /// UI_Root, so Initialize must run before InitBtn and InitGuide.
    /// </summary>
    protected GameObject UI_Root;
    protected GameObject Art_Root;
    protected UIButton mVoiceBtn;
    protected UIButton mStoreBtn;
    protected UIButton mPlayBtn;
    protected UIButton mPriBtn;
    protected UIButton mGameCenter;
    protected UIButton mParents;
    protected UIButton mInfo;
    protected UIButton mSkip;
    /// <summary>
    /// Tapping the character (OnClickTorvilor) only registers once its BoxCollider is enabled at
    /// the end of the walk or on skip.
    /// </summary>
    protected P006Torvilor mTorvilor;
    protected GameObject mDogRoot;
    /// <summary>
    /// Looked up under the play button, but nothing below plays these systems; the button's effects
    /// are driven through timelineMaga instead.
    /// </summary>
    protected ParticleSystem playBtnBorn;
    protected ParticleSystem playBtnIdle;
    protected ParticleSystem playBtnClick;
    /// <summary>
    /// The first spawned dog, the one at dogPointList[0]. It leads the intro walk and starts with
    /// random animations off until a skip turns them back on.
    /// </summary>
    protected P006DogAI mainDog;
    /// <summary>
    /// TimelineManager on the play button; Switch selects the born, idle or click timeline, and
    /// Director is read after Switch to time the next step.
    /// </summary>
    protected TimelineManager timelineMaga;
    public GameObject target;
    protected bool isGuide;
    /// <summary>
    /// 0 while the first voice prompt plays and 1 once the second has started. OnGuideClick uses it
    /// to decide whether a tap advances or closes the prompts.
    /// </summary>
    protected int guideIndex;
    protected NGUIEventDelegate guideClick;
    /// <summary>
    /// Local positions of the children of "Point" in sibling order: [0] is the first stop of the
    /// walk and [1] is the final spot used both by the walk and by a skip.
    /// </summary>
    public List<Vector3> pointList = new List<Vector3>();
    protected List<GameObject> dogPointList = new List<GameObject>();
    /// <summary>
    /// End spots for the dogs, indexed by each dog's Index. lastPosList[0] is also the main dog's
    /// follow target.
    /// </summary>
    public List<GameObject> lastPosList = new List<GameObject>();
    protected List<int> dogKeyList = new List<int>();
    protected List<P006DogAI> dogList = new List<P006DogAI>();
    /// <summary>
    /// Clip lengths of the voice prompts in the order guide01, guide02, guide03; only [0] is read,
    /// as the delay before guide02 starts.
    /// </summary>
    protected List<float> guideTimeList = new List<float>();
    /// <summary>
    /// leftList buttons start 500 units left of their layout spot and rightList buttons start 500
    /// units right; ShowButton moves each back by the same amount.
    /// </summary>
    protected List<UIButton> leftList = new List<UIButton>();
    protected List<UIButton> rightList = new List<UIButton>();
    /// <summary>
    /// Dog template index for each spawn slot, so slot 0 (the main dog) gets template 4.
    /// GenerateDog reads one entry per child of "DogPoint", so that object must have at most four
    /// children.
    /// </summary>
    protected int[] dogIndexArr = {4, 2, 3, 1};

    /// <summary>
    /// Index of the last clip played by a tap on the character; it starts at 0, so the first tap
    /// plays clip 1.
    /// </summary>
    private int torvilorIndex;

    #endregion

    #region Base

    protected override PageNumber GetPageNum()
    {
        return PageNumber.P006;
    }

    protected override void SuperAwake()
    {
        base.SuperAwake();
        // With the VERSIONNUMBER flag set, the language setting is forced to Chinese and the
        // "ReviewVersion" object is shown; otherwise it is hidden.
        if (ApplicationScene.VERSIONNUMBER)
        {
            IScriptableObjectReader<SettingReader, SettingAsset>.ScriptableObject.Language = SystemLanguage.Chinese;
            GameObject.Find("ReviewVersion").SetActive(true);
        }
        else
        {
            GameObject.Find("ReviewVersion").SetActive(false);
        }
        // Order matters: InitBtn needs UI_Root from Initialize, and InitGuide needs mSkip from
        // InitBtn, to cancel the ShowSkip call that Initialize queued.
        Initialize();
        InitBtn();
        InitDate();
        AddWeatherParticles();
        InitGuide();
    }

    protected override void SuperStart()
    {
        base.SuperStart();
        MainScene.lastScene = "P006";

        // The key defaults to 1, so the install event is sent only on the first launch that
        // reaches this scene; writing 0 stops it from being sent again.
        if (PlayerPrefs.GetInt("IsFirst", 1) == 1)
        {
            WJUtils.UmengEvent("Installation", "Instal_");
            PlayerPrefs.SetInt("IsFirst", 0);
        }
    }

    protected override void SuperDestroy()
    {
        base.SuperDestroy();
        // Removes the more-games button that ShowButton and OnNotityStoreClose display, so it does
        // not outlive this scene.
        WJUtils.HideMoreGameButton();
    }

    /// <summary>
    /// Left empty and without a base call, so the base class sets up no top-left button on this
    /// screen.
    /// </summary>
    protected override void AutoInitLeftTopButton()
    {
    }
    #endregion

    #region GUIDE
    protected void InitGuide()
    {
        // Tapping the full-screen "ClickGuide" object either cuts the first prompt short or ends
        // the prompts; it stays hidden until guide01 runs.
        guideClick = WJUtils.FindComponent<NGUIEventDelegate>(UI_Root, "ClickGuide");
        guideClick.OnSingleClick += OnGuideClick;
        guideClick.gameObject.SetActive(false);
        isGuide = GameProgressData.IsGuide();
        // While GameProgressData.IsGuide() is true the skip button is hidden and the pending
        // ShowSkip is cancelled, so the intro cannot be skipped.
        if (isGuide)
        {
            CancelInvoke("ShowSkip");
            mSkip.gameObject.SetActive(false);
        }

        // Each named event plays one voice clip; guide01 and guide02 also set guideIndex, so a tap
        // knows which prompt is playing.
        PrefabSingleton<GameUtils>.Instance.addEvent("guide01", () =>
        {
            guideClick.gameObject.SetActive(true);
            Common.PlaySoundEffect("006:004");
            guideIndex = 0;
        });
        guideTimeList.Add(GameUtils.GetAudio("006:004").length);

        PrefabSingleton<GameUtils>.Instance.addEvent("guide02", () =>
        {
            Common.PlaySoundEffect("006:005");
            guideIndex = 1;
        });
        guideTimeList.Add(GameUtils.GetAudio("006:005").length);

        PrefabSingleton<GameUtils>.Instance.addEvent("guide03", () =>
        {
            Common.PlaySoundEffect("006:006");
        });
        guideTimeList.Add(GameUtils.GetAudio("006:006").length);

        // The guide02 delay is scheduled on the ClickGuide object rather than on this one, so
        // OnGuideClick and OnClickSkip can cancel it alone with
        // stopAllSchedule(guideClick.gameObject).
        PrefabSingleton<GameUtils>.Instance.invokEvent("guide01");

        Schedule.scheduleOnce(guideClick.gameObject, (a) =>
        {
            PrefabSingleton<GameUtils>.Instance.invokEvent("guide02");
        }, guideTimeList[0]);
    }

    protected void OnGuideClick(NGUIEventDelegate sender)
    {
        // First tap: cancels the timed start of guide02, stops the first clip and starts guide02
        // at once. Second tap: stops the second clip and hides the tap area.
        if (guideIndex == 0)
        {
            Schedule.stopAllSchedule(guideClick.gameObject);
            Common.StopSoundEffect("006:004");
            PrefabSingleton<GameUtils>.Instance.invokEvent("guide02");
        }
        else if (guideIndex == 1)
        {
            Common.StopSoundEffect("006:005");
            sender.gameObject.SetActive(false);
        }
    }
    #endregion
    protected void Initialize()
    {
        UI_Root = GameObject.Find("UI Root");
        Art_Root = GameObject.Find("Art");
        target = WJUtils.FindGameObjectByName(Art_Root, "targetPos");
        mTorvilor = WJUtils.FindComponent<P006Torvilor>(Art_Root, "CH_Torvilor");
        mTorvilor.GetComponent<NGUIEventDelegate>().OnSingleClick += OnClickTorvilor;
        mDogRoot = WJUtils.FindGameObjectByName(Art_Root, "DogRoot");
        GameObject point = WJUtils.FindGameObjectByName(Art_Root, "Point");
        // Children are read in hierarchy order, so reordering the children of Point, DogPoint or
        // LastPos changes the route, the spawn slots and the end spots.
        foreach (Transform item in point.transform)
        {
            pointList.Add(item.localPosition);
        }
        GameObject dogPoint = WJUtils.FindGameObjectByName(Art_Root, "DogPoint");
        foreach (Transform item in dogPoint.transform)
        {
            dogPointList.Add(item.gameObject);
        }
        GameObject lastPos = WJUtils.FindGameObjectByName(Art_Root, "LastPos");
        foreach (Transform item in lastPos.transform)
        {
            lastPosList.Add(item.gameObject);
        }
        // Dogs are spawned before the walk is queued, because TorvilorWalk uses mainDog 1.2 s
        // later.
        GenerateDog();
        Invoke("TorvilorWalk", 1.2f);
        Invoke("ShowSkip", 2f);
    }

    protected void InitBtn()
    {
        mSkip = WJUtils.FindComponent<UIButton>(UI_Root, "button_skip");
        mSkip.onClick.Add(new EventDelegate(this, "OnClickSkip"));
        mVoiceBtn = WJUtils.FindGameObjectByNameInAllChildren(UI_Root, "button_voice").GetComponent<UIButton>();
        mVoiceBtn.GetComponentInChildren<UISprite>().spriteName = WJSound2D.Mute ? "p006_voice02" : "p006_voice01";
        // The voice button moves 60 units left only on screens wider than about 4:3. Example: 16:9
        // gives 1.78 > 1.34, so it moves; 4:3 gives 1.333, so it stays.
        if (Screen.width * 1f / Screen.height > 1.34f)
        {
            mVoiceBtn.transform.localPosition -= new Vector3(60, 0, 0);
        }
        rightList.Add(mVoiceBtn);
        mStoreBtn = WJUtils.FindGameObjectByNameInAllChildren(UI_Root, "button_store").GetComponent<UIButton>();
        leftList.Add(mStoreBtn);
        mPlayBtn = WJUtils.FindGameObjectByNameInAllChildren(UI_Root, "button_play").GetComponent<UIButton>();
        mPriBtn = WJUtils.FindGameObjectByNameInAllChildren(UI_Root, "button_pri").GetComponent<UIButton>();
        leftList.Add(mPriBtn);
        mGameCenter = WJUtils.FindGameObjectByNameInAllChildren(UI_Root, "button_gamecenter").GetComponent<UIButton>();
        rightList.Add(mGameCenter);
        mParents = WJUtils.FindGameObjectByNameInAllChildren(UI_Root, "button_parents").GetComponent<UIButton>();
        leftList.Add(mParents);
        mInfo = WJUtils.FindGameObjectByNameInAllChildren(UI_Root, "button_info").GetComponent<UIButton>();
        leftList.Add(mInfo);
        timelineMaga = mPlayBtn.GetComponent<TimelineManager>();
        mVoiceBtn.onClick.Add(new EventDelegate(this, "OnClickBtn"));
        mStoreBtn.onClick.Add(new EventDelegate(this, "OnClickBtn"));
        mPlayBtn.onClick.Add(new EventDelegate(this, "OnClickPlayBtn"));
        mPriBtn.onClick.Add(new EventDelegate(this, "OnClickBtn"));
        mGameCenter.onClick.Add(new EventDelegate(this, "OnClickBtn"));
        mParents.onClick.Add(new EventDelegate(this, "OnClickBtn"));
        mInfo.onClick.Add(new EventDelegate(this, "OnClickBtn"));
        playBtnBorn = WJUtils.FindComponent<ParticleSystem>(mPlayBtn.gameObject, "P006_Beginborn");
        playBtnIdle = WJUtils.FindComponent<ParticleSystem>(mPlayBtn.gameObject, "P006_Beginidle");
        playBtnClick = WJUtils.FindComponent<ParticleSystem>(mPlayBtn.gameObject, "P006_Beginclick");
        // Pushes the side buttons off screen so ShowButton can slide them in; any change to the
        // 500 offset must be matched in ShowButton.
        foreach (var item in leftList)
        {
            item.transform.localPosition += new Vector3(-500, 0, 0);
        }
        foreach (var item in rightList)
        {
            item.transform.localPosition += new Vector3(500, 0, 0);
        }
        // The store button is hidden when the in-app purchase is owned; OnNotityStoreClose repeats
        // this check after a purchase made in the store.
        if (Common.IsInAppPurchased())
        {
            mStoreBtn.gameObject.SetActive(false);
        }
        if (ApplicationScene.VERSIONNUMBER)
        {
            mInfo.gameObject.SetActive(false);
        }
    }

    protected void AddWeatherParticles()
    {
        // Picks one of three weather effects from the day of the month: day % 3 + 1. Example: day
        // 17 gives 17 % 3 = 2, so P006_Weather03; day 30 gives 0, so P006_Weather01.
        string[] dates = System.DateTime.Now.ToString("yyyy:MM:dd", System.Globalization.CultureInfo.InvariantCulture).Split(new char[] { ':' });
        int Day = int.Parse(dates[2]);
        Day = Day % 3;
        Day = Day + 1;
        string weatherSource = "Particles/P006_Beginning/P006_Weather0" + Day;
        Common.ShowParticles(weatherSource, Art_Root, -1, false);
        Debug.Log("Addweather: P006_Weather0" + Day);
    }

    protected void InitDate()
    {
        // Runs once: the first-run flag is cleared before the coins are saved, so a later visit
        // grants nothing. The grant is 80000 with VERSIONNUMBER set and 800 otherwise.
        if (Singleton<GameProgressData>.Instance.IsFirstRunMainScene())
        {
            Singleton<GameProgressData>.Instance.DisenableFirstRunMainScene();
            if (ApplicationScene.VERSIONNUMBER)
            {
                Singleton<GameProgressData>.Instance.SaveCoins(80000);
            }
            else
            {
                Singleton<GameProgressData>.Instance.SaveCoins(800);
            }
        }
    }

    protected void ShowSkip()
    {
        // Pulses the skip button up to 1.05 over 0.5 s and back to 1 over 0.3 s. It assumes the
        // button is already active.
        DOTween.To(() => mSkip.transform.localScale, (loca) => mSkip.transform.localScale = loca, Vector3.one * 1.05f, 0.5f).OnComplete(() =>
        {
            DOTween.To(() => mSkip.transform.localScale, (loca) => mSkip.transform.localScale = loca, Vector3.one, 0.3f).OnComplete(() =>
            {
            }).SetEase(Ease.OutBack);
        }).SetEase(Ease.OutBack);
    }
    protected void HideSkip()
    {
        // Grows the skip button slightly, shrinks it to zero over 0.5 s and then deactivates it.
        // Both the end of the walk and OnClickSkip call it.
        DOTween.To(() => mSkip.transform.localScale, (loca) => mSkip.transform.localScale = loca, Vector3.one * 1.05f, 0.3f).OnComplete(() =>
        {
            DOTween.To(() => mSkip.transform.localScale, (loca) => mSkip.transform.localScale = loca, Vector3.zero, 0.5f).OnComplete(() =>
            {
                mSkip.gameObject.SetActive(false);
            }).SetEase(Ease.OutSine);
        }).SetEase(Ease.OutBack);
    }

    protected void TorvilorWalk()
    {
        // First leg: the character walks to pointList[0] in 2.5 s while the main dog walks to a
        // fixed point in Round state.
        mTorvilor.MAnimator.PlayAnimation("torvilor", 11);
        mainDog.SetDestination(new Vector3(-9.43f, 0, -8.26f));
        mainDog.SetAnimatorState(DogAI.E_DogAniType.WalkState, 0);
        mainDog.state = P006DogAI.DogState.Round;
        mTorvilor.transform.DOLocalMove(pointList[0], 2.5f, false).OnUpdate(() =>
        {

        }).OnComplete(() =>
        {
            // On arrival the dog sits and the character plays clip 2. When that clip ends, the
            // character heads for pointList[1] over 12 s and BeginFollow starts the other dogs'
            // timers.
            mainDog.SetAnimatorState(DogAI.E_DogAniType.SitState, 3);
            mTorvilor.MAnimator.PlayAnimation("torvilor", 2, (a) =>
            {
                mTorvilor.MAnimator.PlayAnimation("torvilor", 11);
                mainDog.SetAnimatorState(DogAI.E_DogAniType.SitState, 7);
                // After 3 s the main dog walks to lastPosList[0] and switches to follow state.
                // This timer sits on this object, so OnClickSkip's stopAllSchedule(gameObject)
                // cancels it.
                Schedule.scheduleOnce(gameObject, (float time) =>
                {
                    mainDog.SetDestination(lastPosList[0].transform.position);
                    mainDog.SetAnimatorState(DogAI.E_DogAniType.WalkState, 0);
                    mainDog.state = P006DogAI.DogState.Fllow;
                }, 3f);
                mTorvilor.transform.DOLocalMove(pointList[1], 12f, false).SetEase(Ease.InOutSine).OnUpdate(() =>
                {
                    // Inside 0.5 units of the end spot, the nav obstacle is turned off and the Y
                    // rotation follows -180 × distance. Example: 0.5 gives -90°, 0.25 gives -45°,
                    // 0 gives 0°.
                    if (Vector3.Distance(mTorvilor.transform.position, pointList[1]) < 0.5f)
                    {
                        mTorvilor.GetComponent<UnityEngine.AI.NavMeshObstacle>().enabled = false;
                        float c = Vector3.Distance(mTorvilor.transform.position, pointList[1]);
                        // This compares world position with pointList[1], which holds a local
                        // position, so the turn only lines up when the parent of mTorvilor sits at
                        // the origin.
                        mTorvilor.transform.localEulerAngles = new Vector3(0, -c * 90 / 0.5f, 0);
                    }
                }).OnComplete(() =>
                {
                    // At the end spot clip 2 plays once more. Only then does the character become
                    // tappable, the side buttons and play button appear, clip 100 loops and the
                    // dogs accept taps.
                    mTorvilor.MAnimator.PlayAnimation("torvilor", 2, (animator) =>
                    {
                        mTorvilor.GetComponent<BoxCollider>().enabled = true;
                        ShowButton(() =>
                        {
                            ShowPlayBtn();
                        });
                        mTorvilor.MAnimator.PlayAnimation("torvilor", 100);
                        for (int i = 0; i < dogList.Count; i++)
                        {
                            dogList[i].GetComponent<P006Dog>().canClick = true;
                        }
                    });
                });
                BeginFollow();
            });
        }).SetEase(Ease.InOutSine);
    }

    protected void GenerateDog()
    {
        // Each child of DogPoint gets one dog, created from template dogIndexArr[i] with slot
        // number i.
        for (int i = 0; i < dogPointList.Count; i++)
        {
            int index = dogIndexArr[i];
            dogKeyList.Add(index);
            string str = MainSceneDogTemplate.Tem(index).PrefabPathName;
            string[] strArr = str.Split('/');
            string path = "Entities/Characters/Prefab/" + strArr[4];
            P006Dog dog = P006Dog.GenerateDog(index, -1, mDogRoot, dogPointList[i], i);
            dogList.Add(dog.Dog);
            // Slot 0 becomes the main dog; its random animations stay off so the scripted walk
            // controls it.
            if (i == 0)
            {
                mainDog = dog.Dog;
                mainDog.isRandomAni = false;
            }
        }
    }

    protected void BeginFollow()
    {
        foreach (P006DogAI ai in dogList)
        {
            // Each other dog waits 5 + 0.5 × (Index + 1) seconds, walks to lastPosList[Index] and
            // switches to follow state 2 s later. Example: Index 2 waits 6.5 s and follows at 8.5
            // s.
            if (ai != mainDog)
            {
                // foreach gives each iteration its own ai variable, so every delayed lambda acts
                // on its own dog.
                Schedule.scheduleOnce(gameObject, (float time) =>
                {
                    ai.SetAnimatorState(DogAI.E_DogAniType.WalkState, 0);
                    ai.SetDestination(lastPosList[ai.Index].transform.position);
                    Schedule.scheduleOnce(this.gameObject, (float t) =>
                    {
                        ai.state = P006DogAI.DogState.Fllow;
                    }, 2f);
                }, 5f + 0.5f * (ai.Index + 1));
            }
        }
    }

    protected void OnClickTorvilor(NGUIEventDelegate sender)
    {
        torvilorIndex++;
        // The cycle runs through clips 1 to 4 and then 0, so torvilorIndex stays in 0..4. Clip 100
        // is played after each one finishes.
        if (torvilorIndex > 4)
        {
            torvilorIndex = 0;
        }
        mTorvilor.MAnimator.PlayAnimation("torvilor", torvilorIndex, (a) =>
        {
            mTorvilor.MAnimator.PlayAnimation("torvilor", 100);
        });
    }

    protected void AddLogo()
    {
        Common.PlaySoundEffect("006:003");
        string prefabPath = "Entities/Decoration/Prefab/Homepage_Logo";
        // A Chinese player gets the "_cn" logo prefab.
        if (GameUtils.IsChinese())
        {
            prefabPath += "_cn";
        }
        GameObject logo = WJUtils.InstantiatePrefab(prefabPath, Art_Root);
        // Unlike the scheduleOnce calls elsewhere, this takes an interval of 3 and no single-run
        // form. Each callback adds the logo particles under UI_Root only if no "P006_LOGO(Clone)"
        // object is found there.
        Schedule.schedule(gameObject, (float time) =>
        {
            if (!WJUtils.FindGameObjectByName(UI_Root, "P006_LOGO(Clone)"))
            {
                Common.ShowParticles("Particles/P006_Beginning/P006_LOGO", UI_Root, -1, false);
            }
        }, 3);
    }

    protected void ShowButton(ED_Void callBack)
    {
        HideSkip();
        AddLogo();
        float time = 1.2f;
        Ease animatorType = Ease.InOutBack;
        Common.PlaySoundEffect("006:002", 0.5f);
        // Reverses the ±500 offsets applied in InitBtn. The tween targets the current position, so
        // calling this twice would push the buttons 500 units past their layout spot.
        foreach (var item in leftList)
        {
            item.transform.DOLocalMove(item.transform.localPosition + new Vector3(500, 0, 0), time).SetEase(animatorType);
        }
        foreach (var item in rightList)
        {
            item.transform.DOLocalMove(item.transform.localPosition + new Vector3(-500, 0, 0), time).SetEase(animatorType);
        }
        // The callback waits the same 1.2 s as the slide, so the play button appears once the side
        // buttons have settled.
        Schedule.scheduleOnce(gameObject, (float t) =>
        {
            if (callBack != null)
            {
                callBack();
            }
        }, time);
        WJUtils.ShowMoreGameButton(-1,-1,64,64, "20180719plps", "market://search?q=libiitech&c=apps");
    }

    protected void ShowPlayBtn()
    {
        timelineMaga.Switch("button_play_TimelineBorn");
        // Director.duration is read after Switch, so it is the length of the born timeline; the
        // idle loop starts when that timeline ends.
        Invoke("BeginPlayBtnIdle", (float)timelineMaga.Director.duration);
    }

    protected void BeginPlayBtnIdle()
    {
        timelineMaga.Switch("button_play_TimelineIdle");
        // Loop mode is set after switching, so it applies to the idle timeline.
        timelineMaga.Director.extrapolationMode = DirectorWrapMode.Loop;
    }

    protected void OnClickBtn()
    {
        Common.PlaySoundEffect("general:003");
        // The action is chosen from the clicked GameObject's name; renaming a button in the scene
        // silently breaks its branch.
        string objName = UIButton.current.name;
        if (objName == "button_pri")
        {
            WJUtils.OpenURL("http://kidsgamestudio.example/?page_id=746");
        }
        else if (objName == "button_store")
        {
            Store.ShowMainStore();
            WJUtils.HideMoreGameButton();
            WJUtils.UmengEvent("ItemsMain", "ItemsMain_");
            // Opening the store hides the more-games button; OnNotityStoreClose shows it again
            // when the store closes.
            GameProgressData.isClickStoreBtn = true;
        }
        else if (objName == "button_info")
        {
            InfoDialog.ShowDialog();
        }
        else if (objName == "button_voice")
        {
            WJSound2D.Mute = !WJSound2D.Mute;
            // Keeps the sprite in step with the mute flag, using the same mapping as InitBtn.
            mVoiceBtn.GetComponentInChildren<UISprite>().spriteName = WJSound2D.Mute ? "p006_voice02" : "p006_voice01";
        }
        else if (objName == "button_parents")
        {
            WJUtils.ShowForParentDialog("20180719plps", "http://kidsgamestudio.example/for_parents.html");
        }
        else if (objName == "button_gamecenter")
        {
        }
    }

    protected void OnClickPlayBtn()
    {
        // The collider is turned off first so a second tap cannot queue another scene load.
        mPlayBtn.GetComponent<BoxCollider>().enabled = false;
        Common.StopSoundEffect("006:003");
        Common.PlaySoundEffect("006:001");
        PrefabSingleton<GameUtils>.Instance.invokEvent("guide03");
        // Cancels the pending idle switch so it cannot replace the click timeline during the 1 s
        // before the scene changes.
        CancelInvoke("BeginPlayBtnIdle");
        timelineMaga.Switch("button_play_TimelineClick");

        Schedule.scheduleOnce(gameObject, (float time) =>
        {
            GotoScene("Main", "LoadingScene");
        }, 1f);
        WJUtils.HideMoreGameButton();
    }

    protected void OnClickSkip()
    {
        // The skip button is disabled before any check, so a tap after the intro camera has
        // finished only stops the voice prompts and hides the button.
        mSkip.GetComponent<BoxCollider>().enabled = false;
        Common.PlaySoundEffect("general:003");
        Schedule.stopAllSchedule(guideClick.gameObject);
        Common.StopSoundEffect("006:004");
        Common.StopSoundEffect("006:005");
        guideClick.gameObject.SetActive(false);
        AnimatorEntity camera = Camera.main.GetComponent<AnimatorEntity>();
        HideSkip();
        // The jump to the end state happens only while the intro camera clip P006_camera1 is still
        // playing.
        if (camera.IsPlaying("P006_camera1"))
        {
            // Cancelling TorvilorWalk covers a skip in the first 1.2 s, before the walk has begun.
            CancelInvoke("TorvilorWalk");
            mainDog.isRandomAni = true;
            WJScreenFade.ShowScreenFade(WJScreenFade.FadeMode.FadeOut, Color.black, 1f, OnCameraEffectComplete, 100);
            Camera.main.gameObject.SetActive(false);
            WJUtils.FindGameObjectByName(Art_Root, "skipCamera").SetActive(true);
            mTorvilor.transform.DOPause();
            // This clears every pending schedule on this object, including the follow timers from
            // TorvilorWalk and BeginFollow, so none of them can move the dogs after they are placed.
            Schedule.stopAllSchedule(gameObject);
            // Places the character at the end spot with zeroed rotation and the nav obstacle off,
            // matching where the 12 s walk would have left it.
            mTorvilor.transform.localPosition = pointList[1];
            mTorvilor.transform.localEulerAngles = Vector3.zero;
            mTorvilor.GetComponent<BoxCollider>().enabled = true;
            mTorvilor.GetComponent<UnityEngine.AI.NavMeshObstacle>().enabled = false;
            mTorvilor.MAnimator.PlayAnimation("torvilor", 2, (a) =>
            {
                mTorvilor.GetComponent<BoxCollider>().enabled = true;
                mTorvilor.MAnimator.PlayAnimation("torvilor", 100);
            });
            // Tweening Art_Root to its own position moves nothing; it only waits 2 s before
            // ShowButton runs.
            Art_Root.transform.DOMove(Art_Root.transform.position, 2f).OnComplete(() =>
            {
                ShowButton(() =>
                {
                    ShowPlayBtn();
                });
            });
            for (int i = 0; i < dogList.Count; i++)
            {
                // Each NavMeshAgent is disabled before its transform is set, so the agent cannot
                // pull the dog back along its path.
                dogList[i].Agent.enabled = false;
                dogList[i].transform.position = lastPosList[dogList[i].Index].transform.position;
                dogList[i].transform.rotation = lastPosList[dogList[i].Index].transform.rotation;
                dogList[i].SetAnimatorState(DogAI.E_DogAniType.SitState, 0);
                dogList[i].GetComponent<P006Dog>().canClick = true;
            }
            camera.PlayAnimation("P006_camera2", 0.1f, 1, 1f, true);
        }
    }

    private void OnCameraEffectComplete(WJScreenFade fade)
    {
        // Called when the black fade-out finishes; it releases the fade object.
        fade.Release();
    }

    protected override void OnNotityStoreClose()
    {
        // Re-shows the more-games button hidden when the store opened. A purchase made in the
        // store hides the store button and records this in
        // GameProgressData.mPurchasedAllInP006Scene.
        WJUtils.ShowMoreGameButton(-1, -1, 64, 64, "20180719plps", "market://search?q=libiitech&c=apps");
        if (Common.IsInAppPurchased())
        {
            GameProgressData.mPurchasedAllInP006Scene = true;
            mStoreBtn.gameObject.SetActive(false);
        }
    }
}
