/*
 * Runs a dog dress-up mini game scene. On awake it finds the UI and art objects and wires the
 * buttons. On start it spawns the chosen dog and gives it drag, AI and animator components. Once
 * loaded, the dog walks in while the dress scroll panel slides in. Picking or dragging scroll
 * items puts outfit pieces on or takes them off, updates the colour palette and fills a heart
 * progress bar; when the bar is full, the next button leads to a finish show and then the photo
 * scene. Store, free-video and coin-cost callbacks all route back into OnSelectedItem, and the
 * outfit is saved when the scene is destroyed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using Holoville.HOTween;
using DG.Tweening;

/// <summary>
/// Init, InitDog and InitDressScroll read each other's fields, so they rely on running in that
/// order through the awake, start and loaded hooks below.
/// </summary>
public class P002Scene : PMiniGame
{	
	[Header("颜色选择栏")]
	public Vector3 mEnterPos = Vector3.zero;
	public Vector3 mExitPos = Vector3.zero;
	/// <summary>
	/// Ease curves for those two palette tweens; the field names are used as they stand.
	/// </summary>
	public EaseType mColorTypeEnterEase;
	public EaseType mColorTypExitEase;
	
	protected GameObject UI_Root;
	protected GameObject Art_Root;
	
	/// <summary>
	/// Accumulated yaw of the dog while it is dragged; OnTouchDogMoving subtracts delta.x / 3 from
	/// it on each move.
	/// </summary>
	protected float mDogRotateAngle = 180;	// 默认angle为180
	
	// Game Root
	protected GameObject mDogRoot;
	
	// Day and Night BackGround
	protected GameObject mP002BackGround;
	
	// Timer and Week Day BackGround
	protected GameObject mPhotoBackGround;
	
	// Game Action object
	protected P002Dog mDog;
	/// <summary>
	/// Cleared on touch begin and set on any move, so OnTouchDogEnd can tell a tap from a drag.
	/// </summary>
	protected bool mTouchDogMoved = false;
	
	protected P002DogAI mDogAI;
	
	/// <summary>
	/// Item keys that have already added to the progress bar, so picking the same item again adds
	/// nothing.
	/// </summary>
	protected List<string> mUsedScrollItemNameList;
	
	//进度条
	protected HeartProgressBar mHeartProgressBar;
	
	//OK 按键
	protected bool mIsOkBtnShow = false;
	
    /// <summary>
    /// Sum of 0.17 for each distinct item used: five items give 0.85 and six give 1.02, which the
    /// bar receives clamped to 1.
    /// </summary>
    protected float progress = 0;
    
	// 是否是第一次移动进换装界面
	protected bool isFirstMoveIn = true;
	
	// 是否在换装时可以移动滚动栏
	protected bool mCanDressUp = true;

	protected ScrollContainer m_DressUpScrollContainer = null;
	protected P002ColoredType m_ColoredType = null;
	
	[Header("滚动栏弹入时狗狗的位置")]
	public Vector3 mDogEndPos = new Vector3();
	/// <summary>
	/// Captured from the dog root in Init and used as the DOMove target when the panel slides out.
	/// </summary>
	protected Vector3 mDogOriginPos = new Vector3();
	
	protected GameObject mArrow;
	protected ArrowTweenAni mArrowAni;
	
	protected UIButton mCameraShowBtn;
	protected UIButton mTakePhotoBtn;

	protected IdeaOfBubble mIdleOfBubble;

	/// <summary>
	/// Key of the item the idle bubble asks for; it is set to "" once the player puts that item on,
	/// which turns off the bubble checks.
	/// </summary>
	protected string mCurrentBubbleIconKey;//当前气泡的 key
	
	//动作相关
	protected List<string> mRandomAniList  = new List<string>();
	protected AnimatorEntity mAnimatorEntity;
	protected Animator mAnimator;
	
	//NextButton
	protected UIButton mNextButton;

	/// <summary>
	/// Index parsed from GameProgressData.DressDogKey, or 1 when that key is null; QueryColorItem
	/// uses it.
	/// </summary>
	public int mCurDogIndexKey;
	/// <summary>
	/// Item that sent the player to the store or to a reward video; the store and video callbacks
	/// re-select it and then clear this field.
	/// </summary>
	protected ScrollItem mClickLockItem;
	/// <summary>
	/// Read once in Init. In guide mode the Goback button is hidden and a finger appears on the
	/// next button when the bar fills.
	/// </summary>
	protected bool isGuide;
	/// <summary>
	/// Makes the guide voice in OnTypeChange play at most once per scene.
	/// </summary>
	protected bool isPlayGuideSound;
	/// <summary>
	/// Set only by the bar's finish event; OnClickGoback checks it to decide whether to reset the
	/// outfit before leaving.
	/// </summary>
	protected bool isProgressFull;
	protected GameObject mCoinsBox;
	protected UIButton replayBtn;
    #region Scene Lifecycle
    protected override PageNumber GetPageNum()
    {
        return PageNumber.P002;
    }
    protected override void SuperAwake()
    {
        base.SuperAwake();
        Singleton<GameProgressData>.Instance.DisFirstPlayDress();
        Init();
    }

    protected override void SuperStart()
    {
        base.SuperStart();
        // Records this scene as the last one for MainScene.
        MainScene.lastScene = "P002";
        AutoInitPlayerCoinsBox(new Vector3(85.2f, -48, 0));
        // The coins box is the start point for the coins that fly to a bought item in
        // OnSelectedItem.
        mCoinsBox = WJUtils.FindGameObjectByNameInAllChildren(UI_Root, "CoinsBox");
        InitDog();
    }
    protected override void OnLoaded()
    {
        base.OnLoaded();
        // Handlers must be subscribed before DogRunInScene starts the panel's slide-in.
        InitDressScroll();
        DogRunInScene();
    }
    protected override void OnExit()
    {
        base.OnExit();
    }
    protected override void SuperDestroy()
    {
        // Saves the outfit before the base teardown, while mDog is still present.
        SaveDressUp();
        base.SuperDestroy();
    }

    public AnimatorEntity OldAnimatorEntity
    {
        get
        {
            return this.mAnimatorEntity;
        }
    }
    #endregion

    protected void Init()
	{
		// Default reward marker: it is raised to 1000 when the bubble's wish is met and set to 0
		// when the player leaves without filling the bar.
		MainScene.getCoin = 600;
        isGuide = GameProgressData.IsGuide();
        // In guide mode the photo button moves to Goback's position and Goback is hidden.
        if (isGuide)
        {
            GameObject goback = WJUtils.FindGameObjectByName(mGameMenu, "Goback");
            GameObject photoBtn = WJUtils.FindGameObjectByName(mGameMenu, "Photo");
            photoBtn.transform.localPosition = goback.transform.localPosition;
            goback.SetActive(false);
        }
		UI_Root = GameObject.Find("UI Root");
		Art_Root = GameObject.Find("Art");
		
		mP002BackGround = WJUtils.FindGameObjectByName(Art_Root, "P002_BackGround");
		mPhotoBackGround = WJUtils.FindGameObjectByName(Art_Root, "Photo_BackGround");
	
		mP002BackGround.SetActive(true);
		
		mDogRoot = WJUtils.FindGameObjectByName(Art_Root, "DogRoot");
		
		mArrow = WJUtils.FindGameObjectByName(mDogRoot, "P002arrow");
		mArrowAni = mArrow.GetComponent<ArrowTweenAni>();
		mArrow.SetActive(false);
		
		mDogOriginPos = mDogRoot.transform.localPosition;

		m_DressUpScrollContainer = WJUtils.FindGameObjectByNameInAllChildren(UI_Root, "DressUpScrollContainer").GetComponent<ScrollContainer>();
		m_ColoredType = WJUtils.FindGameObjectByName(m_DressUpScrollContainer.gameObject,"ColoredType").GetComponent<P002ColoredType>();
        mHeartProgressBar = WJUtils.FindComponent<HeartProgressBar>(UI_Root, "HeartProgressBar");
		// The lambda reads mNextButton only when the bar finishes, so assigning that field a few
		// lines below is enough.
		mHeartProgressBar.AddFinish += () =>
		{
		    mIsOkBtnShow = true;
		    isProgressFull = true;
            mNextButton.gameObject.SetActive(true);

		    if (isGuide)
		    {
		       WJUtils.FindGameObjectByName(mNextButton.gameObject, "finger").SetActive(true);
            }
		    // Persists that dressing is done and that its coin reward is due.
		    GameProgressData.dressHaveCoin = true;
		    GameProgressData.DressFinish = true;
		};

		mUsedScrollItemNameList = new List<string>();

		mNextButton = WJUtils.FindGameObjectByNameInAllChildren(UI_Root, "NextButton").GetComponent<UIButton>();

		mNextButton.onClick.Add(new EventDelegate(GameFinish));

		mTakePhotoBtn = WJUtils.FindGameObjectByNameInAllChildren(UI_Root, "TakePhotoButton").GetComponent<UIButton>();
		mTakePhotoBtn.onClick.Add(new EventDelegate(OnClickTakePhoto));
		
        replayBtn = WJUtils.FindGameObjectByNameInAllChildren(UI_Root, "replay").GetComponent<UIButton>();
        replayBtn.onClick.Add(new EventDelegate(OnClickResetBtn));

		mIdleOfBubble = gameObject.AddComponent<IdeaOfBubble>();
		mFingerTip = WJUtils.FindComponent<FingerTip>(m_DressUpScrollContainer.gameObject, "finger");
		// Records, for each item type, whether the player has touched one of its items;
		// OnTypeChange moves the finger hint only for untouched types. Type strings read through
		// the indexer must be one of these six keys, or the lookup throws KeyNotFoundException.
		scrollTypeFinger = new Dictionary<string, bool>();
		scrollTypeFinger.Add("Hat", false);
		scrollTypeFinger.Add("Collar", false);
		scrollTypeFinger.Add("Glass", false);
		scrollTypeFinger.Add("Clothes", false);
		scrollTypeFinger.Add("Shoes", false);
		scrollTypeFinger.Add("Dress", false);
	}

	protected void InitDog()
	{
		// A missing key is only logged; the null checks below then fall back to dog index 1 and
		// template "1".
		if(GameProgressData.DressDogKey == null || GameProgressData.DressDogKey == string.Empty)
		{
			Debug.Log("<color=red>获取换装的狗失败！！！！！！！！！！！！！！！！！！！！</color>");
		}
		Debug.Log("GGPPP002 :"+GameProgressData.DressDogKey);
		mCurDogIndexKey = GameProgressData.DressDogKey == null ? 1 : int.Parse(GameProgressData.DressDogKey);
		
		string roleKey  = GameProgressData.DressDogKey == null ? "1001" : MainSceneDogTemplate.Tem(GameProgressData.DressDogKey).DogKey;
 
		mDog = P002Dog.Generate(GameProgressData.DressDogKey == null ? "1" : GameProgressData.DressDogKey, mDogRoot, WJUtils.FindGameObjectByName(mDogRoot.gameObject, "DogPos"));
		// init roate
		mDog.transform.localEulerAngles = new Vector3(0, mDogRotateAngle, 0);
		
		// The collider stays off while the dog walks in; the first panel slide-in turns it back
		// on.
		mDog.gameObject.GetComponent<BoxCollider>().enabled = false;
		
		// The DogOriginPos marker's local position and rotation replace the rotation set just
		// above.
		Transform dogOriginPos = WJUtils.FindGameObjectByName(Art_Root, "DogOriginPos").transform;	// set original position
		
		mDog.transform.localPosition = dogOriginPos.localPosition;
		mDog.transform.localEulerAngles = dogOriginPos.localEulerAngles;
		
		// With CanDragMove false, touches only rotate the dog through the three handlers and never
		// move it.
		DragObject dragObject = mDog.gameObject.AddComponent<DragObject>();
		dragObject.CanDragMove = false;
		dragObject.NoTouchEffect = true;
		dragObject.OnTouchBegin += OnTouchDogBegin;
		dragObject.OnMoving += OnTouchDogMoving;
		dragObject.OnTouchEnd += OnTouchDogEnd;
		
		mAnimator = mDog.GetComponent<Animator>();
        mDog.gameObject.GetComponent<NavMeshAgent>().enabled = true;
		mDog.gameObject.GetComponent<MainTouchEventDelegate>();

		// Any DogAI is replaced by P002DogAI, which the raycast in OnDragMovingItem uses to
		// recognise the dog.
		if(mDog.GetComponent<DogAI>() != null) GameObject.Destroy(mDog.GetComponent<DogAI>());

		mDogAI = mDog.gameObject.AddComponent<P002DogAI>();

		mAnimatorEntity = mDog.gameObject.AddComponent<AnimatorEntity>();
		
		// Builds the six clip names puppy_spec00 to puppy_spec05 that OnPlayRandomAnimation cycles
		// through.
		for(int i = 0; i < 6 ; i++)
		{
			string aniName = "puppy_spec0" + i;
			mRandomAniList.Add(aniName);
		}
	}
    protected FingerTip mFingerTip;
    protected Dictionary<string, bool> scrollTypeFinger;
	protected void InitDressScroll()
	{
		Debug.Log(" #################################  InitDressScroll  ");
		// Subscribes every container event to a handler in this class; the take-back button stays
		// hidden until the first slide-in finishes.
		m_DressUpScrollContainer.InitDressType();
		
		m_DressUpScrollContainer.OnItemTouchBegin += OnItemTouchBegin;
		m_DressUpScrollContainer.OnItemTouchEnd += OnItemTouchEnd;
		
		m_DressUpScrollContainer.OnItemClick += OnSelectedItem;
		m_DressUpScrollContainer.OnItemDragOut += OnDragOutItem;
		m_DressUpScrollContainer.OnItemDragMove += OnDragMovingItem;
		m_DressUpScrollContainer.OnItemMoveEnd += OnDragMoveEnd;
		
		m_DressUpScrollContainer.OnTypeChange += OnTypeChange;
		m_DressUpScrollContainer.OntypeScrollView += OnChangeTypeScrollView;
		
		m_DressUpScrollContainer.OnQueryItem += QueryScrollItemKeyType;
		m_DressUpScrollContainer.OnItemSetAtlas += OnItemSetAtlas;
		
		//横拉动画，和TakeBackButton动作演示
		m_DressUpScrollContainer.OnClickBtnShow += ScrollContainerMoveIn;
		m_DressUpScrollContainer.OnClickBtnHide += ScrollContainerMoveOut;
		m_DressUpScrollContainer.mTakeBackButton.gameObject.SetActive(false);
		m_DressUpScrollContainer.MoveComplete();
		
		// init color type
		m_ColoredType.OnItemClick += OnSelectedColorItem;
		m_ColoredType.OnQueryItem += QueryColorItem;
	}
	
	/// <summary>
	/// Walks the dog to the origin and slides the panel in after a 3 second delay, longer than the
	/// 0.3 second default.
	/// </summary>
	protected void DogRunInScene()
	{
		mDogAI.SetAnimatorState(DogAI.E_DogAniType.WalkState);
		mDogAI.SetDestination(Vector3.zero);
		ScrollContainerMoveIn(null, 3.0f);
	}

	protected bool OnTouchDogBegin(DragObject sender)
	{
		mTouchDogMoved = false;
		return false;
	}

	protected bool OnTouchDogMoving(DragObject sender, Vector2 delta) 
	{
		// Example: a drag of delta.x = 30 takes the angle from 180 to 170. The running tween is
		// killed so each move starts a fresh 0.15 s turn from the current pose.
		mDogRotateAngle -= (delta.x/3f);
		HOTween.Kill(mDog.transform);
		HOTween.To(mDog.transform, 0.15f, "localRotation", Quaternion.Euler(0, mDogRotateAngle, 0));
		
		mTouchDogMoved = true;
		
		// The first drag hides the hint arrow that the slide-in showed.
		if(mArrow.activeSelf)
		{
			mArrowAni.ArrowHideTween();
			mArrow.SetActive(false);
		}

		return false;
	}

	protected bool OnTouchDogEnd(DragObject sender) 
	{
		// A touch that ended without moving counts as a tap and plays a random idle clip.
		if(!mTouchDogMoved) 
		{
            OnPlayRandomAnimation();
        }
		
		return true;
	}
	
	/// <summary>
	/// The collider is off during the 0.6 s EaseOutBack turn and comes back on when it completes,
	/// just before the callback. Killing any older tween first keeps the turns from fighting.
	/// </summary>
	protected void ResetDogLookAt(ED_Void callback = null, float angle = 180)
	{
		mDog.GetComponent<BoxCollider>().enabled = false;
		TweenParms parms = new TweenParms();
		parms.Prop("localRotation", Quaternion.Euler(0, angle, 0));
		parms.Ease(EaseType.EaseOutBack);
		parms.OnComplete(()=>
		{
			mDog.GetComponent<BoxCollider>().enabled = true;
			if(callback != null)
				callback();
		});
		HOTween.Kill(mDog.transform);
		HOTween.To(mDog.gameObject.transform, 0.6f, parms);
	}
	
	//show dress scroll list
	protected void ScrollContainerMoveIn(ED_Void callback = null, float delay = 0.3f)
	{
        // The dog root moves aside in 0.3 s whatever delay the panel uses.
        mDogRoot.transform.DOMove(mDogEndPos, 0.3f);
		
		m_DressUpScrollContainer.Show(() =>
		{
			// One-time setup on the first slide-in: take-back button, dress-up pose, palette,
			// arrow, collider, bubble, finger hint, and auto-scroll of the type list and hat list.
			if(isFirstMoveIn) // init type and item
			{
				isFirstMoveIn = false;
				
				m_DressUpScrollContainer.mTakeBackButton.gameObject.SetActive(true);
				
				mDogAI.SetAnimatorState(DogAI.E_DogAniType.DressUpState, -1);
				RefreshColoredType();
				
				mArrow.SetActive(true);
				mArrowAni.ArrowShowTween(4);
				
				mDog.gameObject.GetComponent<BoxCollider>().enabled = true;
				mIdleOfBubble.ShowBubble();
                mFingerTip.EnableTip = true;
                // 自动滚动 top items
                mCurrentBubbleIconKey = mIdleOfBubble.GetBubbleCurrentIcon();
				m_DressUpScrollContainer.InitDressType();
                var UIscrollview = WJUtils.FindGameObjectByName(m_DressUpScrollContainer.gameObject, "Types").GetComponent<UIScrollView>();
                var UIItemscrollview = WJUtils.FindGameObjectByNameInAllChildren(m_DressUpScrollContainer.gameObject, "HatBox").GetComponent<UIScrollView>();
                WJNGUITools.ScrollViewAutoScroll(UIscrollview, 5f);
                WJNGUITools.ScrollViewAutoScroll(UIItemscrollview, 5f);
            }
			
			if(callback != null)
				callback();
		}, delay);
	}
	
	//hide dress scroll list
	protected void ScrollContainerMoveOut(ED_Void callBack = null, float delay = 0.3f)
	{
        // Reverses MoveIn: the dog root returns to mDogOriginPos and the palette hides along with
        // the panel.
        mDogRoot.transform.DOMove(mDogOriginPos, 0.3f);
		
		//colored type
		HideColoredType(0.3f);
		
		m_DressUpScrollContainer.Hide(() =>
		{
			if(callBack != null) callBack();
		}, delay);
	}
	#region UIScrollItem
    /// <summary>
    /// Touching any item ends the finger hint and marks that item's type as touched.
    /// </summary>
    protected void OnItemTouchBegin(ScrollItem sender)
    {
        mFingerTip.EnableTip = false;
        scrollTypeFinger[sender.Template.Type] = true;
    }
    protected void OnItemTouchEnd(ScrollItem sender)
    {
        mFingerTip.EnableTip = false;
        // Sets the same flag as OnItemTouchBegin, so an end without a begin gives the same result.
        if (!scrollTypeFinger[sender.Template.Type])
        {
            scrollTypeFinger[sender.Template.Type] = true;
        }
    }
    protected bool isShowBubble;
	/// <summary>
	/// Handles an item by its state, but only while mCanDressUp is true. Every accepted click
	/// starts a 0.4 s cooldown, so a second click within that time is ignored.
	/// </summary>
	protected void OnSelectedItem(ScrollItem sender)
	{
		string aniType = sender.Template.Type;
		string resName = sender.Template.key;
		
		if(mCanDressUp)
		{
			switch(sender.CurState)
			{
				// Dress_01 takes off the whole dress instead of putting anything on, yet it still
				// adds to progress through CheckGameFinish.
				case ScrollItem.State.Normal:case ScrollItem.State.New:
				if(resName != "Dress_01")
				{
                    OnItemSelectedSolver(sender);
				}
				else
				{
					mDog.TakeOffDressByDresses();
                }
				Common.PlaySoundEffect("general:003");
				m_DressUpScrollContainer.RefreshCurScrollList();
                //得到装扮上颜色 刷新色板
                RefreshColoredType();
                //检查是否完成进度条两个云朵OK
                CheckGameFinish(sender.Template.key);
				break;
				// Clicking a worn item takes it off; a selected Dress_01 only refreshes the list
				// and palette.
				case ScrollItem.State.Selected:
				if(resName != "Dress_01")
				{
                    OnItemUnSelectedSolver(sender);
				}
                m_DressUpScrollContainer.RefreshCurScrollList();
                RefreshColoredType();
                break;
				case ScrollItem.State.LevelLimit: // LevelLimit
				break;

				//UI显示
				case ScrollItem.State.Locked: // Locked and buy
				// Remembered so OnNotityStoreClose can unlock and apply it after a purchase.
				mClickLockItem = sender;
				Store.ShowMainStore();
				WJUtils.UmengEvent("ItemsIn", new string[]{"ItemsIn_"});
				break;
				
				case ScrollItem.State.GetFree:
				// The video result comes back through OnNotityGetFree or GetFreeCloseVideo, which
				// re-select mClickLockItem.
				sender.isLockState = true;
				mClickLockItem = sender;
				WJUtils.PlayGetFreeRewardVideo(sender.GetFreeKey);
				break;

				case ScrollItem.State.Costed:
					// The second callback flies the negative cost from the coins icon to the item,
					// blocks touches during the flight, then refreshes and runs OnSelectedItem
					// again with the same item.
					CostCoinDialog.ShowCostCoinDialog(resName, "P002", () =>
					{
						m_DressUpScrollContainer.RefreshCurScrollList();
					},()=>
					{
						m_DressUpScrollContainer.SetTouchDisable();
						
						FlyCoins.CreateCoins(WJUtils.FindGameObjectByNameInAllChildren(mCoinsBox, "coinsIcon").transform.position, 
						                     sender.transform.position,
						                     -(sender.Template.Costed), 
						                     Vector3.one, 
						                     UI_Root, 
						                     ()=>
						{
							m_DressUpScrollContainer.SetTouchEnable();
							m_DressUpScrollContainer.RefreshCurScrollList();
							OnSelectedItem(sender);
						}, null);
					});
					break;

			}
			// The cooldown applies after every state, including LevelLimit, which does nothing
			// else.
			mCanDressUp = false; 

			CancelInvoke("OnChangeToCanDressUp");
			Invoke("OnChangeToCanDressUp", 0.4f);
		}
	}

	protected void OnChangeToCanDressUp()
	{
		mCanDressUp = true;
	}

	protected void OnDragOutItem(ScrollItem sender)
	{

	}

	protected void OnDragMovingItem(ScrollItem sender, Vector3 collisionPos)
	{
		// Maps the item's UI position to screen space through the NGUI camera, then casts a ray
		// from the main camera into the 3D scene.
		Ray ray = Camera.main.ScreenPointToRay(UICamera.mainCamera.WorldToScreenPoint(collisionPos));
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit)) 
		{
			// 判斷拖進去的部位是否就是狗狗本身
			if (hit.collider.gameObject.GetComponent<P002DogAI>() != null)
			{
				// Only items not yet worn are applied by dragging, and this path has no cooldown,
				// unlike clicks.
				if(sender.CurState == ScrollItem.State.Normal || sender.CurState == ScrollItem.State.New)
				{
                    OnItemSelectedSolver(sender);
                    RefreshColoredType();
                    //检查是否完成进度条两个云朵OK
                    CheckGameFinish(sender.Template.key);
					m_DressUpScrollContainer.RefreshCurScrollList();
				}
			}
		}
	}

	protected bool OnDragMoveEnd(ScrollItem sender, Vector3 collisionPos)
	{
		return false;
	}
	
	protected void OnTypeChange(string typeString)
	{
        RefreshColoredType();

		// The Clothes tab turns the dog to -140 degrees; every other tab turns it back to 180.
		if(typeString != "Clothes")
        	ResetDogLookAt(null, 180);
        else
        	ResetDogLookAt(null, -140);

        //检查装扮
        if (mDog.IsSaveDress == false && typeString != "Dress")//在装扮动作中会装载装扮，保证这个流程中不会进行往下进行检查配装检查
        {
            mDog.IsSaveDress = true;
        }
        // The && skips the template lookup when the bubble key is "". When the tab matches the
        // bubble's item type, the bubble shows again and isShowBubble lets OnItemSelectedSolver
        // react to a wrong pick.
        if (mCurrentBubbleIconKey != "" && typeString == ScrollItemTemplate.Tem(mCurrentBubbleIconKey).Type)
        {
            if(isGuide && !isPlayGuideSound)//需求变更，当前页面用气泡指导
            {
                Common.PlaySoundEffect("002:002");
                isPlayGuideSound = true;
            }
            mIdleOfBubble.ShowBubble(mCurrentBubbleIconKey);
            isShowBubble = true;
        } else
        {
            isShowBubble = false;
        }
        mFingerTip.EnableTip = false;
        // For types not yet touched, the finger hint moves to y 556 on the Dress tab and y 672 on
        // other tabs; x and z stay the same.
        var fingerLocPos = mFingerTip.transform.localPosition;
        if (!scrollTypeFinger[typeString])
        {
            if (typeString == "Dress")
            {
                mFingerTip.transform.localPosition = new Vector3(fingerLocPos.x, 556, fingerLocPos.z);
            }
            else
            {
                mFingerTip.transform.localPosition = new Vector3(fingerLocPos.x, 672, fingerLocPos.z);
            }
        }
        mFingerTip.EnableTip = true;
    }

	protected void OnItemSetAtlas(ScrollItem sender)
	{
		// Dress_01's icon comes from the General atlas, loaded through Resources.
		if(sender.Template.key == "Dress_01")
		{
			sender.mIcon.atlas = Resources.Load<UIAtlas>("UI/Atlas/General");
		}
	}

	protected void OnChangeTypeScrollView(ScrollCheckBox scrollCheckBox)
	{
	}
	
	/// <summary>
	/// Returns the key of the piece worn in that slot; callers treat string.Empty as nothing worn.
	/// </summary>
	protected string QueryScrollItemKeyType(string itemTypeStr)
	{// 返回该部件上是否有装扮
		return mDog.QueryDress(itemTypeStr);
	}
	
	/// <summary>
	/// Reacts to the bubble, plays a per-type particle effect and clip, then puts the item on the
	/// dog.
	/// </summary>
	protected void OnItemSelectedSolver(ScrollItem sender)
	{
		string aniType = sender.Template.Type;
		string resName = sender.Template.key;
        //和气泡类型相同 不同物品
        if (mCurrentBubbleIconKey != "" && aniType == ScrollItemTemplate.Tem(mCurrentBubbleIconKey).Type && isShowBubble && resName != mCurrentBubbleIconKey)
        {
            Debug.Log("<color=red>和气泡不同,播放特定音效</color>");
            //气泡guide音效
            Common.PlaySoundEffect("000:002");
            isShowBubble = false;
        }
        //和气泡物品相同，奖励！
        if (resName == mCurrentBubbleIconKey)
        {
            Achievement.AddAchievementItemCount("Achi_09", "Achievement_08");
            Debug.Log("<color=red>和气泡相同,播放特定的特效,音效</color>");
            mIdleOfBubble.ShowGetWantItemBubble(mCurrentBubbleIconKey);
            //恢复默认
            mCurrentBubbleIconKey = "";
            // The reward clip is forced, while the exchange clips below play only from an idle
            // pose.
            PlayAnimationForce("puppy_spec04Dress");
            Common.PlaySoundEffect("general:002");
            MainScene.getCoin = 1000;//给予奖励标记
        }
        GameObject locGameObject;

        if (aniType == "Clothes" || aniType == "Dress")
		{
			locGameObject = mDogRoot.gameObject;
			
			ParticleSystem particla = Common.ShowParticles("Particles/P002_Dress/P002_ExchangeU",
			                                 locGameObject,
			                                 5f);
			
			particla.transform.localPosition = Vector3.zero;
			
			// One of two clips is chosen by whether WJUtils.RandomInt(2) returns 0.
			int random = WJUtils.RandomInt(2);
			
			string aniClipName = random == 0 ? "puppy_exchange01" : "puppy_exchange02";
			
			PlayAnimation(aniClipName);
		}
		else if (aniType == "Collar")
		{
			locGameObject = WJUtils.FindGameObjectByNameInAllChildren(mDog.gameObject, "location_Collar");
			ParticleSystem particla = Common.ShowParticles("Particles/P002_Dress/P002_ExchangeN",
			                                 locGameObject,
			                                 5f);
			
			particla.transform.localPosition = Vector3.zero;
			
			int random = WJUtils.RandomInt(2);
			
			string aniClipName = random == 0 ? "puppy_exchange03" : "puppy_makeup01";
			
			PlayAnimation(aniClipName);
		}
		else if (aniType == "Hat")
		{
			locGameObject = WJUtils.FindGameObjectByNameInAllChildren(mDog.gameObject, "location_Hats");
			ParticleSystem particla = Common.ShowParticles("Particles/P002_Dress/P002_ExchangeH",
			                                 locGameObject,
			                                 5f);
			
			particla.transform.localPosition = Vector3.zero;
			
			int random = WJUtils.RandomInt(2);
			
			string aniClipName = random == 0 ? "puppy_exchange02" : "puppy_exchange03";
			
			PlayAnimation(aniClipName);
		}
		else if (aniType == "Glass")
		{
			locGameObject = WJUtils.FindGameObjectByNameInAllChildren(mDog.gameObject, "location_Glasses");
			ParticleSystem particla = Common.ShowParticles("Particles/P002_Dress/P002_ExchangeH",
			                                 locGameObject,
			                                 5f);
			
			particla.transform.localPosition = Vector3.zero;
			
			int random = WJUtils.RandomInt(2);
			
			string aniClipName = random == 0 ? "puppy_exchange02" : "puppy_exchange03";
			
			PlayAnimation(aniClipName);
		}
		else if (aniType == "Shoes")
		{
			locGameObject = mDogRoot.gameObject;
			ParticleSystem particla = Common.ShowParticles("Particles/P002_Dress/P002_ExchangeS",
			                                 locGameObject,
			                                 5f);
			
			particla.transform.localPosition = Vector3.zero;
			
			string aniClipName = "puppy_exchange01";
			
			PlayAnimation(aniClipName);
		}
		
		// 角色装扮
		if(aniType == "Dress")
		{
			mDog.PutonDressByDresses(sender.Template.key);
		}
		else
		{
			Dog.E_DressUpType setType = Dog.ConversionDressUpToEnum(aniType);
			mDog.PutonDressByDressItem(setType, sender.Template.key);
		}
		Common.PlaySoundEffect("general:011");
	}

	protected void OnItemUnSelectedSolver(ScrollItem sender)
	{
		string aniType = sender.Template.Type;
		
		// A dress is taken off as a whole; other pieces are removed by their type string.
		if(aniType == "Dress")
		{
			mDog.TakeOffDressByDresses();
		}
		else
		{
			Dog.E_DressUpType setType = Dog.ConversionDressUpToEnum(aniType);
			mDog.TakeOffDress(aniType);
		}
	}
	#endregion
	/// <summary>
	/// Openiad delegate
	/// </summary>
	// 免费换装回调
	protected override void OnNotityGetFree(string getFreeLockKey, int rewarded)
	{
		WJUtils.UmengEvent("watchVideo", new string[]{});
		string[] subStrings =  getFreeLockKey.Split('_');
		
		if(mClickLockItem != null)
		{
			Schedule.scheduleOnce(this.gameObject, (_) =>
			{
				OnSelectedItem(mClickLockItem);
				mClickLockItem = null;
			}, 0.5f);
			
		}
	}

	/// <summary>
	/// Forces the remembered item to Normal so OnSelectedItem applies it at once.
	/// </summary>
	protected void GetFreeCloseVideo(string getFreeLockKey)
	{
		if(mClickLockItem != null)
		{
			mClickLockItem.CurState = ScrollItem.State.Normal;
			OnSelectedItem(mClickLockItem);
            m_DressUpScrollContainer.RefreshCurScrollList();
			mClickLockItem = null;
		}
	}
	
	protected override void OnNotityStoreClose()
	{
		GameObject coinsBox = WJUtils.FindGameObjectByNameInAllChildren(GameObject.Find("UI Root"), "CoinsBox");

		// After an in-app purchase, 10000 coins fly from Screen_Center to the coins icon, and the
		// purchase flag is saved as false when they land.
		if(coinsBox != null && Common.IsInAppPurchased())
		{
			GameObject coinsIcon = WJUtils.FindGameObjectByNameInAllChildren(coinsBox, "coinsIcon");
			
			FlyCoins.CreateCoins(GameObject.Find("Screen_Center").transform.position,
			                     coinsIcon.transform.position,
			                     10000, 
			                     Vector3.one, 
			                     GameObject.Find("Screen_Center"), 
			                     null, 
			                     ()=>
			{
                Singleton<GameProgressData>.Instance.SaveGet10000CoinsPurchasedAll(false);
			},
			                     "UI/Prefabs/FlyCoinsPurchased",
			                     true);
		}
		
		
		// A pending locked item is unlocked and applied only if a purchase covers it; otherwise it
		// stays remembered.
		if(mClickLockItem != null && (Common.IsInAppPurchased() || Common.IsCostumesPurchased()) )
		{
            Common.PlaySoundEffect("general:008");
			mClickLockItem.CurState = ScrollItem.State.Normal;
			m_DressUpScrollContainer.RefreshCurScrollList();
			OnSelectedItem(mClickLockItem);
			mClickLockItem = null;
		}
		
	}
	
	#region Color Item
	/// <summary>
	/// Toggles a colour. Normal applies the item's index; Selected resets the hue to 0. The Dress
	/// tab tints the whole dress, and other tabs tint the piece worn in that slot.
	/// </summary>
	protected void OnSelectedColorItem(P002ColorItem colorItem)
	{//temp play sound 
		Common.PlaySoundEffect("general:003");
		
		string aniType = colorItem.mIconName;
		int index = colorItem.index;

		switch(colorItem.CurState)
		{
			case P002ColorItem.State.Normal:
			if(m_DressUpScrollContainer.CurItemType == "Dress")
			{
				mDog.SetDressHueByDresses(index);
			}
			else
			{
					mDog.SetDressHueByColorItem(Dog.ConversionDressUpToEnum(m_DressUpScrollContainer.CurItemType), 
					                            mDog.QueryDress(m_DressUpScrollContainer.CurItemType), 
					                            index, 
					                            true);
			}
			
			
			
			colorItem.CurState = P002ColorItem.State.Selected;
			
			m_ColoredType.RefreshCurColorList();
			break;
			case P002ColorItem.State.Selected:
			if(m_DressUpScrollContainer.CurItemType == "Dress")
			{
				mDog.SetDressHueByDresses(0);
			}
			else
			{
					mDog.SetDressHueByColorItem(Dog.ConversionDressUpToEnum(m_DressUpScrollContainer.CurItemType), 
					                            mDog.QueryDress(m_DressUpScrollContainer.CurItemType), 
					                            0, 
					                            true);
			}

			colorItem.CurState = P002ColorItem.State.Normal;
			
			m_ColoredType.RefreshCurColorList();
			break;
		}
		
	}
	
	/// <summary>
	/// Returns 0 when nothing is worn in the current tab's slot. On the Dress tab it looks up the
	/// saved index under the Clothes type name.
	/// </summary>
	protected int QueryColorItem(string colorType)
	{
		if (mDog.QueryDress(m_DressUpScrollContainer.CurItemType) == string.Empty)
		{
			return 0;
		}
		
		if(m_DressUpScrollContainer.CurItemType == "Dress")
		{
			return Singleton<GameProgressData>.Instance.QueryColorItemIndex(mDog.RoleKey, mCurDogIndexKey, 
				                                     Dog.E_DressUpType.Clothes.ToString(), 
				                                     mDog.QueryDress(m_DressUpScrollContainer.CurItemType));
		}
		else
		{
			return Singleton<GameProgressData>.Instance.QueryColorItemIndex(mDog.RoleKey, mCurDogIndexKey, 
				                                     m_DressUpScrollContainer.CurItemType, 
				                                     mDog.QueryDress(m_DressUpScrollContainer.CurItemType));
		}
	}
	
	/// <summary>
	/// Decides whether the palette shows for the current tab and reapplies the saved hue. Dress
	/// shows it only if the clothes slot holds a piece whose ResName contains "Clothes"; Clothes
	/// needs a ResName containing "Upper"; any other tab needs a worn piece with a non-empty
	/// ResName. An empty tab type returns early and leaves the palette as it is.
	/// </summary>
	protected void RefreshColoredType()
	{
		string curItem = string.Empty;
		if(m_DressUpScrollContainer.CurItemType == string.Empty)
		{
			return;
		}
		curItem = mDog.QueryDress(m_DressUpScrollContainer.CurItemType);
			
		if(m_DressUpScrollContainer.CurItemType == "Dress")
		{
			string clothes = mDog.QueryDress(Dog.E_DressUpType.Clothes);
			if(clothes != string.Empty)
			{
				if(DressupTemplate.Tem(clothes).ResName.Contains("Clothes"))
				{
					ShowColoredType();
					mDog.SetDressHueByDresses(Singleton<GameProgressData>.Instance.QueryColorItemIndex(mDog.RoleKey, mDog.DogIndexKey, 
					                                                  Dog.E_DressUpType.Dress.ToString(), curItem));
				}
				else
				{
					HideColoredType();
				}
			}
			else
			{
				HideColoredType();
			}
		}
		else if(m_DressUpScrollContainer.CurItemType == "Clothes")
		{
			if (curItem != string.Empty && DressupTemplate.Tem(curItem).ResName.Contains("Upper"))
			{
				ShowColoredType();
				mDog.SetDressHueByColorItem(Dog.ConversionDressUpToEnum(m_DressUpScrollContainer.CurItemType), 
				                            curItem, 
				                            Singleton<GameProgressData>.Instance.QueryColorItemIndex(mDog.RoleKey, mDog.DogIndexKey, 
				                                                  m_DressUpScrollContainer.CurItemType.ToString(), curItem));
			}
			else
			{
				HideColoredType();
			}
		}
		else 
		{
			if (curItem != string.Empty && DressupTemplate.Tem(curItem).ResName != string.Empty)
			{
				ShowColoredType();
				mDog.SetDressHueByColorItem(Dog.ConversionDressUpToEnum(m_DressUpScrollContainer.CurItemType), 
				                            curItem, 
				                            Singleton<GameProgressData>.Instance.QueryColorItemIndex(mDog.RoleKey, mDog.DogIndexKey, 
				                                                  m_DressUpScrollContainer.CurItemType.ToString(), curItem));
			}
			else
			{
				HideColoredType();
			}
		}

	}
	
	/// <summary>
	/// The palette becomes active only when its slide-in ends, while HideColoredType turns it off
	/// as soon as its slide-out starts.
	/// </summary>
	protected void ShowColoredType(float duration = 0.3f)
	{
		HOTween.Kill(m_ColoredType.gameObject.transform);
		
		TweenParms parms = new TweenParms();
		parms.Prop("localPosition", mEnterPos);
		parms.OnComplete(()=>
		{
			m_ColoredType.gameObject.SetActive(true);
			m_ColoredType.MoveComplete();
		});
		parms.Ease(mColorTypeEnterEase);
		parms.Delay(0f);
		HOTween.To(m_ColoredType.gameObject.transform, duration, parms);
	}
	
	protected void HideColoredType(float duration = 0.3f)
	{
		HOTween.Kill(m_ColoredType.gameObject.transform);
		
		TweenParms parms = new TweenParms();
		parms.Prop("localPosition", mExitPos);
		parms.OnStart(()=>
		{
			m_ColoredType.gameObject.SetActive(false);
		});	
		parms.Ease(mColorTypExitEase);
		parms.Delay(0f);
		HOTween.To(m_ColoredType.gameObject.transform, duration, parms);
		
	}
	#endregion
	#region General Animation
	/// <summary>
	/// The index is raised before it is used, so the first tap plays puppy_spec01. Example: at 5 it
	/// becomes 6, which wraps to 0 and plays puppy_spec00.
	/// </summary>
	int clickDogCount = 0;

	protected void OnPlayRandomAnimation()
	{
		// Taps play a clip only from the seated or dress-up idle pose.
		if(mAnimatorEntity.IsPlaying("SeatIdle",0) || mAnimatorEntity.IsPlaying("DressUpIdle",0))
		{
			clickDogCount++;
			if(clickDogCount >= mRandomAniList.Count)
			{
				clickDogCount = 0;
			}
			
			mAnimatorEntity.PlayAnimation(mRandomAniList[clickDogCount], 0.1f ,1, 1f, true,0);//player animation
			
			// Each play adds the handler once; OnIdleAnimationGoBack removes itself, so handlers
			// do not build up.
			mAnimatorEntity.OnAnimationCompleted += OnIdleAnimationGoBack;
		}
	}
	
	protected void PlayAnimation(string aniName)
	{
		if(mAnimatorEntity.IsPlaying("SeatIdle",0) || mAnimatorEntity.IsPlaying("DressUpIdle",0))
		{
			mAnimatorEntity.PlayAnimation(aniName, 0.1f, 1, 1f, true,0 );
			mAnimatorEntity.OnAnimationCompleted += OnIdleAnimationGoBack;
		}
	}
    /// <summary>
    /// Plays whatever pose is running, but still returns to idle afterwards.
    /// </summary>
    protected void PlayAnimationForce(string aniName)
    {
        mAnimatorEntity.PlayAnimation(aniName, 0.1f, 1, 1f, true, 0);
        mAnimatorEntity.OnAnimationCompleted += OnIdleAnimationGoBack;
    }

	/// <summary>
	/// Plays on the given layer without hooking the return to idle.
	/// </summary>
	protected void PlayAnimator(string aniName, int layerIndex)
	{
		mAnimatorEntity.PlayAnimation(aniName,0.1f,1,1f,true,layerIndex);
	}
    
	protected void OnIdleAnimationGoBack()
	{
		mAnimatorEntity.OnAnimationCompleted -= OnIdleAnimationGoBack;
		
		// Skips restarting DressUpIdle when it is already playing.
		if(!mAnimatorEntity.IsPlaying("DressUpIdle",0))
		{
			mAnimatorEntity.PlayAnimation("DressUpIdle", 0.1f, 1 , 1f, true,0);
		}
		
	}

	#endregion
    #region media photo
    protected override void OnNotifySnapshotBefore()
	{
		base.OnNotifySnapshotBefore();
		
		// The arrow is paused and hidden for the snapshot; afterwards only its tween resumes.
		mArrow.GetComponent<ArrowTweenAni>().ArrowPauseTween();
		mArrow.GetComponent<ArrowTweenAni>().HideArrow();
	}
	protected override void OnNotifySnapshotAfter()
	{
		base.OnNotifySnapshotAfter();
		mArrow.GetComponent<ArrowTweenAni>().ArrowResumeTween();
	}
    #endregion
	
	//temp progress process
    protected void CheckGameFinish(string scrollItemKey)
    {
        // Only keys not used before add progress, and nothing more is added once the OK button is
        // shown.
        if (!mUsedScrollItemNameList.Contains(scrollItemKey))
        {
            mUsedScrollItemNameList.Add(scrollItemKey);
            //如果进度条满了就不再增加数值
            if (!mIsOkBtnShow)
            {
                // Example: the sixth distinct item makes progress 1.02, which the bar receives as
                // 1 and which triggers AddFinish.
                progress += 0.17f;
                mHeartProgressBar.ChangeValue(Mathf.Clamp(progress, 0, 1));
            }
            
        }
    }

    /// <summary>
    /// Hides the next and replay buttons and blocks scene touches, then slides the panel out; the
    /// finish show starts only after the container is deactivated.
    /// </summary>
    protected void GameFinish()
    {
        mNextButton.gameObject.SetActive(false);
        replayBtn.GetComponent<BoxCollider>().enabled = false;
        if (replayBtn.gameObject.activeSelf)
        {
            replayBtn.gameObject.SetActive(false);
        }
        SetSceneTouchEnable(false);
        ScrollContainerMoveOut(() =>
		{
			m_DressUpScrollContainer.gameObject.SetActive(false);
            GameFinishShow();
		});
    }

    protected override void OnClickGoback()
    {
        WJUtils.UmengEvent("gameBackFree", new string[] { "P002" });
        Common.PlaySoundEffect("general:003");
        // Above 0.95 means at least six distinct items. Otherwise a prompt asks first, and on
        // confirm an unfinished outfit is reset and its reward marker set to 0 before leaving.
        if (progress > 0.95f)
        {
            base.OnClickGoback();
        }
        else
        {
            PromptBoard.ShowDialog("home_002", () =>
            {
                if (isProgressFull == false)
                {
                    MainScene.getCoin = 0;
                    OnClickResetBtn();
                }
                base.OnClickGoback();
            });
        }
    }

	//reset状态
	protected void OnClickResetBtn()
	{
        Common.PlaySoundEffect("general:003");//Resetd
        // Covers the five enum values 0 to 4 of Dog.E_DressUpType. Each is put back to the default
        // from mDressUpResetDic, keyed by the enum name, with hue 0.
        for (int i = 0; i <= 4; ++i)
        {
			Dog.E_DressUpType type = (Dog.E_DressUpType)i;
			
			string resName = InitStaticDic.mDressUpResetDic[type.ToString()];
            mDog.PutonDressByDressItem(type, resName, false);
			mDog.SetDressHueByColorItem(type, resName, 0);
        }
        m_DressUpScrollContainer.RefreshCurScrollList();
	}
	
	protected void SaveDressUp()
	{
		// Persists the piece worn in each of the same five slots under the dog's RoleKey and
		// index.
		for(int i = 0; i <= 4; ++i)
		{
			Dog.E_DressUpType type = (Dog.E_DressUpType)i;
			string resName = mDog.QueryDress(type); //获取当前配装，根据类型
			Singleton<GameProgressData>.Instance.SetDress(mDog.RoleKey, mDog.mDogIndexKey, type.ToString(), resName);
		}
	}

    protected void GameFinishShow()
    {
        Achievement.AddAchievementItemCount("Achi_04", "Achievement_01");
        Achievement.AddAchievementItemCount("Achi_07", "Achievement_06");
        if (mArrow.gameObject.activeSelf)
        {
            mArrow.gameObject.SetActive(false);
        }
        // Dragging and tapping stop here, so the finish clip cannot be interrupted.
        mDog.GetComponent<DragObject>().enabled = false;
        mDog.GetComponent<BoxCollider>().enabled = false;
		
		// Once the dog faces forward, the clip, sounds and effect start, and the 5 s timer leads
		// to the photo scene.
		ResetDogLookAt(() =>
		{
			PlayAnimation("puppy_finish01");//温游
			Common.PlaySoundEffect("general:012");//载入动物叫声并且上音量0.65
			Invoke("PlayDogSound", 3.3f);
			
			ParticleSystem particla = Common.ShowParticles("Particles/general/general_Showtime02" ,UI_Root ,-1f);
			// Named so StopGameFinishShowEffect can find it under UI_Root.
			particla.name = "general_Showtime02";
			particla.Play();
		
			Invoke("StopGameFinishShowEffect", 5f);
			
			mGameMenu.gameObject.SetActive(false);
			
			// Saves which dog and which entry state the photo scene should use.
			Singleton<GameProgressData>.Instance.SaveTakePhotoStateDogKey("" + mDog.name);
			
			Singleton<GameProgressData>.Instance.SaveEnterPhotoSceneLastStete("DressUp");
			
		});
	}
	
	protected void PlayDogSound()
	{
		Common.PlaySoundEffect("000:003_2");//狗狗叫声
	}
	
	protected void StopGameFinishShowEffect()
	{
		// Cancels any other pending call of this method before stopping the effect and leaving.
		CancelInvoke("StopGameFinishShowEffect"); 
		// main particle check
		ParticleSystem particle = WJUtils.FindComponent<ParticleSystem>(UI_Root, "general_Showtime02");
		particle.Stop();
		GoToPhotoScene();
	}
	
	protected void GoToPhotoScene()
	{
		// Cancels any pending scheduled call before switching to the Photo scene through
		// LoadingScene.
		CancelInvoke("GoToPhotoScene");
		GotoScene("Photo", "LoadingScene");
	}
}
