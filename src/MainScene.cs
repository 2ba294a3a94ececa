/*
 * Runs the main hub scene: when it wakes, it finds the scene roots and sets the camera bounds. It
 * also collects waypoints and seats, and wires drag, building, dog and character clicks. Once
 * loaded, it shows the sign-in dialog. Closing that dialog places the camera, adds weather
 * particles, allows dogs to spawn and starts the voiced guide. Tapping a waiting dog sends it to a
 * station waypoint. Tapping a building either opens that station's scene through LoadingScene or
 * shows a warning board. Static fields such as lastScene, havePlayAR, canShowTipWait and getCoin
 * carry state to and from other scenes. InitGuide runs only after Init and InitMainTouch have
 * filled the fields it uses.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class MainScene : PMiniGame
{

    #region 字段

    /// <summary>
    /// Horizontal limits for the camera x position. Init narrows them on very wide screens, and the
    /// drag and release handlers clamp against them.
    /// </summary>
    protected float broundX_L = -2.5f;
    protected float broundX_R = 2.5f;

	/// <summary>
	/// Each entry's index is the page digit minus one, so "P003" uses entry 2. Children are kept or
	/// hidden by language in InitBudingAndToolClick.
	/// </summary>
	[Header("各个场景的名字")]
	public List<GameObject> sceneNameList = new List<GameObject>();

	/// <summary>
	/// Each building needs a MainTouchEventDelegate; its click is routed to OnBuildingClick, which
	/// switches on the object's name.
	/// </summary>
	[Header("各个场景的建筑")]
	public List<GameObject> sceneBuildingList = new List<GameObject>();

	/// <summary>
	/// ToolsPlay indexes this list directly up to entry 4, so it needs at least five entries.
	/// </summary>
	[Header("可以点击的物品")]
	public List<AnimatorEntity> toolsList = new List<AnimatorEntity>();

	/// <summary>
	/// World positions of PointContainer's children, in child order. Entry 2 is where an Await dog
	/// is sent; entries 3 to 6 are station targets picked in OnTouchDogTips.
	/// </summary>
	public List<Vector3> pointList = new List<Vector3>();

	public List<GameObject> jumpPointList = new List<GameObject>();

	protected GameObject Art_Root;
	protected GameObject UI_Root;

	protected MainTouch mMainTouch;


	protected GameObject mDogRoot;
	protected MainSceneStateController stateController;

	protected CustomFollow customFollow;

	protected MainTouchEventDelegate torvilorTouch;
	public MainTouchEventDelegate cash_register;

    protected PlayerCoins mPlayerCoins;
    #endregion
    public static string lastScene;

	/// <summary>
	/// Cleared while a "can't enter" warning is pending for that building and restored when the
	/// warning board closes, so repeated taps don't stack warnings.
	/// </summary>
	protected bool p001canClick = true;
	protected bool p002canClick = true;
	protected bool p003canClick = true;
	protected bool p004canClick = true;

	public bool canGenerateDog;
	public ParticleSystem gateParticle;

	#region GUIDE
	protected bool isGuide;
	/// <summary>
	/// Which guide voice step (0 to 3) is active; OnClickGuide uses it to decide what a tap skips
	/// to.
	/// </summary>
	protected int guideIndex;
	protected GameObject guideNguiDele;
    public static bool havePlayAR;

    /// <summary>
    /// The two flags gate the two finger taps: the first tap arms the second only after a 2 second
    /// delay.
    /// </summary>
    protected bool isScendFinger;
	protected bool isFirstFinger = true;
	/// <summary>
	/// Audio lengths of the four guide clips, added in step order; they serve as the delays between
	/// guide steps.
	/// </summary>
	protected List<float> guideTimeList = new List<float>();
	protected GameObject mFingerGuide;
	public GameObject FingerGuide{
		get{
			return mFingerGuide;
		}
	}


	protected MainRandomSound randomeSound;
	#endregion
	/// <summary>
	/// Set in Init from the "goaway" object in the art root and exposed statically.
	/// </summary>
	public static GameObject goAwayPoint;
	/// <summary>
	/// Coins waiting to be paid out; PlayCashParticles adds them to the player's total and resets
	/// this to zero.
	/// </summary>
	public static int getCoin;

    /// <summary>
    /// Shows the OnGUI button panel when true.
    /// </summary>
    public static bool isGUI;

    protected override PageNumber GetPageNum()
	{
		return PageNumber.Main;
	}

	protected override void SuperAwake ()
	{
        base.SuperAwake ();

        // Clears the stored DressDogKey while the guide is still pending and the AR step hasn't
        // been played.
        if (GameProgressData.IsGuide() && !havePlayAR)
        {
            GameProgressData.DressDogKey = null;
        }
        if (ApplicationScene.VERSIONNUMBER)
        {
            TORVILOR.IScriptableObjectReader<TORVILOR.SettingReader, TORVILOR.SettingAsset>.ScriptableObject.Language = SystemLanguage.Chinese;
            // GameObject.Find only returns active objects, so "ReviewVersion" must start active in
            // the scene for either branch to find it.
            GameObject.Find("ReviewVersion").SetActive(true);

        }
        else
        {
            GameObject.Find("ReviewVersion").SetActive(false);
        }

        // Init must run first because InitBudingAndToolClick and later handlers rely on the roots
        // and controllers it finds.
        Init ();
		InitMainTouch ();
		InitBudingAndToolClick ();
	}

    private static FlyCoins.OnFirstCoinArrive kp;

    protected override void SuperStart ()
	{
        base.SuperStart ();

        // The coin box is created under "Screen_TopRight" at this local position and named
        // "CoinsBox", which PopCoins looks up by name.
        AutoInitPlayerCoinsBox (new Vector3 (-120, -58, 0));
        
    }

    protected override void OnLoaded ()
	{
		base.OnLoaded ();
		// Scene setup that needs the sign-in result (camera move, guide) is deferred to the SignIn
		// callback.
		SignIn ();
	}

	protected override void OnExit ()
	{
        base.OnExit ();
	}

	protected override void SuperDestroy ()
	{
		base.SuperDestroy ();
	}

	/// <summary>
	/// Must run after Init and InitMainTouch, since it uses UI_Root, stateController, mMainTouch
	/// and randomeSound.
	/// </summary>
	protected void InitGuide(){
		guideNguiDele = WJUtils.FindGameObjectByNameInAllChildren (UI_Root, "ClickGuide");
		guideNguiDele.GetComponent<NGUIEventDelegate> ().OnSingleClick += OnClickGuide;
		// The full-screen guide click layer is created hidden and only shown by guide steps 0 and
		// 2.
		guideNguiDele.SetActive (false);
		isGuide = GameProgressData.IsGuide ();
		if (!isGuide) {
			return;
		}

        // Without the AR step, the state controller is asked to set up its dog for the guide.
        if (!havePlayAR)
        {
            stateController.IsNeedInstanceDog();
        }

        mFingerGuide = WJUtils.InstantiatePrefab ("Entities/Items/Prefab/TipFinger",Art_Root);
		mFingerGuide.GetComponent<NGUIEventDelegate> ().OnSingleClick += OnClickFinger;
		mFingerGuide.SetActive (false);


        // Each event plays its clip and sets guideIndex. Steps 0 and 2 also swap drag input for
        // the guide click layer.
        GameUtils.Instance.addEvent ("guide01", () => {
			Common.PlaySoundEffect ("000:021");
			guideIndex = 0;
			guideNguiDele.SetActive (true);
			mMainTouch.gameObject.SetActive (false);
		});
		// The lists' indices line up with the event order, so guideTimeList[n] is the length of
		// step n's clip.
		guideTimeList.Add (GameUtils.GetAudio ("000:021").length);
        GameUtils.Instance.addEvent ("guide02", () => {
			Common.PlaySoundEffect ("000:022");
			guideIndex = 1;
		});
		guideTimeList.Add (GameUtils.GetAudio ("000:022").length);
        GameUtils.Instance.addEvent ("guide03", () => {
			Common.PlaySoundEffect ("000:023");
			guideIndex = 2;
			guideNguiDele.SetActive (true);
			mMainTouch.gameObject.SetActive (false);
		});
		guideTimeList.Add (GameUtils.GetAudio ("000:023").length);
        GameUtils.Instance.addEvent ("guide04", () => {
			Common.PlaySoundEffect ("000:024");
			guideIndex = 3;
		});
		guideTimeList.Add (GameUtils.GetAudio ("000:024").length);


        if (!havePlayAR)
        {
            // Tweening the art root to its own position does nothing visible and serves only as a
            // 1.2 second delay before the first voice step.
            Art_Root.transform.DOLocalMove(Art_Root.transform.localPosition, 1.2f, false).OnComplete(() =>
            {

                GameUtils.Instance.invokEvent("guide01");

                // The steps chain by clip length: guide01 plays, guide02 starts after clip 0 ends,
                // and random sounds resume after clip 1.
                Schedule.scheduleOnce(UI_Root, (float a) =>
                {
                    GameUtils.Instance.invokEvent("guide02");

                    Schedule.scheduleOnce(UI_Root, (float b) =>
                    {
                        randomeSound.isEnable = true;

                    }, guideTimeList[1]);
                }, guideTimeList[0]);

            });
        }
        else
        {
            // After AR, the guide runs steps 2 and 3 back to back and then ends on its own.
            GameUtils.Instance.invokEvent("guide03");

            Schedule.scheduleOnce(UI_Root, (float a) =>
            {
                GameUtils.Instance.invokEvent("guide04");

                Schedule.scheduleOnce(UI_Root, (float b) =>
                {
                    EndGuide();

                }, guideTimeList[3]);
            }, guideTimeList[2]);
        }
       



	}

	/// <summary>
	/// A tap skips the voice that is playing. Stopping all UI_Root schedules cancels the pending
	/// timed step, so the step isn't run twice.
	/// </summary>
	protected void OnClickGuide(NGUIEventDelegate sender){
		if (guideIndex == 0) {
			Schedule.stopAllSchedule (UI_Root);
			Common.StopSoundEffect ("000:021");
            Schedule.scheduleOnce (UI_Root, (float a) => {
                randomeSound.isEnable = true;
            }, guideTimeList [1]);
            GameUtils.Instance.invokEvent ("guide02");
		} else if (guideIndex == 1) {
			// The click layer's collider is turned off at step 1, so later taps on it are ignored.
			sender.GetComponent<BoxCollider> ().enabled = false;
			Schedule.stopAllSchedule (UI_Root);
			Common.StopSoundEffect ("000:022");
            randomeSound.isEnable = true;
		} else if (guideIndex == 2) {
			Schedule.stopAllSchedule (UI_Root);
			Common.StopSoundEffect ("000:023");
            GameUtils.Instance.invokEvent ("guide04");
            Schedule.scheduleOnce (UI_Root, (float a) => {
                EndGuide ();
            }, guideTimeList [3]);
		} else if (guideIndex == 3) {
			Schedule.stopAllSchedule (UI_Root);
			Common.StopSoundEffect ("000:024");
			EndGuide ();
		}



	}

	/// <summary>
	/// Clearing the stored guide flag means the next load skips InitGuide's voice sequence. Drag
	/// input and random sounds are restored here.
	/// </summary>
	protected void EndGuide(){
        canShowTipWait = true;
		GameProgressData.DisenableIsGuide ();
		isGuide = false;
        

        guideNguiDele.SetActive (false);
		mMainTouch.gameObject.SetActive (true);
		randomeSound.isEnable = true;
        WJUtils.RegisterNotification();
        Debug.Log("注册通知");

        WJUtils.UmengEvent("NewPlayer",new string[] { "New_" });

	}

	/// <summary>
	/// Replaces the guide click layer and drag input with the tap-able finger prompt.
	/// </summary>
	public void StartGuide(){
		guideNguiDele.gameObject.SetActive (false);
		mMainTouch.gameObject.SetActive (false);
		mFingerGuide.SetActive (true);
		mFingerGuide.GetComponent<BoxCollider> ().enabled = true;
	}

	/// <summary>
	/// The first tap acts as a tap on the WaitChoose dog and arms the second tap after 2 seconds.
	/// The second tap acts as a tap on the DressUp dog.
	/// </summary>
	protected void OnClickFinger(NGUIEventDelegate sender){
		sender.gameObject.SetActive (false);
		sender.GetComponent<BoxCollider> ().enabled = false;
		if (isFirstFinger) {
			isFirstFinger = false;
			Invoke ("ActiveScendFinger",2);
			Schedule.stopAllSchedule (UI_Root);
			Common.StopSoundEffect ("000:022");
			OnTouchDogTips (stateController.GetStateDog (DogAI.E_DogState.WaitChoose));

		} else if(isScendFinger) {
			isScendFinger = false;
			OnTouchDogTips (stateController.GetStateDog (DogAI.E_DogState.DressUp));
            sender.gameObject.SetActive(false);
        }
	}

	/// <summary>
	/// Invoked by name from OnClickFinger; it re-enables the finger collider and moves it to the
	/// second target.
	/// </summary>
	protected void ActiveScendFinger(){
		isScendFinger = true;
		mFingerGuide.GetComponent<BoxCollider> ().enabled = true;
		mFingerGuide.gameObject.transform.localPosition = new Vector3 (2.165f,0.702f,-3.238f);
	}

	protected void Init ()
	{
        canShowTipWait = true;
        //获取相关的游戏物体
        Art_Root = GameObject.Find ("Art");
		UI_Root = GameObject.Find ("UI Root");
        // For example, 2340 by 1080 gives about 2.17, which is above 2.1, so the camera range
        // narrows to -1.8 through 2.
        if (Screen.width*1.0 / Screen.height > 2.1f)
        {
            broundX_L = -1.8f;
            broundX_R = 2f;
        }

		goAwayPoint = WJUtils.FindGameObjectByName (Art_Root, "goaway");

		randomeSound = gameObject.GetComponent<MainRandomSound> ();
		// Each time the random sound fires, it is re-enabled, so it keeps repeating until a touch
		// begins.
		randomeSound.OnTrigger += delegate {
			randomeSound.isEnable = true;
		};
		// During the guide, random sounds stay off until a guide step turns them on.
		if (!GameProgressData.IsGuide ()) {
			randomeSound.isEnable = true;

		}
		// The right bound is passed first, then the left.
		Camera.main.GetComponent<CustomFollow> ().SetCameraLimit (broundX_R,broundX_L);


		torvilorTouch = WJUtils.FindComponent<MainTouchEventDelegate> (Art_Root, "CH_Torvilor");
		torvilorTouch.OnClickObj += TorvilorClick;

        gateParticle = WJUtils.FindComponent<ParticleSystem> (Art_Root, "P000_Gate");

        cash_register = WJUtils.FindComponent<MainTouchEventDelegate> (Art_Root,"Main_Cash register");
        cash_register.OnClickObj += OnClickCash;


		customFollow = Camera.main.gameObject.GetComponent<CustomFollow> ();

		GameObject pointContainer = WJUtils.FindGameObjectByName(Art_Root,"PointContainer");
		// World positions are cached once here. Moving the container later doesn't change the
		// targets.
		for (int i=0; i<pointContainer.transform.childCount; i++) {
			pointList.Add(pointContainer.transform.GetChild(i).transform.position);
		}

		GameObject seatList = WJUtils.FindGameObjectByName (Art_Root, "SeatList");
		for (int i = 0; i < seatList.transform.childCount; i++) {

			jumpPointList.Add (seatList.transform.GetChild (i).gameObject);
		}

		mDogRoot = WJUtils.FindGameObjectByName (Art_Root, "Dog");

		//初始化场景内狗行为控制器
		stateController = gameObject.GetComponent<MainSceneStateController> ();
		// Dogs selected through the state controller go through the same handler as finger and
		// guide taps.
		stateController.OnSelectedDog += OnTouchDogTips;
	}


	protected void InitMainTouch ()
	{
		// The path is fixed. If the object is moved or renamed in the hierarchy, Find returns null
		// and this line throws.
		mMainTouch = GameObject.Find ("UI Root/Screen_Center/MainTouch").GetComponent<MainTouch> ();
		mMainTouch.OnMoving += OnMainTouchMoving;
		mMainTouch.OnTouchGround += OnMainTouchClickGround;
		mMainTouch.OnTouchBegin += OnMainTouchBegin;
		mMainTouch.OnTouchEnd += OnMainTouchEnd;

	}

	/// <summary>
	/// Runs when no previous scene is recorded. Drag input stays off while the camera pans from the
	/// left bound to the right bound, then settles at 1.38.
	/// </summary>
	protected void InitMove ()
	{
		PopCoins ();
		mMainTouch.gameObject.SetActive (false);
        var cam = Camera.main.gameObject;
		cam.transform.localPosition = new Vector3 (broundX_L, cam.transform.localPosition.y, cam.transform.localPosition.z);
		cam.transform.DOLocalMoveX (broundX_R, 1.5f, false).SetEase (Ease.InOutSine).OnComplete (() => {
            
            cam.transform.DOLocalMoveX (1.38f, 1.5f, false).SetEase (Ease.InOutSine).OnComplete (() => {

                // Drag input comes back at the end of the pan only if the guide isn't running or
                // the AR step has been played. Otherwise EndGuide restores it.
                if (!isGuide || havePlayAR)
                {
                    mMainTouch.gameObject.SetActive(true);
                   
                }
                AchievementPop();
            });
		}).SetDelay (0.8f);
		
	}

    protected void AddWeatherParticles()
    {
        // The day of the month picks one of three weather effects. Day 17 gives 17 % 3 = 2, plus 1
        // is 3, so "P000_Weather03" is shown; day 30 gives "P000_Weather01".
        string mDateTime = System.DateTime.Now.ToString("yyyy:MM:dd", System.Globalization.CultureInfo.InvariantCulture);
        string[] mDateTimeArray = mDateTime.Split(':');
        int mDay = int.Parse(mDateTimeArray[2]);
        mDay %= 3;
        mDay ++;
        var mName = "Particles/P000_Main/P000_Weather0" + mDay;
        Common.ShowParticles(mName, Art_Root, -1, false);
        Debug.Log("Addweather: P006_Weather0" + mDay);
    }

	protected override void AutoInitLeftTopButton ()
	{
        //这样做是为了把PopupMenu的弹出按钮替换成有粒子效果的
        CreatePopupMenu();
        // The store button is null-checked, but the show-page and more-game buttons are assumed to
        // exist.
        UIButton btnShowPage = WJUtils.FindComponent<UIButton> (mPopupMenu.gameObject, "button_showpage");
        Common.ShowParticles ("Particles/general/general_Show", btnShowPage.gameObject, -1, false);
		UIButton btnStore = WJUtils.FindComponent<UIButton> (mPopupMenu.gameObject, "button_store");
		if (btnStore != null) {
			Common.ShowParticles ("Particles/general/general_Store", btnStore.gameObject, -1, false);
		}

		UIButton btnMoreGame = WJUtils.FindComponent<UIButton> (mPopupMenu.gameObject, "button_moregame");
		UISprite moreGameSprite = btnMoreGame.GetComponentInChildren<UISprite> ();

		// The sprite name depends on the language check.
		if (GameUtils.IsChinese ()) {
			moreGameSprite.spriteName = "button_moregame";
		} else {
			moreGameSprite.spriteName = "button_moregame_a";
		}
        
	}

	protected override void AutoInitPlayerCoinsBox (Vector3 mPlayerCoinsBoxPos)
	{
        mPlayerCoins = PlayerCoins.CreateCoinLabel(WJUtils.FindGameObjectByName(UI_Root, "Screen_TopRight"));
        mPlayerCoins.name = "CoinsBox";
        mPlayerCoins.transform.localPosition = mPlayerCoinsBoxPos;
    }

	/// <summary>
	/// Set to false once a dog has been sent to a station, and back to true in Init and EndGuide.
	/// </summary>
	public static bool canShowTipWait = true;

	/// <summary>
	/// 点击小狗判断当前小狗的状态进行相应的处理。
	/// </summary>
	/// <param name="sender">Sender.</param>
	protected void OnTouchDogTips (DogAI sender)
	{
        // A tap on a dog whose Animator "State" is 3 without tips showing plays a random seated
        // wait animation. Random.Range with ints excludes the top value, so the variant is 1 to 6.
        if (!sender.TipsShow && sender.GetComponent<Animator>().GetInteger("State") ==  3)
        {
            sender.SetAnimatorState(DogAI.E_DogAniType.SeatWaitState, UnityEngine.Random.Range(1, 7));
        }
        if (sender.CurDogState == DogAI.E_DogState.WaitChoose && sender.TipsShow) {
            Common.PlaySoundEffect("000:020");
            if (Common.IsPlaySoundEffect("000:019"))
			{
				Common.StopSoundEffect("000:019");

			}
            if (Common.IsPlaySoundEffect("000:013"))
            {
                Common.StopSoundEffect("000:013");
            }
            if (Common.IsPlaySoundEffect("000:014"))
            {
                Common.StopSoundEffect("000:014");
            }
            // The tip is a page name such as "P002"; the matching playDic entry is set before the
            // dog is sent.
            string action = sender.QueryCurTips();
			if (action == "P002"){
				MainSceneStateController.playDic[1] = true;
            }else if (action == "P003"){
				MainSceneStateController.playDic[2] = true;
			}else if (action == "P004"){
				MainSceneStateController.playDic[3] = true;
			}else if (action == "P001"){
				MainSceneStateController.playDic[4] = true;
			}
			// Takes the last digit, maps 4 to 0 and adds 3. For example "P002" becomes 5 and
			// "P004" becomes 3. That number is both the pointList index and the new E_DogState.
			int index = int.Parse (action.Substring (action.Length - 1, 1));
			if (index == 4) {
				index = 0;
			}
			index += 3;
			Vector3 mTargetPoint = pointList [index];
			SetCameraFollowTargte (sender.gameObject);
			//去掉对小狗的碰撞检测
			sender.GetComponent<BoxCollider>().enabled = false;
			sender.CanRandomSeat = false;
            canShowTipWait = false;
			sender.SetAnimatorState(DogAI.E_DogAniType.WalkState, 0);
			sender.SetDestination(mTargetPoint);
			GameProgressData.CleanWaitChooseState();
			sender.ChangeState((DogAI.E_DogState)index);
			// The seat check runs after the state change, so the controller sees the dog already
			// assigned.
			stateController.CheckIsFullSeat();

			sender.HideTips();

            // When a dog was queued in Await, it moves up to WaitChoose and walks to pointList[2]
            // to take the vacated spot.
            if (stateController.GetStateDog (DogAI.E_DogState.Await)!= null) {
				DogAI dog = stateController.GetStateDog (DogAI.E_DogState.Await);
				dog.ChangeState(DogAI.E_DogState.WaitChoose);
				dog.SetAnimatorState(DogAI.E_DogAniType.WalkState, 0);
				dog.SetDestination(pointList[2]);
				GameProgressData.CleanAwaitState();
			}

		} else if (sender.CurDogState >= DogAI.E_DogState.Nail && sender.CurDogState <= DogAI.E_DogState.MakeUp) {
			if (!Common.IsPlaySoundEffect ("general:003")) {
				Common.PlaySoundEffect ("general:003");
			}
			// The state value minus 2 is cast to PageNumber, with Nail first remapped to 7. The
			// station's scene opens only if that page's finish flag is still false.
			int index = (int)sender.CurDogState;
			if(index == (int)DogAI.E_DogState.Nail){
				index = 7;
			}
			bool complete = false;
			if (((PageNumber)(index-2)).ToString() == "P001") {
				complete = GameProgressData.SpaFinish;
			} else if(((PageNumber)(index-2)).ToString() == "P002"){
				complete = GameProgressData.DressFinish;
			}else if (((PageNumber)(index-2)).ToString() == "P003"){
				complete = GameProgressData.MakeUpFinish;
			}else if (((PageNumber)(index-2)).ToString() == "P004"){
				complete = GameProgressData.NailFinish;
			}
			if (!complete) {
				JumpScene (sender, ((PageNumber)(index - 2)).ToString ());
			}
		}
	}

	protected void OnMainTouchClickGround (Vector3 posInWorld)
	{
		
	}

    protected Vector3 mTouchCameraPos = Vector3.zero;
	protected void OnMainTouchBegin ()
	{
        // The camera position at touch start is the base that drag deltas build on.
        mTouchCameraPos = Camera.main.transform.position;
		randomeSound.isEnable = false;
	    // Any coin effect cloned under UI_Root is removed as soon as the player touches the
	    // screen.
	    if (WJUtils.FindGameObjectByName(UI_Root, "P000_Coin(Clone)") != null)
            {

            var coin = WJUtils.FindGameObjectByName(UI_Root, "P000_Coin(Clone)");
            Destroy(coin);

            }
    }

	protected void OnMainTouchEnd ()
	{
		randomeSound.isEnable = true;
        

        // The release keeps the camera 0.2 inside either bound. With bounds -2.5 and 2.5, a drag
        // target of 2.45 is pulled back to 2.3 over 0.3 seconds.
        if (mTouchCameraPos.x < broundX_L + 0.2f || mTouchCameraPos.x > broundX_R - 0.2f)
        {
            mTouchCameraPos.x = Mathf.Clamp(mTouchCameraPos.x, broundX_L + 0.2f, broundX_R-0.2f);
            DOTween.Kill(Camera.main.transform, false);
            Camera.main.transform.DOMove(mTouchCameraPos, 0.3f, false);
        }
	}

	protected void OnMainTouchMoving (Vector2 deltaInNgui)
	{
		SetCameraFollowTargte (null);
        // A 100-unit drag to the right moves the camera 0.3 to the left. The old tween is killed
        // so only the newest target is used.
        mTouchCameraPos.x -= deltaInNgui.x * 0.003f;
        mTouchCameraPos.x = Mathf.Clamp(mTouchCameraPos.x, broundX_L, broundX_R);
        DOTween.Kill(Camera.main.transform, false);
        Camera.main.transform.DOMove(mTouchCameraPos, 0.15f, false);
	}
		

    public void OnClickCash(GameObject obj)
    {
        
        // The handler fires for clicks under the register delegate, but only the register object
        // itself plays the sound and animation.
        if (obj.name == "Main_Cash register")
        {
            Common.PlaySoundEffect("000:006");
            obj.GetComponent<AnimatorEntity>().PlayAnimation("start", 0.1f, 1, 1, true);
        }

    }

	/// <summary>
	/// Only children whose names match the current language (ending in "CN" for Chinese) stay
	/// active and get an AnimatorEntity. JumpScene plays "click" on those active children.
	/// </summary>
	protected void InitBudingAndToolClick(){
        foreach (var item in sceneNameList) {
            foreach (Transform child in item.transform)
            {
                if (GameUtils.IsChinese ())
                {
                    if (!child.name.EndsWith("CN"))
                    {
                        child.gameObject.SetActive(false);
                    }
                    else
                    {
                        child.gameObject.AddComponent<AnimatorEntity>();
                    }
                }
                else
                {
                    if (child.name.EndsWith("CN"))
                    {
                        child.gameObject.SetActive(false);
                    }
                    else
                    {
                        child.gameObject.AddComponent<AnimatorEntity>();
                    }
                }
            }   
        }


        foreach (var item in sceneBuildingList) {
			MainTouchEventDelegate buidModle = item.GetComponent<MainTouchEventDelegate>();
			buidModle.OnClickObj += OnBuildingClick;
		}
	}

	protected void OnBuildingClick(GameObject obj){
		//建筑物点击事件
        
        if (obj.tag.Equals("scenebuding"))
        {
            if (!Common.IsPlaySoundEffect("general:003"))
            {
                Common.PlaySoundEffect("general:003");
            }
			switch (obj.name) {
			case "P001":
				if (!p001canClick) {
					return;
				}
				// For stations 1 to 4: if the station is finished, nothing happens. If a dog in
				// the matching state can enter, its scene opens. Otherwise the warning path runs,
				// including when no dog is in that state.
				DogAI spa = stateController.GetStateDog (DogAI.E_DogState.Spa);
				if (!GameProgressData.SpaFinish) {
					if (spa != null) {
						
						if (spa.CanComeInScene) {

							JumpScene (spa, obj.name);
						} else {
							//提示小狗不能进入场景
							JumpScene (spa, obj.name,false);
						}
					} else {
						JumpScene (spa, obj.name,false);
					}
				}
				break;
			case "P002":
				if (!p002canClick) {
					return;
				}
				DogAI dress = stateController.GetStateDog (DogAI.E_DogState.DressUp);
				if (!GameProgressData.DressFinish) {
					if (dress != null) {

						if (dress.CanComeInScene) {

							JumpScene (dress, obj.name);
						} else {
							//提示小狗不能进入场景
							JumpScene (dress, obj.name,false);
						}

					} else JumpScene (dress, obj.name,false);
				}
				break;
			case "P003":
				if (!p003canClick) {
					return;
				}
				DogAI makeup = stateController.GetStateDog (DogAI.E_DogState.MakeUp);
				if (!GameProgressData.MakeUpFinish) {
					if (makeup != null) {

						if (makeup.CanComeInScene) {

							JumpScene (makeup, obj.name);
						} else {
							//提示小狗不能进入场景
							JumpScene (makeup, obj.name,false);
						}
					} else  JumpScene (makeup, obj.name,false);
				}
				break;
			case "P004":
				if (!p004canClick) {
					return;
				}
				DogAI nail = stateController.GetStateDog (DogAI.E_DogState.Nail);
				if (!GameProgressData.NailFinish) {
					if (nail != null) {
						
						if (nail.CanComeInScene) {

							JumpScene (nail, obj.name);
						} else {
							//提示小狗不能进入场景
							JumpScene (nail, obj.name,false);
						}
					} else JumpScene (nail, obj.name,false);
				}
				break;
			case "P005":
                    // Station 5 has no dog or finish check, so it always opens and plays the
                    // achievement animation.
                    JumpScene(null, obj.name);

                    base.gameObject.GetComponent<MainSceneAchieveAni>().PlayAcitonAni();

                break;

			}
		}


	}


    /// <summary>
    /// P003 animates two tools, so the list is read at indices 0 to 4.
    /// </summary>
    protected void ToolsPlay(string index){
		if(index == "P001"){
			toolsList [0].PlayAnimation ("click", 0.1f, 1, 1);
        }else if(index == "P002"){
			toolsList [1].PlayAnimation ("click", 0.1f, 1, 1);
        }else if(index == "P003"){
			toolsList [2].PlayAnimation ("click", 0.1f, 1, 1);
			toolsList [3].PlayAnimation ("click", 0.1f, 1, 1);
        }else if(index == "P004"){
			toolsList [4].PlayAnimation ("click", 0.1f, 1, 1);
        }
    }

    /// <summary>
    /// The last character of the name, minus one, gives the sceneNameList index; "P003" gives 2.
    /// </summary>
    protected void JumpScene(DogAI dog, string name,bool gotoScene = true)
    {
		int index = int.Parse (name.Substring (name.Length - 1, 1))-1;
		if (gotoScene) {
            // Disabling the drag collider blocks input during the 1 second before the scene
            // change.
            mMainTouch.GetComponent<BoxCollider>().enabled = false;
            GameObject obj = sceneNameList [index];
			foreach(Transform child in obj.transform){
				if (child.gameObject.activeSelf) {
					child.GetComponent<AnimatorEntity> ().PlayAnimation ("click", 0.1f, 1, 1);
				}
			}
			// The effect name comes from the fourth '_'-separated part of the object's name, so
			// names other than "...05" need at least four parts.
			if (!obj.name.EndsWith ("05")) {
				Common.ShowParticles ("Particles/P000_Main/P000_Building" + obj.name.Split ('_') [3], obj, 3);
			}
			if (dog != null) {
				JumpSceneDogPlay (dog);
			}
		} else {
			SetSceneCanClick (name,false);
			ToolsPlay (name);
		}
		// Opening a scene waits 1 second and passes the dog to LoadingScene first. The warning
		// path waits 1.2 seconds, and the board's close callback unlocks the building and the drag
		// collider.
		Schedule.scheduleOnce (gameObject, (float a) => {
            if (gotoScene)
            {
            LoadingScene.SetDogIndex(dog);
            GotoScene(name, "LoadingScene");
            }
            else
            {
                WarmingBoard.ShowDialog(delegate()
                {
                    SetSceneCanClick(name, true);
                    mMainTouch.GetComponent<BoxCollider>().enabled = true;
                });
            }
        },gotoScene? 1f:1.2f);

    }


	protected void SetSceneCanClick (string name, bool isCan)
	{
		if (name == "P001") {
			p001canClick = isCan;
		}else if(name == "P002"){
			p002canClick = isCan;
		}else if(name == "P003"){
			p003canClick = isCan;
		}else if(name == "P004"){
			p004canClick = isCan;
		}
	}

	protected void JumpSceneDogPlay (DogAI sender)
	{
		// The integer range gives sit variants 4 to 7.
		int temp = UnityEngine.Random.Range (4, 8);
		sender.SetAnimatorState (DogAI.E_DogAniType.SitState, temp);
	}
		
	private int torvilorIndex = 1;
	protected void TorvilorClick(GameObject obj){
		if(obj.name.Equals("CH_Torvilor")){
			CustomAnimator mAni = obj.GetComponent<CustomAnimator>();
			if(mAni.IsPlaying("Idle",0)){
				// The chosen "torvilor" variant plays first, and variant 100 follows when it
				// completes.
				mAni.PlayAnimation("torvilor",torvilorIndex,(CustomAnimator a) => {
					mAni.PlayAnimation("torvilor",100);
				});

				// torvilorIndex cycles 1, 2, 3, 4, 1, and so on. Taps are ignored unless the
				// character is idle, so a sequence is never cut short.
				torvilorIndex++;
				if(torvilorIndex > 4){
					torvilorIndex = 1;
				}
			}


		}
	}

	public void SetCameraFollowTargte (GameObject target)
	{
		// Passing null stops the camera from following; the drag handler does this before panning.
		customFollow.player = target;
	}


	public void PlayCashParticles ()
	{
        Common.ShowParticles ("Particles/P000_Main/P000_Table", cash_register.gameObject, 5f, false);
        Common.ShowParticles ("Particles/P000_Main/P000_Coin", UI_Root, 5f, false);

        Common.ShowParticles ("Particles/P000_Main/P000_Coin_last", mPlayerCoins.gameObject, 5f, false);
        Common.PlaySoundEffect ("000:007", 1.5f);
        // The pending getCoin amount is added once and then zeroed, so a repeat call adds nothing
        // until it is set again.
        GameProgressData.Instance.ChangeCoins (getCoin);
        getCoin = 0;
        // The character's reaction waits 2 seconds, until the coin effects are under way.
        Schedule.scheduleOnce (gameObject, (float a) => {
			torvilorTouch.GetComponent<P006Torvilor> ().MAnimator.PlayAnimation ("torvilor", 3, (CustomAnimator b) => {
				torvilorTouch.GetComponent<P006Torvilor> ().MAnimator.PlayAnimation ("torvilor", 100);
			});
        }, 2f);
    }
	//签到模块
	protected void SignIn ()
	{
        // Every step that depends on sign-in runs only after the dialog's callback. InitGuide is
        // last, so dogs may spawn and the camera is placed before the guide starts.
        SignInManager.ShowSign(delegate() {
            CheckCanMove();
            AddWeatherParticles();
            canGenerateDog = true;
            InitGuide();
        }
            );
    }

    protected void CheckCanMove()
    {
        float next = 0;
        // The camera snaps to the x position of the station the player came from. A null or
        // unlisted lastScene, such as "P005", plays the intro pan instead.
        switch (lastScene)
        {
            case "P004":
                next = -1.8f;
                break;
            case "P001":
                next = -0.65f;
                break;
            case "P002":
                next = 1.09f;
                break;
            case "P003":
                next = 2.3f;
                break;
            default:
                InitMove();
                break;
        }
        // Zero doubles as "no snap target", since the intro pan handles its own achievement popup.
        if (next != 0)
        {

            // A zero-duration tween snaps the camera and then fires the achievement popup from its
            // completion callback.
            Camera.main.transform.DOLocalMoveX(next, 0f).OnComplete(AchievementPop);

        }
        // The age dialog is shown once when AppraiseStart is 2, and AppraiseStart is then set to 1
        // so it doesn't show again.
        if (!GameProgressData.Instance.IsShowedAgeDialog() && GameProgressData.AppraiseStart == 2)
        {
            AgeDialog.ShowDialog(null);
            GameProgressData.AppraiseStart = 1;
        }
    }

    protected void AchievementPop()
    {
        AchievePop achievePop = gameObject.GetComponent<AchievePop>();
        achievePop.AchieveShow();
    }


    /// <summary>
    /// 钱币粒子到右上角
    /// </summary>
    protected void PopCoins()
    {
        // If the purchase happened just before this visit, 10,000 coins fly to the coin box icon
        // and the saved flag is cleared when the flight finishes. If only the saved flag remains,
        // the 10,000 coins are added directly.
        if (GameProgressData.mPurchasedAllInP006Scene)
        {
            GameProgressData.mPurchasedAllInP006Scene = false;
            // This relies on the box being named "CoinsBox" by AutoInitPlayerCoinsBox.
            GameObject coinsBox = WJUtils.FindGameObjectByNameInAllChildren(GameObject.Find("UI Root"), "CoinsBox");
            GameObject coinsIcon = WJUtils.FindGameObjectByNameInAllChildren(coinsBox, "coinsIcon");
            FlyCoins.CreateCoins(GameObject.Find("Screen_Center").transform.position,
                coinsIcon.transform.position,
                10000,
                Vector3.one,
                GameObject.Find("Screen_Center"), null,
                () => { GameProgressData.Instance.SaveGet10000CoinsPurchasedAll(false); },
                "UI/Prefabs/FlyCoinsPurchased");
        }
        else if (GameProgressData.Instance.IsGet10000CoinsPurchasedAll())
        {
            GameProgressData.Instance.ChangeCoins(10000);
            GameProgressData.Instance.SaveGet10000CoinsPurchasedAll(false);
        }
    }

    protected void OnGUI()
    {
        // The button panel is drawn only while the static flag is set. The buttons jump to scenes,
        // set coins to 99999, wipe PlayerPrefs, skip the guide or show the age dialog.
        if (isGUI)
        {
            if (GUI.Button(new Rect(50, 400, 100, 50), new GUIContent("P001")))
            {

                GotoScene("P001", "LoadingScene");
            }
            if (GUI.Button(new Rect(50, 450, 100, 50), new GUIContent("P002")))
            {
                GotoScene("P002", "LoadingScene");
            }
            if (GUI.Button(new Rect(50, 500, 100, 50), new GUIContent("P003")))
            {

                GotoScene("P003", "LoadingScene");
            }
            if (GUI.Button(new Rect(50, 550, 100, 50), new GUIContent("P004")))
            {
                GotoScene("P004", "LoadingScene");
            }
            if (GUI.Button(new Rect(50, 600, 100, 50), new GUIContent("P005")))
            {
                GotoScene("P005", "LoadingScene");
            }
            if (GUI.Button(new Rect(50, 650, 100, 50), new GUIContent("获取公主秀")))
            {
                WJUtils.ShowAwardDialog("20180719plps", "http://www.award-service.example/award/award_show.action");
            }
            if (GUI.Button(new Rect(50, 350, 100, 50), new GUIContent("解锁所有")))
            {
                WJUtils.SetIapDisabled(true);
                GameProgressData.Instance.ChangeCoins(99999);

            }
            if (GUI.Button(new Rect(150, 500, 100, 50), new GUIContent("清除数据")))
            {
				// Deletes every saved PlayerPrefs key.
				PlayerPrefs.DeleteAll();
				PlayerPrefs.Save();
            }
			if (GUI.Button(new Rect(150, 550, 100, 50), new GUIContent("跳过新手")))
			{
				GameProgressData.DisenableIsGuide ();
			}
			if (GUI.Button(new Rect(150, 600, 100, 50), new GUIContent("显示年龄弹窗")))
			{
				AgeDialog.ShowDialog (null);
			}

        }
    }

}
