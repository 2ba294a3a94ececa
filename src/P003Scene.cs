/*
 * Runs the puppy makeup mini-game: a dog is spawned and walks in, a scroll bar of makeup items
 * slides in, and items are applied by clicking, by dragging them onto the face, or with a brush
 * dragged over paintable face meshes. Each distinct item key applied adds 0.15 to a heart progress
 * bar. Once the bar reads 0.7 a next button opens a powder phase, where about two seconds of
 * rubbing the powder brush on the dog starts a finish show and then the Photo scene. The order is
 * SuperAwake→Init, SuperStart→InitDog, OnLoaded→InitMakeUpScroll and DogRunInScene. Handlers share
 * mCurrentScrollItem, mIsPanited, mLastChangeColorEye and progress.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Holoville.HOTween;
using UnityEngine;

public class P003Scene : PMiniGame
{
	public enum E_CameraAniType
	{
		Origin,
		EyesPos,
		MouthPos,
		FacePos
	}

	/// <summary>
	/// Overwritten with the dog's "Face" child each time a finger guide starts, and used as the
	/// guide's destination.
	/// </summary>
	public GameObject mTargetFingerPosObj;

	protected GameObject UI_Root;
	protected GameObject Art_Root;

	/// <summary>
	/// Created in InitDog during SuperStart; almost every handler dereferences it, so none of them
	/// may run before that.
	/// </summary>
	protected P003Dog mDog;

	protected GameObject mP003BackGround;
	protected GameObject mPhotoBackGround;

	[Header("滚动栏弹入时狗狗的位置")]
	public Vector3 mDogEndPos = default(Vector3);
	/// <summary>
	/// Captured from DogRoot's local position in Init and tweened back to when the bar slides out.
	/// </summary>
	protected Vector3 mDogOriginPos = Vector3.zero;

	protected GameObject mDogRoot;
	/// <summary>
	/// Y rotation accumulated from horizontal drags on the dog; 180 is also the angle
	/// ResetDogLookAt tweens back to.
	/// </summary>
	protected float mDogRotateAngle = 180;

	/// <summary>
	/// Tells a tap on the dog (plays a random animation) from a drag (rotates it).
	/// </summary>
	protected bool mTouchDogMoved = false;

	/// <summary>
	/// Result of the latest PaintBrush test during a brush drag.
	/// </summary>
	protected bool mIsCollider = false;
	/// <summary>
	/// Latches true once any stroke of the current drag has hit the face, and is cleared at drag
	/// end after scoring, so a drag that never touches the dog scores nothing.
	/// </summary>
	protected bool mIsPanited = false;

	/// <summary>
	/// Keys already counted by CheckGameFinish, so each key raises progress at most once.
	/// </summary>
	protected List<string> mUsedScrollItemNameList;

	protected HeartProgressBar mHeartProgressBar;

	/// <summary>
	/// Set when the heart bar raises AddFinish; from then on CheckGameFinish stops changing the
	/// bar.
	/// </summary>
	protected bool mIsOkBtnShow = false;
	/// <summary>
	/// Raw sum of 0.15 per distinct key; not clamped, so it can pass 1 while the bar shows at most
	/// 0.9 or 1.
	/// </summary>
	protected float progress = 0f;
	protected bool isFirstMoveIn = true;

	/// <summary>
	/// Until the powder phase starts, CheckGameFinish caps the bar at 0.9.
	/// </summary>
	protected bool isEnteredPowder;

	protected ScrollContainer m_MakeUpScrollContainer;
	/// <summary>
	/// Remembered so that ScrollContainerMoveIn shows the brush root again if a brush was out when
	/// the bar hid.
	/// </summary>
	protected bool mIsBrushExist = false;
	/// <summary>
	/// Item whose brush is in hand; brush handlers and SetBrushSprite read its template, so it must
	/// be set before the brush can be dragged.
	/// </summary>
	protected ScrollItem mCurrentScrollItem;
	protected GameObject mBrushRoot;
	protected GameObject mBrush;

	protected string mCurType = string.Empty;
	protected GameObject mArrow ;
	protected ArrowTweenAni mArrowAni ;
	/// <summary>
	/// Debounce gate for OnSelectedItem, closed for 0.4 s after every click it handles.
	/// </summary>
	protected bool mCanMakeUp  = true;

	protected UIButton mCameraShowBtn;
	protected UIButton mTakePhotoBtn;

	protected IdeaOfBubble mIdeaOfBubble;
	/// <summary>
	/// Key of the item the wish bubble asks for; emptied once granted, so a wish pays out only
	/// once.
	/// </summary>
	protected string mCurrentBubbleIconKey;

	protected GameObject mPowderBrush;
	/// <summary>
	/// Set after more than 2 s of powder contact in one drag; ends the powder phase.
	/// </summary>
	protected bool mIsPowderFinish;
	/// <summary>
	/// Marks that the powder contact timer has started for the current drag.
	/// </summary>
	protected bool mIsPowderBrushMoved = false;
	protected bool isPowderState;
	protected UIButton mNextButton;

	protected CustomAnimator mBodyAnimatorCustom;
	protected CustomAnimator mEyeAnimatorCustom;

	protected P003DogAI mDogAI;
	protected Animator mAnimator;
	protected ParticleSystem operatingPs;

	protected GameObject mDogHead;

	/// <summary>
	/// Item clicked while Locked or GetFree, re-selected after the store or reward video reports
	/// success.
	/// </summary>
	protected ScrollItem mClikcLockItem;
	/// <summary>
	/// Counts suits put on; the tenth one plays a special animation instead of a makeup animation.
	/// </summary>
	protected int mPutMakeSuitCount = 0;
	/// <summary>
	/// Decides in OnExit whether the makeup is saved or reverted.
	/// </summary>
	protected bool isProgressFull;

	protected GameObject mCoinsBox;

	/// <summary>
	/// Eye that received the last colour; colours applied by clicking alternate between eyes
	/// starting from this value.
	/// </summary>
	protected Dog.E_DressUpType mLastChangeColorEye = Dog.E_DressUpType.EyeColors_EyeRight;
	protected Vector3 mOffset = Vector3.zero;

	protected FingerTip mFingerTip;
	/// <summary>
	/// Per scroll type, whether the player has touched an item of that type. OnItemTouchBegin and
	/// OnTypeChange index it directly, so every type string they receive must be one of the keys
	/// added in Init, or the lookup throws.
	/// </summary>
	protected Dictionary<string,bool> scrollTypeFinger;

	/// <summary>
	/// Indexed with WJUtils.RandomInt(3) in PlayMakeUpAnimator.
	/// </summary>
	private string[] makeUpName = new string[]{ "puppy_makeup01", "puppy_makeup02", "puppy_makeup03"};
	/// <summary>
	/// Indexed with WJUtils.RandomInt(3) in OnPlayRandomAnimation.
	/// </summary>
	private string[] specAniNames = new string[]{"puppy_spec01","puppy_spec02","puppy_spec03"};

	/// <summary>
	/// Brush items whose key is one of Eyelash_01, Eyeshadow_01, Blusher_01 or Facepaint_01, added
	/// in SetBrushSprite; their icons are hidden or restored by CheckCleanIconAble, OnBrushReturn
	/// and IsBrushExist.
	/// </summary>
	protected List<ScrollItem> mCleanToolList = new List<ScrollItem>();
	protected GameObject brushFinger;
	/// <summary>
	/// Finger origin positions stay Vector3.zero until the first bar move-in records them.
	/// </summary>
	protected Vector3 brushFingerOriginPos;
	protected GameObject powderFinger;
	protected Vector3 powderFingerOriginPos;
	protected bool isShowBubble = false;
	/// <summary>
	/// Time of first powder contact in the current drag.
	/// </summary>
	protected float mCurTime;

	protected override PageNumber GetPageNum ()
	{
		return PageNumber.P003;
	}

	protected override void SuperAwake ()
	{
		// Init runs at awake so Art_Root, DogRoot and the UI objects are found before SuperStart's
		// InitDog uses them.
		base.SuperAwake ();
		Singleton<GameProgressData>.Instance.DisFirstPlayMakeUp();
		Init ();
	}

	protected override void SuperStart ()
	{
		base.SuperStart ();
		MainScene.lastScene = "P003";
		AutoInitPlayerCoinsBox (new Vector3(85.2f,-48f,0f));
		mCoinsBox = WJUtils.FindGameObjectByNameInAllChildren(UI_Root, "CoinsBox");
		InitDog ();
		// Polls every 0.2 s, starting after 0.1 s, so clean-tool icons stay hidden or shown
		// whatever the scroll list does to them.
		InvokeRepeating ("CheckCleanIconAble",0.1f,0.2f);
	}

	protected override void OnLoaded ()
	{
		base.OnLoaded ();
		// Scroll events are wired before DogRunInScene asks the bar to show after a 4 s delay.
		InitMakeUpScroll ();
		DogRunInScene ();
	}

	protected override void OnExit ()
	{
		// An unfinished session is reverted to defaults; a full bar keeps the dog's makeup.
		if (!isProgressFull) {
			RecoverMakeUp ();
		} else {
			mDog.SaveMakeUp ();
		}
		base.OnExit ();
	}
	protected override void SuperDestroy ()
	{
		base.SuperDestroy ();
	}

	protected void Init ()
	{
		// Coin reward for the scene; GetWantMakeUpItem raises it to 1000 and a confirmed early
		// exit sets it to 0.
		MainScene.getCoin = 600;
		UI_Root = GameObject.Find ("UI Root");
		Art_Root = GameObject.Find ("Art");

		mDogRoot = WJUtils.FindGameObjectByName (Art_Root, "DogRoot");
		mDogOriginPos = mDogRoot.transform.localPosition;

		mArrow = WJUtils.FindGameObjectByName (mDogRoot, "P003arrow");
		mArrowAni =  mArrow.GetComponent<ArrowTweenAni> ();
		mArrow.SetActive (false);

		mBrushRoot = WJUtils.FindGameObjectByNameInAllChildren (UI_Root, "BrushRoot");
		m_MakeUpScrollContainer = WJUtils.FindGameObjectByNameInAllChildren (UI_Root, "MakeUpScrollContainer").GetComponent<ScrollContainer> ();
		mBrush = WJUtils.FindGameObjectByName (mBrushRoot, "Brush");
		// The brush's DragObject drives painting after a brush item has been selected from the
		// bar.
		DragObject dragObj3 = mBrush.AddComponent<DragObject>();
		dragObj3.OnTouchBegin += OnBrushBegin;
		dragObj3.OnMoving += OnBrushMoving;
		dragObj3.OnTouchEnd += OnBrushEnd;
		dragObj3.OnGoBack += OnBrushReturn;

		mHeartProgressBar = WJUtils.FindComponent<HeartProgressBar>(UI_Root, "HeartProgressBar");
		// Fires when the bar fills; mIsOkBtnShow freezes further progress changes.
		mHeartProgressBar.AddFinish += delegate() {
			mIsOkBtnShow = true;
			isProgressFull = true;
			GameProgressData.makeupHaveCoin = true;
			GameProgressData.MakeUpFinish = true;
		};

		mUsedScrollItemNameList = new List<string>();

		mIdeaOfBubble = gameObject.AddComponent<IdeaOfBubble>();

		// Hidden until EnterPowder brings it in.
		mPowderBrush = WJUtils.FindGameObjectByNameInAllChildren(UI_Root,"P003_PR_Powder");
		mPowderBrush.SetActive(false);

		DragObject dragObjPowder = mPowderBrush.AddComponent<DragObject>();
		dragObjPowder.OnTouchBegin += OnPowderBrushBegin;
		dragObjPowder.OnMoving += OnPowderBrushMoving;
		dragObjPowder.OnTouchEnd += OnPowderBrushEnd;
		dragObjPowder.OnGoBack += OnPowderBrushReturn;

		mNextButton = WJUtils.FindGameObjectByNameInAllChildren(UI_Root,"NextButton").GetComponent<UIButton>();
		mNextButton.gameObject.SetActive(false);

		mOffset= new Vector3(Screen.width / 2,0,0);
		mFingerTip = WJUtils.FindComponent<FingerTip>(m_MakeUpScrollContainer.gameObject,"finger");

		// Every type starts untouched, so OnTypeChange moves the finger tip for each type until an
		// item of it is touched.
		scrollTypeFinger = new Dictionary<string, bool>();
		scrollTypeFinger.Add("Eyelash",false);
		scrollTypeFinger.Add("EyeColors",false);
		scrollTypeFinger.Add("EyeShadow",false);
		scrollTypeFinger.Add("Blusher",false);
		scrollTypeFinger.Add("FacePaint",false);
		scrollTypeFinger.Add("MakeSuit",false);

		brushFinger = WJUtils.FindGameObjectByNameInAllChildren(mBrushRoot,"finger");
		powderFinger = WJUtils.FindGameObjectByNameInAllChildren(mPowderBrush,"finger");
	}

	protected void InitDog ()
	{
		// Only logs; a null key falls back to "1" below, while an empty key is passed on as is.
		if (GameProgressData.MakeUpDogKey == null || GameProgressData.MakeUpDogKey == string.Empty) {
			Debug.Log ("<color=red>获取化妆的狗失败！！！！！！！！！！！！！！！！！！！！</color>");
		}
		Debug.Log ("<color=red>GGPP03 </color>:" + GameProgressData.MakeUpDogKey);
		mDog = P003Dog.Generate (GameProgressData.MakeUpDogKey == null ? "1" : GameProgressData.MakeUpDogKey, mDogRoot, WJUtils.FindGameObjectByName(mDogRoot.gameObject, "DogPos"));
		// Any existing box collider is replaced by a fresh one with a fixed centre and size.
		if (mDog.GetComponent<BoxCollider>() != null) {
			Destroy (mDog.GetComponent<BoxCollider>());
		}
		mDog.gameObject.AddComponent<BoxCollider>();
		mDog.gameObject.GetComponent<BoxCollider> ().center = new Vector3(0,0.24f,0);
		mDog.gameObject.GetComponent<BoxCollider> ().size = Vector3.one*0.5f;
		// Left off until the first bar move-in completes, so the dog cannot be tapped or rotated
		// while walking in.
		mDog.gameObject.GetComponent<BoxCollider> ().enabled = false;
		mDog.transform.localEulerAngles = new Vector3 (0, mDogRotateAngle, 0);

		Transform tarPos = WJUtils.FindGameObjectByName (Art_Root, "DogOriginPos").transform;
		mDog.transform.localPosition = tarPos.localPosition;

		mAnimator = mDog.GetComponent<Animator> ();
        // NavMeshAgent on and any DogAI swapped for P003DogAI, which DogRunInScene drives.
        mDog.gameObject.GetComponent<UnityEngine.AI.NavMeshAgent> ().enabled = true;
        if (mDog.gameObject.GetComponent<DogAI> () != null) {
			Destroy (mDog.gameObject.GetComponent<DogAI> ());
		}
		mDogAI = mDog.gameObject.AddComponent<P003DogAI> ();

		// Two CustomAnimators: body on layer 0, eyes on the Animator's "Face" layer; the eye one
		// plays face states during drags.
		mBodyAnimatorCustom = mDog.gameObject.AddComponent<CustomAnimator> ();
		mBodyAnimatorCustom.currentLayer = 0;
		mEyeAnimatorCustom = mDog.gameObject.AddComponent<CustomAnimator>();
		mEyeAnimatorCustom.currentLayer = mAnimator.GetLayerIndex("Face");

		mDogHead = WJUtils.FindGameObjectByNameInAllChildren(mDog.gameObject,"Bip01_Head");

		// The dog cannot be dragged around; drags rotate it and taps animate it.
		DragObject dragObj2 = mDog.gameObject.AddComponent<DragObject> ();
		dragObj2.CanDragMove = false;
		dragObj2.NoTouchEffect = true;
		dragObj2.OnTouchBegin += OnTouchDogBegin;
		dragObj2.OnMoving += OnTouchDogMoving;
		dragObj2.OnTouchEnd += OnTouchDogEnd;
	}

	protected void InitMakeUpScroll()
	{
		m_MakeUpScrollContainer.InitDressType ();
		m_MakeUpScrollContainer.OnClickBtnShow += ScrollContainerMoveIn;
		m_MakeUpScrollContainer.OnClickBtnHide += ScrollContainerMoveOut;
		m_MakeUpScrollContainer.OnItemTouchBegin += OnItemTouchBegin;
		m_MakeUpScrollContainer.OnItemTouchEnd += OnItemTouchEnd;
		m_MakeUpScrollContainer.OnItemClick += OnSelectedItem;
		m_MakeUpScrollContainer.OnItemDragOut += OnDragOutItem;
		m_MakeUpScrollContainer.OnItemDragMove += OnMovingItem;
		m_MakeUpScrollContainer.OnItemMoveEnd += OnMovingEnd;
		m_MakeUpScrollContainer.OnItemBack += OnReturnBackItem;
		m_MakeUpScrollContainer.OnTypeChange += OnTypeChange;
		m_MakeUpScrollContainer.OnQueryItem += QueryScrollItemKeyByType;
		m_MakeUpScrollContainer.OnItemSetAtlas += OnItemSetAtlas;
		m_MakeUpScrollContainer.ResolveDifferentType += OnLoadDifferentType;
		// Take-back button hidden until the first move-in completes.
		m_MakeUpScrollContainer.mTakeBackButton.gameObject.SetActive(false);

		m_MakeUpScrollContainer.MoveComplete ();
	}

	protected bool OnTouchDogBegin(DragObject sender)
	{
		mTouchDogMoved = false;
		return false;
	}

	protected bool OnTouchDogMoving(DragObject sender, Vector2 delta)
	{
		// Every 3 units of horizontal drag turn the dog 1 degree, e.g. delta.x = 30 lowers the
		// angle by 10.
		mDogRotateAngle -= delta.x / 3;
		// The running rotation tween is killed before a new 0.15 s one starts, so tweens don't
		// stack.
		HOTween.Kill (mDog.transform);
		HOTween.To(mDog.transform, 0.15f, "localRotation" ,Quaternion.Euler( 0 , mDogRotateAngle , 0) ) ;

		mTouchDogMoved = true;
		// First drag dismisses the arrow hint.
		if (mArrow.activeSelf) {
			mArrowAni.ArrowHideTween ();
			mArrow.SetActive (false);
		}
		return false;
	}

	protected bool OnTouchDogEnd(DragObject sender)
	{
		// A tap with no movement plays a random special animation.
		if (!mTouchDogMoved) {
			OnPlayRandomAnimation ();
		}
		return true;
	}

	/// <summary>
	/// Turns the dog back to Y 180 over 0.6 s with EaseOutBack, keeping its box collider off until
	/// the tween completes and then calling the optional callback.
	/// </summary>
	protected void ResetDogLookAt(ED_Void callback = null)
	{
		mDog.GetComponent<BoxCollider>().enabled = false;
		TweenParms myParams = new TweenParms ();
		myParams.Prop("localRotation",Quaternion.Euler(0,180,0));
		myParams.Ease(EaseType.EaseOutBack);
		myParams.OnComplete (delegate() {
			mDog.GetComponent<BoxCollider>().enabled = true;
			if (callback != null) {
				callback();
			}
		});
		HOTween.Kill (mDog.transform);
		HOTween.To(mDog.gameObject.transform,0.6f,myParams);
	}

	//  -------------------------=====================================--------
	//  Dog move at this scene except dressing phase
	//  -------------------------=====================================--------
	protected void DogRunInScene()
	{
		// Walks the dog to the origin while the bar is shown with a 4 s delay.
		mDogAI.SetDestination (Vector3.zero);
		mDogAI.SetAnimatorState (DogAI.E_DogAniType.WalkState);
		ScrollContainerMoveIn (null, 4f);
	}

	/// <summary>
	/// Shows the bar and moves the dog aside over 0.3 s; the first completion also performs
	/// one-time setup, later ones only run the callback.
	/// </summary>
	protected void ScrollContainerMoveIn(ED_Void callback = null, float delay = 0.3f)
	{
		if (mIsBrushExist) {
			mBrushRoot.SetActive (true);
		}

		mDogRoot.transform.DOMove (mDogEndPos, 0.3f);
		m_MakeUpScrollContainer.Show(delegate() {
			if (isFirstMoveIn) {
				isFirstMoveIn = false;
				// Colliders are baked before painting becomes possible.
				RefreshRoleMeshCollider(); //优化mes效率
				mDogAI.SetAnimatorState(DogAI.E_DogAniType.DressUpState,-1); //防止待机动作被跳过
				mArrow.SetActive(true);
				mArrowAni.ArrowShowTween(4,null);
				m_MakeUpScrollContainer.mTakeBackButton.gameObject.SetActive(true);
				mDog.gameObject.GetComponent<BoxCollider>().enabled = true;
				
				mIdeaOfBubble.ShowBubble();
				mCurrentBubbleIconKey = mIdeaOfBubble.GetBubbleCurrentIcon();
				WJNGUITools.ScrollViewAutoScroll(WJUtils.FindGameObjectByName(m_MakeUpScrollContainer.gameObject,"Types").GetComponent<UIScrollView>(),3,0f);
				WJNGUITools.ScrollViewAutoScroll(WJUtils.FindGameObjectByNameInAllChildren(m_MakeUpScrollContainer.gameObject,"EyelashBox").GetComponent<UIScrollView>(),5,0f);
				
				// Origin positions recorded here are what SetBrushFingerEnable and
				// SetPowderFingerEnable snap the fingers back to.
				powderFingerOriginPos = powderFinger.transform.position;
				brushFingerOriginPos = brushFinger.transform.position;
				mFingerTip.EnableTip = true;
			}
			if (callback != null)
				callback();
		},delay);
	}

	protected void ScrollContainerMoveOut(ED_Void callBack = null, float delay = 0.3f)
	{
		// Brush hidden while the bar is away; mIsBrushExist keeps whether to show it again.
		mBrushRoot.SetActive (false);
		mDogRoot.transform.DOMove (mDogOriginPos, 0.3f);
		m_MakeUpScrollContainer.Hide(delegate()
	    {
			if (callBack != null)
				callBack();
		},delay);
	}

	/// <summary>
	/// While the current item is a clean tool, its icon stays hidden and its clone transparent; any
	/// other current item re-enables all clean-tool icons. Does nothing before any item is current.
	/// </summary>
	protected void CheckCleanIconAble()
	{
		if (mCurrentScrollItem != null) {
			string mKey = mCurrentScrollItem.key;
			if ((mKey == "Eyelash_01" || mKey == "Eyeshadow_01" || mKey == "Blusher_01" || mKey == "Facepaint_01") ) {
				mCurrentScrollItem.mIcon.enabled = false;
				mCurrentScrollItem.mIconClone.alpha = 0;
			} else {
				if (mCleanToolList.Count > 0) {
					for (int i = 0; i < mCleanToolList.Count; i++) {
						mCleanToolList [i].mIcon.enabled = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// 每种装饰品点击选择的一级回调
	/// </summary>
	/// <param name="sender">Sender.</param>
	protected void OnItemTouchBegin(ScrollItem sender)
	{
		mFingerTip.EnableTip = false;
		SetBrushFingerEnable(false);
		// Marks the type as touched so OnTypeChange stops moving the finger tip for it.
		scrollTypeFinger[sender.Template.Type] = true;
	}

	protected void OnItemTouchEnd(ScrollItem sender)
	{ 
	}

	/// <summary>
	/// 重新判断加载滚动栏每个ITEM图集
	/// </summary>
	/// <param name="sender">Sender.</param>
	protected void OnItemSetAtlas(ScrollItem sender)
	{
		// MakeSuit_01 and the four clean-tool keys take their icons from the General atlas; other
		// items keep the atlas the container set.
		string _TempateKey = sender.Template.key;
		if (_TempateKey == "MakeSuit_01") {
			sender.mIcon.atlas = Resources.Load<UIAtlas> ("UI/Atlas/General");
			sender.mIconClone.atlas = Resources.Load<UIAtlas> ("UI/Atlas/General");
		}
		if ((_TempateKey == "Eyelash_01" || _TempateKey == "Eyeshadow_01" || _TempateKey == "Blusher_01" || _TempateKey == "Facepaint_01") ) {
			sender.mIcon.atlas = Resources.Load<UIAtlas> ("UI/Atlas/General");
			sender.mIconClone.atlas = Resources.Load<UIAtlas> ("UI/Atlas/General");
		}
	}

	/// <summary>
	/// 装饰品每个item被选中时回调
	/// </summary>
	/// <param name="sender">Sender.</param>
	protected void OnSelectedItem(ScrollItem sender)
	{
		// Dispatches on the item's state: Normal or New selects it, Selected re-applies it through
		// the unselect path, Locked opens the store, GetFree plays a reward video, and Costed
		// shows the cost dialog. Clicks arriving while the gate is closed are dropped entirely.
		string _type = sender.Template.Type;
		string _templateKey = sender.Template.key;
		if (mCanMakeUp == true) {   //延续上次门铃效果，防止快速二次点击穿装
			switch (sender.CurState) {
			case ScrollItem.State.Normal:
			case ScrollItem.State.New:
				mCurrentScrollItem = sender;
				OnItemSelectedSolver (sender);
				m_MakeUpScrollContainer.RefreshCurScrollList ();
				break;
			case ScrollItem.State.Selected:
				OnItemUnSelectedSolver (sender);
				m_MakeUpScrollContainer.RefreshCurScrollList ();
				break;
			case ScrollItem.State.LevelLimit:
				break;
			case ScrollItem.State.Locked:
				// The item is remembered so OnNotityStoreClose can select it after a purchase.
				Store.ShowMainStore ();
				WJUtils.UmengEvent ("ItemsIn",new string[]{"ItemsIn_"});
				mClikcLockItem = sender;
				break;
			case ScrollItem.State.GetFree:
				// Remembered so OnNotityGetFree or OnGetFreeCloseVideo can select it after the
				// video.
				sender.isLockState = true; 
				mClikcLockItem = sender;
				WJUtils.PlayGetFreeRewardVideo (sender.GetFreeKey, true);
				break;
			case ScrollItem.State.Costed:
				CostCoinDialog.ShowCostCoinDialog (_templateKey, "P003", delegate() {
					m_MakeUpScrollContainer.RefreshCurScrollList ();
				}, delegate() {
					// While coins fly, the list and the brush collider are disabled; when they
					// land, touch comes back, the list refreshes and the item is dispatched again
					// through this method.
					m_MakeUpScrollContainer.SetTouchDisable ();
					mBrush.GetComponent<BoxCollider> ().enabled = false;
					FlyCoins.CreateCoins (WJUtils.FindGameObjectByNameInAllChildren (mCoinsBox, "coinsIcon").transform.position, sender.transform.position, -sender.Template.Costed, Vector3.one, UI_Root, delegate {
						mBrush.GetComponent<BoxCollider> ().enabled = true;
						m_MakeUpScrollContainer.SetTouchEnable ();
						m_MakeUpScrollContainer.RefreshCurScrollList ();
						OnSelectedItem (sender);
					});
				});
			break;
			}
			// Every handled click, whatever the state, closes the gate; CancelInvoke restarts the
			// 0.4 s window instead of adding a second reopen call.
			mCanMakeUp = false;
			CancelInvoke ("OnChangeToCanMakeUp");
			Invoke ("OnChangeToCanMakeUp",0.4f);
		}
	}

	protected void OnChangeToCanMakeUp()
	{
		mCanMakeUp = true;
	}

	/// <summary>
	/// Called when an item leaves the bar by dragging. Brush items are applied at once and the
	/// brush is parented under the dragged icon so it follows the finger, with its own DragObject
	/// and bob tween off while the bar drives it.
	/// </summary>
	protected void OnDragOutItem(ScrollItem sender)
	{
		string _type = sender.Template.Type;
		string _templateKey = sender.Template.key;
		mCurrentScrollItem = sender;
		mDog.GetComponent<BoxCollider> ().enabled = false;
		ChangeAnimationOnDragItemBegin (_type);
		if (sender.Template.IsPaintbrush) {      //刷子
			mDog.PutOnMakeUp (_type, _templateKey, true);
			CheckCleanIconAble ();
			if ((_templateKey == "Eyelash_01" || _templateKey == "Eyeshadow_01" || _templateKey == "Blusher_01" || _templateKey == "Facepaint_01") ) {
				// Clean tools show no clone while dragged; other brushes show the clone at full
				// alpha.
				sender.mIconClone.alpha = 0;
			} else {
				sender.mIconClone.alpha = 1;
			}
			sender.mIcon.enabled = false;
			SetBrushSprite (sender.Template.IconDrag);
			mBrush.transform.parent = sender.mIcon.transform;
			UISprite brush1 = WJUtils.FindComponent<UISprite> (mBrush, "brush_1");
			mBrush.transform.localPosition = Vector3.zero;
			WJUtils.FindGameObjectByNameInAllChildren (mBrush, "collision").transform.localPosition = WJUtils.ParseVector3String (sender.Template.Collision); 
			mBrush.SetActive(true);
			mBrush.GetComponent <DragObject>().enabled = false;
			WJUtils.FindGameObjectByName(mBrush,"brush_1").GetComponent<TweenPosition>().enabled = false;
			// Dog collider stays off for the whole drag; OnMovingEnd turns it back on.
			SetDogColliderEnable (false);

		} else if (!sender.Template.IsPaintbrush && sender.Template.CanDrag) {  //装扮
		}
		SetBrushFingerEnable(false);
	}

	/// <summary>
	/// Brush items paint at the brush's "collision" child each move. Other items are projected from
	/// UI space to the screen and raycast from the main camera: EyeColors against the "Eyes" layer,
	/// MakeSuit against the "Face" layer.
	/// </summary>
	protected void OnMovingItem(ScrollItem sender, Vector3 collisionPos)
	{
		string _type = sender.Template.Type;
		string _templateKey = sender.Template.key;
			if (sender.Template.IsPaintbrush) {      //刷子
			mIsCollider = mDog.PaintBrush(WJUtils.FindGameObjectByNameInAllChildren (mBrush.gameObject, "collision").transform.position, _type,sender.Template.key);
			if (mIsCollider) {
				mIsPanited = true;
				if (_templateKey != "Eyelash_01" && _templateKey != "Eyeshadow_01" && _templateKey != "Blusher_01" && _templateKey != "Facepaint_01") {
					// Clean tools paint without the sound and particle of normal brushes.
					PlayParticleSystemDragMoving (_type);
				}
			} else {
				if (operatingPs != null && operatingPs.isPlaying == true)
					operatingPs.Stop ();
			}
		} else {
			Ray ray = Camera.main.ScreenPointToRay (UICamera.mainCamera.WorldToScreenPoint (collisionPos));
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit, 1000, 1 << LayerMask.NameToLayer ("Eyes"))) {
				if (_type == "EyeColors") {
					if (hit.collider.gameObject.name.Contains ("Eyes_l")) {
						// The particle plays only when the colour on that eye actually changes,
						// but the colour is written on every move over it.
						if (_templateKey != mDog.QuerMakeUp(Dog.E_DressUpType.EyeColors_EyeLeft)) {
							PlayParticleSystemDragEnd (Dog.E_DressUpType.EyeColors_EyeLeft.ToString ());
						}
						mDog.PutOnMakeUp (Dog.E_DressUpType.EyeColors_EyeLeft.ToString (), _templateKey, true);
						mLastChangeColorEye = Dog.E_DressUpType.EyeColors_EyeLeft;
					}
					if (hit.collider.gameObject.name.Contains ("Eyes_r")) {
						if (_templateKey != mDog.QuerMakeUp(Dog.E_DressUpType.EyeColors_EyeRight)) {
							PlayParticleSystemDragEnd (Dog.E_DressUpType.EyeColors_EyeRight.ToString ());
						}
						mDog.PutOnMakeUp (Dog.E_DressUpType.EyeColors_EyeRight.ToString (), _templateKey, true);
						mLastChangeColorEye = Dog.E_DressUpType.EyeColors_EyeRight;
					}
				}
			}
			
			// A suit is applied and scored only when it differs from the worn one, so hovering
			// over the face does not repeat it.
			if (Physics.Raycast (ray, out hit, 1000, 1 << LayerMask.NameToLayer ("Face"))&&_type == "MakeSuit" && hit.collider.gameObject.name == "Face") {
				if (_templateKey != mDog.QuerMakeUp(Dog.E_DressUpType.MakeSuit)) {
					PlayParticleSystemDragEnd ("MakeSuit");
					mDog.PutOnMakeUpByMakeSuit (_templateKey);
					CheckGameFinish (_templateKey);
					mPutMakeSuitCount++;
					// Only the tenth suit gets the special animation; the eleventh onwards play
					// makeup animations again.
					if (mPutMakeSuitCount == 10) {
						OnPlayRandomAnimation();
					} else {
						PlayMakeUpAnimator ();
					}
				}
			}
		}
	}

	/// <summary>
	/// Called when a dragged item is released. Brush items save their paint, go back under
	/// BrushRoot and tween over 0.3 s to (0,-100,0) for clean tools or the origin for others.
	/// Scoring and the wish check happen only if a stroke hit the dog; clean tools skip scoring and
	/// particles.
	/// </summary>
	protected bool OnMovingEnd(ScrollItem sender, Vector3 collisionPos)
	{
		mDog.GetComponent<BoxCollider> ().enabled = true;
		if (sender.Template.IsPaintbrush) {
			string _type = sender.Template.Type;
			string _templateKey = sender.Template.key;
			mDog.SavePaint (_type);
			mBrushRoot.SetActive(true);
			mBrush.transform.parent = mBrushRoot.transform;
			UISprite brush1 = WJUtils.FindComponent<UISprite> (mBrush, "brush_1");
			Vector3 tempVar = Vector3.zero;
			if (_templateKey == "Eyelash_01" || _templateKey == "Eyeshadow_01" || _templateKey == "Blusher_01" || _templateKey == "Facepaint_01") {
				tempVar = new Vector3 (0, -100, 0);
			} else {
				tempVar = new Vector3 (0, 0, 0);
			}
			TweenParms myparams = new TweenParms ();
			myparams.Prop("localPosition", tempVar);
			// Completing then killing snaps any earlier brush tween to its end before the new one
			// starts.
			HOTween.Complete (mBrush.transform);
			HOTween.Kill (mBrush.transform);
			HOTween.To (mBrush.transform, 0.3f, myparams);
			mBrush.SetActive(true);
			mBrush.GetComponent <DragObject>().enabled = true;
			WJUtils.FindGameObjectByName(mBrush,"brush_1").GetComponent<TweenPosition>().enabled = true;
			SetDogColliderEnable (true);
			ChangeAnimationOnDragItemEnd (_type);
			if (mIsPanited) {
				mIsPanited = false;
				if (_templateKey != "Eyelash_01" && _templateKey != "Eyeshadow_01" && _templateKey != "Blusher_01" && _templateKey != "Facepaint_01") {
					CheckGameFinish (_templateKey);
				}
				if (_templateKey != "Eyelash_01" && _templateKey != "Eyeshadow_01" && _templateKey != "Blusher_01" && _templateKey != "Facepaint_01") {
					PlayParticleSystemDragEnd (_type);
				}
				WantBubbleSccusse (_templateKey,_type);
			}
		}
		return false;
	}

	/// <summary>
	/// With a wish pending, a different item of the wished type while the bubble is showing plays a
	/// sound once and clears isShowBubble, so further misses stay silent until OnTypeChange shows
	/// the bubble again. A matching key grants the wish.
	/// </summary>
	private void WantBubbleSccusse (string itemKey,string itemType)
	{
		if (mCurrentBubbleIconKey != string.Empty && itemType == ScrollItemTemplate.Tem (mCurrentBubbleIconKey).Type && isShowBubble && itemKey != mCurrentBubbleIconKey) {
			Debug.Log ("<color=red>和气泡不同,播放特定音效</color>");
			Common.PlaySoundEffect ("000:002");
			isShowBubble = false;
		}
		if (itemKey == mCurrentBubbleIconKey) {
			GetWantMakeUpItem ();
		} 
	}

	/// <summary>
	/// Grants the wish: achievement, reply bubble, random animation and coin reward; emptying the
	/// key stops it being granted again.
	/// </summary>
	private void GetWantMakeUpItem ()
	{
		Achievement.AddAchievementItemCount ("Achi_09","Achievement_08");
		mIdeaOfBubble.ShowGetWantItemBubble (mCurrentBubbleIconKey);
		mCurrentBubbleIconKey = string.Empty;
		OnPlayRandomAnimation ();
		Common.PlaySoundEffect ("general:002");
		MainScene.getCoin = 1000;
	}

	/// <summary>
	/// Restores the dropped item's icon and resizes its collider to the icon, then reruns the
	/// clean-icon check.
	/// </summary>
	protected void OnReturnBackItem(ScrollItem sender)
	{
		SetBrushFingerEnable(true);
		string _templateKey = sender.key;
		sender.mIconClone.alpha = 0;
		sender.mIcon.enabled = true;
		sender.mIcon.GetComponent<BoxCollider> ().size = sender.mIcon.localSize;
		CheckCleanIconAble ();
	}

	/// <summary>
	/// 三种情况
	/// </summary>
	/// <param name="sender">Sender.</param>
	protected void OnItemSelectedSolver(ScrollItem sender)
	{
		string _type = sender.Template.Type;
		string _templateKey = sender.Template.key;

		Debug.Log ("<color=red>OnItemSelectedSolver    </color>" + _type);
		Debug.Log ("<color=red>OnItemSelectedSolver    </color>" + _templateKey);
		CheckCleanIconAble ();
		if (_type != "MakeSuit") {
			ChangeEyeColors (_type,_templateKey);
			if (_type != "EyeColors") {
				mDog.PutOnMakeUp (_type, _templateKey, true);
			}
		}else {
			if (_templateKey == "MakeSuit_01") {
				mDog.TakeOffMakeUpByMakeSuit ();
			} else {
					WantBubbleSccusse (_templateKey,_type);
					PlayParticleSystemDragEnd ("MakeSuit");
					mDog.PutOnMakeUpByMakeSuit (_templateKey);
					CheckGameFinish (_templateKey);
					mPutMakeSuitCount++;
					if (mPutMakeSuitCount == 10) {
						OnPlayRandomAnimation();	
					} else {
						PlayMakeUpAnimator ();
					}

			}
		}

		if (!sender.Template.IsPaintbrush) {
			Common.PlaySoundEffect ("general:003");
		} else {
			Common.PlaySoundEffect ("general:010");
			IsBrushExist (true);
			mCurrentScrollItem = sender;
			SetBrushSprite (sender.Template.IconDrag);
			WJUtils.FindGameObjectByNameInAllChildren (mBrush, "collision").transform.localPosition = WJUtils.ParseVector3String (sender.Template.Collision);          
		}
	}

	/// <summary>
	/// Handles a click on an already selected item: sounds play only if not already playing, brush
	/// items bring the brush back, and eye colours are applied again to the other eye.
	/// </summary>
	protected void OnItemUnSelectedSolver(ScrollItem sender)
	{
		string _type = sender.Template.Type;
		string _templateKey = sender.Template.key;
		if (!sender.Template.IsPaintbrush) {
			if (!Common.IsPlaySoundEffect ("general:003")) {
				Common.PlaySoundEffect ("general:003");
			}
			if (_type == "MakeSuit" && _templateKey != "MakeSuit01") {
				mDog.TakeOffMakeUpByMakeSuit ();
			}
		}else {
			if (!Common.IsPlaySoundEffect ("general:010")) {
				Common.PlaySoundEffect ("general:010");
			}
			IsBrushExist (true);
			mCurrentScrollItem = sender;
			SetBrushSprite (sender.Template.IconDrag);
			 WJUtils.FindGameObjectByNameInAllChildren (mBrush, "collision").transform.localPosition = WJUtils.ParseVector3String (sender.Template.Collision);
		}
		ChangeEyeColors (_type,_templateKey);
	}

	/// <summary>
	/// Click-applied colours alternate eyes: with mLastChangeColorEye at its initial EyeRight, the
	/// first click colours the left eye and the next the right. Each call scores the key and checks
	/// the wish.
	/// </summary>
	private void ChangeEyeColors (string itemType,string itemKey)
	{
		if (itemType == "EyeColors") {
			if (mLastChangeColorEye == Dog.E_DressUpType.EyeColors_EyeRight) {
				CheckGameFinish (itemKey);
				mLastChangeColorEye = Dog.E_DressUpType.EyeColors_EyeLeft;
				if (itemKey != mDog.QuerMakeUp(Dog.E_DressUpType.EyeColors_EyeLeft)) {
					PlayParticleSystemDragEnd (Dog.E_DressUpType.EyeColors_EyeLeft.ToString ());
				}
				mDog.PutOnMakeUp (Dog.E_DressUpType.EyeColors_EyeLeft,itemKey, true);
				WantBubbleSccusse (itemKey, itemType);
			}else if (mLastChangeColorEye == Dog.E_DressUpType.EyeColors_EyeLeft) {
				CheckGameFinish (itemKey);
				mLastChangeColorEye = Dog.E_DressUpType.EyeColors_EyeRight;
				if (itemKey != mDog.QuerMakeUp(Dog.E_DressUpType.EyeColors_EyeRight)) {
					PlayParticleSystemDragEnd (Dog.E_DressUpType.EyeColors_EyeRight.ToString ());
				}
				mDog.PutOnMakeUp (Dog.E_DressUpType.EyeColors_EyeRight,itemKey, true);
				WantBubbleSccusse (itemKey, itemType);
			}
		}
	}

	/// <summary>
	/// Tab switch: turns the dog back, hides the brush, and saves the current makeup before
	/// entering MakeSuit if the dog allows it. The wish bubble is shown only on the tab of its
	/// item's type. For untouched types the finger tip moves to y 672 for EyeColors and 556 for
	/// others.
	/// </summary>
	protected void OnTypeChange(string typeString)
	{
		ResetDogLookAt ();
		IsBrushExist (false);
		if (mDog.IsSaveMakeUp && typeString == "MakeSuit") {
			mDog.SaveMakeUpBeforeMakeSuit ();
		}
		if (mCurrentBubbleIconKey != string.Empty && typeString == ScrollItemTemplate.Tem (mCurrentBubbleIconKey).Type) {
			mIdeaOfBubble.ShowBubble (mCurrentBubbleIconKey);
			isShowBubble = true;
		} else {
			isShowBubble = false;
		}
		mFingerTip.EnableTip = false;
		Vector3 fingerLocalPos = mFingerTip.transform.localPosition;
		if (!scrollTypeFinger[typeString]) {
			if (typeString == "EyeColors") {
				mFingerTip.transform.localPosition = new Vector3 (fingerLocalPos.x,672,fingerLocalPos.z);
			} else {
				mFingerTip.transform.localPosition = new Vector3 (fingerLocalPos.x,556,fingerLocalPos.z);
			}
		}
		mFingerTip.EnableTip = true;
	}

	protected IEnumerator ChangeTypeSaveMakeUp ()
	{
		yield return null;

	}

	/// <summary>
	/// Answers the container's query for the key worn for a type. EyeColors has no single slot: the
	/// last-changed eye is asked first and, if nothing is stored there, the other eye, e.g. last
	/// EyeLeft with nothing stored queries EyeRight.
	/// </summary>
	protected string QueryScrollItemKeyByType (string itemTypeStr)
	{
		//  To solve item "EyeColors"
		if (itemTypeStr == "EyeColors") {
			itemTypeStr = mLastChangeColorEye.ToString ();
			if (Singleton<GameProgressData>.Instance.QueryDress (mDog.RoleKey, mDog.mDogIndexKey, itemTypeStr) == string.Empty) {
				if (mLastChangeColorEye == Dog.E_DressUpType.EyeColors_EyeLeft) {
					itemTypeStr = Dog.E_DressUpType.EyeColors_EyeRight.ToString ();
				}else if (mLastChangeColorEye == Dog.E_DressUpType.EyeColors_EyeRight) {
					itemTypeStr = Dog.E_DressUpType.EyeColors_EyeLeft.ToString ();
				}
			}
		}
		return Singleton<GameProgressData>.Instance.QueryDress (mDog.RoleKey, mDog.mDogIndexKey, itemTypeStr);
	}

	protected void OnLoadDifferentType(ScrollItem sender)
	{	
		GameObject _icon = WJUtils.FindGameObjectByName (sender.gameObject, "Icon");
		// MakeSuit_01's icon is nudged 7 units up.
		if (sender.Template.key == "MakeSuit_01") {
			_icon.transform.localPosition = new Vector3 (0, 7, 0);
		}
	}

	/// <summary>
	/// Puts the body in DressUpIdle unless it already is; for EyeShadow and Powder the face layer
	/// plays state 2 then 4, and mesh colliders are rebaked once it settles so they match that
	/// pose.
	/// </summary>
	protected void ChangeAnimationOnDragItemBegin(string itemType)
	{
		if (!mBodyAnimatorCustom.IsPlaying ("DressUpIdle")) {
			mBodyAnimatorCustom.Play ("DressUpIdle");
		}
		if (itemType == "EyeShadow" || itemType == "Powder") { //眨眼睛
			mEyeAnimatorCustom.PlayAnimation ("Face", 2, delegate {
				mEyeAnimatorCustom.PlayAnimation ("Face", 4, delegate{
					RefreshRoleMeshCollider(); //优化mes效率
				});
			});
		}
	}

	/// <summary>
	/// Counterpart of the drag-begin sequence: face states 3 then 0, then a rebake.
	/// </summary>
	protected void ChangeAnimationOnDragItemEnd(string itemType)
	{
		if (itemType == "EyeShadow" || itemType == "Powder") {
			mEyeAnimatorCustom.PlayAnimation ("Face", 3, delegate {
				mEyeAnimatorCustom.PlayAnimation ("Face", 0,delegate{
					RefreshRoleMeshCollider(); //优化mes效率
				});
			});
		}
	}

	/// <summary>
	/// Needs mCurrentScrollItem set first. Clean tools use the General atlas, brush root at
	/// (0,-100), tilt 15 and a 7-unit bob; others get a per-type tilt and offset, the p003_Makeup
	/// atlas, root at the origin and a 20-unit bob, e.g. Blusher bobs from (1,-3,0) to (1,17,0).
	/// Disabling then enabling the TweenPosition makes it use the new endpoints.
	/// </summary>
	protected void SetBrushSprite (string spriteName)
	{
		string _type = mCurrentScrollItem.Template.Type;
		string _key = mCurrentScrollItem.Template.key;

		UISprite brush = WJUtils.FindGameObjectByName (mBrush, "brush_1").GetComponent<UISprite> ();
		TweenPosition tp = brush.GetComponent<TweenPosition> ();

		if (_key == "Eyelash_01" || _key == "Eyeshadow_01" || _key == "Blusher_01" || _key == "Facepaint_01") {
			if (!mCleanToolList.Contains (mCurrentScrollItem)) {
				mCleanToolList.Add (mCurrentScrollItem);
				
			}
			Debug.Log (" mCleanToolList  =======  " + mCleanToolList.Count);
			brush.atlas = Resources.Load<UIAtlas> ("UI/Atlas/General");
			mBrush.transform.localPosition = new Vector3 (0, -100, 0);
			brush.transform.localEulerAngles = new Vector3 (brush.transform.localEulerAngles.x, brush.transform.localEulerAngles.y, 15);
			brush.transform.localPosition = new Vector3 (20, 0, 0);
			tp.from = brush.transform.localPosition;
			tp.to = brush.transform.localPosition + new Vector3 (0, 7, 0);
			tp.enabled = false;
			tp.enabled = true;
		} else {
			if (_type == "Eyelash") {
				brush.transform.localEulerAngles = new Vector3(brush.transform.localEulerAngles.x,brush.transform.localEulerAngles.y,24);
				brush.transform.localPosition = new Vector3(18,-10,0);
			}else if (_type == "Blusher") {
				brush.transform.localEulerAngles = new Vector3(brush.transform.localEulerAngles.x,brush.transform.localEulerAngles.y,29);
				brush.transform.localPosition = new Vector3(1,-3,0);
			} else if (_type == "EyeShadow") {
				brush.transform.localEulerAngles = new Vector3(brush.transform.localEulerAngles.x,brush.transform.localEulerAngles.y,21);
				brush.transform.localPosition = new Vector3(32.3f,-9.3f,0);
			} else if (_type == "FacePaint") {
				brush.transform.localEulerAngles = new Vector3(brush.transform.localEulerAngles.x,brush.transform.localEulerAngles.y,25);
				brush.transform.localPosition = new Vector3(37.8f,-9.3f,0);
			}
			
			brush.atlas = Resources.Load<UIAtlas> ("UI/Atlas/p003_Makeup");
			mBrush.transform.localPosition = new Vector3 (0, 0, 0);
			tp.from = brush.transform.localPosition;
			tp.to = brush.transform.localPosition + new Vector3 (0, 20, 0);
			tp.enabled = false;
			tp.enabled = true;
		}
		brush.spriteName = spriteName;
		brush.MakePixelPerfect();

		// The brush's touch area on its parent is sized per type; other types keep the previous
		// size.
		if (_type == "Blusher") {
			BoxCollider bc = brush.transform.parent.GetComponent<BoxCollider>();
			bc.center = new Vector3(25,-50,0);
			bc.size = new Vector3(154,141,0);
		}else if (_type == "Eyelash") {
			BoxCollider bc = brush.transform.parent.GetComponent<BoxCollider>();
			bc.center = new Vector3(32.7f,-1.47f,0);
			bc.size = new Vector3(101.5f,223,0);	
		} else if (_type == "EyeShadow" || _type == "FacePaint") {
			BoxCollider bc = brush.transform.parent.GetComponent<BoxCollider>();
			bc.center = new Vector3(43,-18,0);
			bc.size = new Vector3(94,220,0);	
		}
		SetBrushFingerEnable(true);
	}

	//  -----------------------####################=================####################-----------------------------
	//  Brush relative inlet
	//  -----------------------####################=================####################-----------------------------
	protected bool OnBrushBegin(DragObject sender)
	{
		// Grabbing the brush stops its bob and the finger guide, starts the drag animations and
		// turns the dog collider off.
		SetBrushFingerEnable(false);
		Common.PlaySoundEffect ("general:005");
		WJUtils.FindGameObjectByName(mBrush,"brush_1").GetComponent<TweenPosition>().enabled = false;
		string _type = mCurrentScrollItem.Template.Type;
		ChangeAnimationOnDragItemBegin(_type);
		SetDogColliderEnable (false);
		return false;
	}

	/// <summary>
	/// Same painting test as the brush branch of OnMovingItem, but reading the collision point from
	/// the dragged brush itself.
	/// </summary>
	protected bool OnBrushMoving(DragObject sender, Vector2 delta)
	{
		string _type = mCurrentScrollItem.Template.Type;
		string _key = mCurrentScrollItem.Template.key;
		mIsCollider = mDog.PaintBrush(WJUtils.FindGameObjectByNameInAllChildren (sender.gameObject, "collision").transform.position, _type, _key);
		if (mIsCollider) {
			mIsPanited = true;
			if (_key != "Eyelash_01" && _key != "Eyeshadow_01" && _key != "Blusher_01" && _key != "Facepaint_01") {
				PlayParticleSystemDragMoving (_type);
			}
		} else {
			if (operatingPs != null && operatingPs.isPlaying == true)
				operatingPs.Stop ();
		}

		return false;
	}

	/// <summary>
	/// Paint is saved on every release; scoring, particles and the wish check need a stroke that
	/// hit during this drag.
	/// </summary>
	protected bool OnBrushEnd(DragObject sender)
	{
		WJUtils.FindGameObjectByName(mBrush,"brush_1").GetComponent<TweenPosition>().enabled = true;

		string _type = mCurrentScrollItem.Template.Type;
		string _key = mCurrentScrollItem.Template.key;
		mDog.SavePaint (_type);
		SetDogColliderEnable(true);

		ChangeAnimationOnDragItemEnd (_type);
		if (mIsPanited) {
			mIsPanited = false;
			if (_key != "Eyelash_01" && _key != "Eyeshadow_01" && _key != "Blusher_01" && _key != "Facepaint_01") {
				CheckGameFinish (_key);
			}
			if (_key != "Eyelash_01" && _key != "Eyeshadow_01" && _key != "Blusher_01" && _key != "Facepaint_01") {
				PlayParticleSystemDragEnd (_type);	
			}
			WantBubbleSccusse (_key,_type);
		}
		return false;
	}

	/// <summary>
	/// Mirrors CheckCleanIconAble for the brush that went back, and also re-shows a regular item's
	/// icon that a drag-out had hidden.
	/// </summary>
	protected bool OnBrushReturn(DragObject sender)
	{
		string _type = mCurrentScrollItem.Template.Type;
		string _key = mCurrentScrollItem.Template.key;
		SetBrushFingerEnable(true);
		if (_key == "Eyelash_01" || _key == "Eyeshadow_01" || _key == "Blusher_01" || _key == "Facepaint_01") {
			mCurrentScrollItem.mIcon.enabled = false;
			mCurrentScrollItem.mIconClone.alpha = 0;
		} else {
			for (int i = 0; i < mCleanToolList.Count; i++) {
				mCleanToolList [i].mIcon.enabled = true;
			}
			if (!mCurrentScrollItem.mIcon.enabled) {
				mCurrentScrollItem.mIconClone.alpha = 0;
				mCurrentScrollItem.mIcon.enabled = true;
			}
		}
		return false;
	}

	/// <summary>
	/// After a reward the remembered item is selected again 0.5 s later and then forgotten.
	/// </summary>
	protected override void OnNotityGetFree(string getFreeLockKey, int rewarded)
	{ 
		WJUtils.UmengEvent ("watchVideo");
		string[] splits = getFreeLockKey.Split (new char[]{ '_' }); 
		if (mClikcLockItem != null) { 
			Schedule.scheduleOnce (this.gameObject, delegate {
				OnSelectedItem(mClikcLockItem); 
				mClikcLockItem = null;
			}, 0.5f);
		}
	}

	protected void OnGetFreeCloseVideo(string getFreeLockKey)
	{
		// A closed video forces the remembered item to Normal before selecting it.
		if (mClikcLockItem != null) {
			mClikcLockItem.CurState = ScrollItem.State.Normal; 
			OnSelectedItem (mClikcLockItem); 
			m_MakeUpScrollContainer.RefreshCurScrollList (); 
			mClikcLockItem = null; 
		}
	}

	/// <summary>
	/// A full in-app purchase flies 10000 coins from Screen_Center to the coin box. Either purchase
	/// unlocks the remembered item: it is set to Normal, the list refreshes and the item is
	/// selected.
	/// </summary>
	protected override void OnNotityStoreClose()
	{
		GameObject CoinsBox = WJUtils.FindGameObjectByNameInAllChildren(GameObject.Find("UI Root"), "CoinsBox");
		bool _ifAA = Common.IsInAppPurchased();
		if (CoinsBox != null && _ifAA) {
			GameObject coin = WJUtils.FindGameObjectByNameInAllChildren(CoinsBox,"coinsIcon");
			FlyCoins.CreateCoins(GameObject.Find("Screen_Center").transform.position,coin.transform.position,10000,Vector3.one,GameObject.Find("Screen_Center"),null,delegate {
				Singleton<GameProgressData>.Instance.SaveGet10000CoinsPurchasedAll(false);
			},"UI/Prefabs/FlyCoinsPurchased",true);
		}

		bool ifUnlockAllItems = Common.IsInAppPurchased()||Common.IsCosmeticPurchased();
		if (mClikcLockItem != null && ifUnlockAllItems) {
			Common.PlaySoundEffect ("general:008");
			mClikcLockItem.CurState = ScrollItem.State.Normal; 
			m_MakeUpScrollContainer.RefreshCurScrollList (); 
			OnSelectedItem (mClikcLockItem); 
			mClikcLockItem = null; 
		}
	}

	/// <summary>
	/// For seven named face parts, bakes the skinned mesh in its current pose into a new Mesh and
	/// assigns it to the part's MeshCollider, so painting and raycasts hit where the animated part
	/// now is. Each named child needs both components.
	/// </summary>
	protected void RefreshRoleMeshCollider()
	{
		string[] colliderNames = new string[] {"Eyeshadow_r","Eyeshadow_l","Eyelash_r","Eyelash_l","Blusher_r","Blusher_l","Facepaint"};
		GameObject role = mDog.gameObject;
		for (int i = 0; i < colliderNames.Length; i++) {
			GameObject colliderFather = WJUtils.FindGameObjectByNameInAllChildren(role,colliderNames[i]);
			MeshCollider tempCollider = colliderFather.GetComponent<MeshCollider>();
			SkinnedMeshRenderer skinned = colliderFather.GetComponent<SkinnedMeshRenderer>();
			Mesh m = new Mesh();
			skinned.BakeMesh(m);
			tempCollider.sharedMesh = m;
		}
	}

	/// <summary>
	/// Hiding the brush also stops its finger guide and resets each clean tool's icon sprite to its
	/// template icon.
	/// </summary>
	protected void IsBrushExist(bool isExist)
	{
		mBrush.SetActive(isExist);
		if (!isExist) {
			SetBrushFingerEnable(false);
			for (int i = 0; i < mCleanToolList.Count; i++) {
				mCleanToolList[i].mIcon.spriteName = ScrollItemTemplate.Tem(mCleanToolList[i].key).Icon;
			}
		}
		mIsBrushExist = isExist;
	}

	/// <summary>
	/// Locks dog interaction and the menu, counts achievements, then after the dog turns back plays
	/// the finish animation, sounds and particle. The particle is stopped 4 s later by
	/// StopGameFinishShowEffect, which moves on to the photo scene.
	/// </summary>
	protected void GameFinishShow()
	{
		if (mArrow.gameObject.activeSelf) {
			mArrow.gameObject.SetActive(false);
		}
		mDog.GetComponent<DragObject>().enabled = false;
		mDog.GetComponent<BoxCollider> ().enabled = false;
		mGameMenu.gameObject.SetActive(false);
		Achievement.AddAchievementItemCount ("Achi_08","Achievement_02");
		Achievement.AddAchievementItemCount ("Achi_07","Achievement_06");

		ResetDogLookAt(delegate {
			mBodyAnimatorCustom.Play("puppy_finish03", delegate {
				OnFinishAnimationCompleted();
			});
			Common.PlaySoundEffect("general:012");
			Common.PlaySoundEffect("000:003_1");
			ParticleSystem particle = Common.ShowParticles("Particles/general/general_Showtime03",UI_Root);
			// Named so StopGameFinishShowEffect can find it again.
			particle.name = "general_Showtime03";
			particle.Play();

			Invoke("StopGameFinishShowEffect",4f);

			Singleton<GameProgressData>.Instance.SaveTakePhotoStateDogKey(""+mDog.name);
			Singleton<GameProgressData>.Instance.SaveEnterPhotoSceneLastStete("MakeUp");
		});
	}

	protected void StopGameFinishShowEffect()
	{
		CancelInvoke("StopGameFinishShowEffect");
		ParticleSystem particle = WJUtils.FindComponent<ParticleSystem>(UI_Root,"general_Showtime03");
		particle.Stop();
		GoToPhotoScene();
	}

	protected void GoToPhotoScene()
	{
		CancelInvoke ("GoToPhotoScene");
		// Makeup is saved unless the dog reports IsAllFaceState.
		if (!mDog.IsAllFaceState) {
			mDog.SaveMakeUp();
		}
		GotoScene("Photo", "LoadingScene");
	}

	/// <summary>
	/// Plays only from SeatIdle or DressUpIdle, so a running special animation is never cut off.
	/// </summary>
	protected void OnPlayRandomAnimation ()
	{ 
		if (mBodyAnimatorCustom.IsPlaying ("SeatIdle") || mBodyAnimatorCustom.IsPlaying ("DressUpIdle")) {
			int r = WJUtils.RandomInt (3);
			string mAniName = specAniNames [r];
			mBodyAnimatorCustom.Play (mAniName, delegate {
				OnIdleAnimationGoBack ();
			});
		}
	}

	/// <summary>
	/// Rebakes colliders and returns to SeatIdle once the special animation ends.
	/// </summary>
	protected void OnIdleAnimationGoBack ()
	{
		RefreshRoleMeshCollider (); //优化mes效率
		if (!mBodyAnimatorCustom.IsPlaying ("SeatIdle"))
			mBodyAnimatorCustom.Play ("SeatIdle");
	}

	/// <summary>
	/// Unlike PlayMakeUpAnimator, plays regardless of the current state.
	/// </summary>
	protected void PlayMakeUpAnimatorForce ()
	{
		mBodyAnimatorCustom.Play ("puppy_spec02Dress", delegate {
			OnIdleAnimationGoBackWithName ();
		});
	}

	protected void PlayMakeUpAnimator ()
	{ 
		if (mBodyAnimatorCustom.IsPlaying ("SeatIdle") || mBodyAnimatorCustom.IsPlaying ("DressUpIdle")) {
			int r = WJUtils.RandomInt (3);
			mBodyAnimatorCustom.Play (makeUpName [r], delegate { //随机播放全身动画
				OnIdleAnimationGoBackWithName ();
			});
		}
	}

	protected void OnIdleAnimationGoBackWithName ()
	{
		RefreshRoleMeshCollider (); //优化mes效率
		if (!mBodyAnimatorCustom.IsPlaying ("SeatIdle"))
			mBodyAnimatorCustom.Play ("SeatIdle");
	}

	protected void OnFinishAnimationCompleted ()
	{
		if (!mBodyAnimatorCustom.IsPlaying ("SeatIdle"))
			mBodyAnimatorCustom.Play ("SeatIdle");
	}

	/// <summary>
	/// Adds 0.15 per new key, e.g. five keys give 0.75 and six give 0.9; before powder the bar is
	/// clamped to 0.9, so a seventh key makes progress 1.05 but the bar stays 0.9. Once the bar
	/// reads at least 0.7 before powder, the next button shows and its click handler is replaced,
	/// so it never holds two handlers.
	/// </summary>
	protected void CheckGameFinish (string scrollItemKey)
	{
		if (!mUsedScrollItemNameList.Contains (scrollItemKey)) {
			mUsedScrollItemNameList.Add (scrollItemKey);
			if (!mIsOkBtnShow) {
				progress += 0.15f;
				if (isEnteredPowder) {
					mHeartProgressBar.ChangeValue (Mathf.Clamp (progress, 0, 1));	
				} else {
					mHeartProgressBar.ChangeValue (Mathf.Clamp (progress, 0, 0.9f));		
				}
			}
			if (mHeartProgressBar.GetCurProgressBarValue () >= 0.7f && !isEnteredPowder) {
				Common.PlaySoundEffect("general:017");
				mNextButton.gameObject.SetActive(true);
				mNextButton.onClick.Clear();
				mNextButton.onClick.Add(new EventDelegate(() => EnterPowder()));
			}
		}
	}
	
	protected override void OnClickGoback ()
	{
		WJUtils.UmengEvent ("gameBackFree", new string[]{ "P003" });
		Common.PlaySoundEffect ("general:003");
		// Compares raw progress, not the bar: seven keys (1.05) leave at once even though the bar
		// shows 0.9; otherwise a confirm dialog appears and confirming zeroes the coin reward.
		if (progress > 0.95f) {
			base.OnClickGoback ();
		} else {
			PromptBoard.ShowDialog ("home_003", delegate() {
				MainScene.getCoin = 0;
				base.OnClickGoback ();
			});
		}
	}

	/**
	/*unitySnaptShot相关
	**/
	protected override void OnNotifySnapshotBefore ()
	{
		// The arrow is paused and hidden before a snapshot and its tween resumed after.
		base.OnNotifySnapshotBefore ();
		mArrowAni.GetComponent<ArrowTweenAni> ().ArrowPauseTween ();
		mArrowAni.GetComponent<ArrowTweenAni> ().HideArrow ();
	}
	
	protected override void OnNotifySnapshotAfter ()
	{
		base.OnNotifySnapshotAfter ();
		mArrowAni.GetComponent<ArrowTweenAni> ().ArrowResumeTween ();
	}
	/// <summary>
	/// 进入撒粉
	/// </summary>
	protected void EnterPowder ()
	{
		isEnteredPowder = true;
		mNextButton.gameObject.SetActive(false);
		ScrollContainerMoveOut(delegate () {
			m_MakeUpScrollContainer.gameObject.SetActive(false);
			PowderBrushEnter();
		});
	}

	/// <summary>
	/// The brush starts 300 units right and slides back over 0.6 s with its collider off, then bobs
	/// and shows its finger guide.
	/// </summary>
	protected void PowderBrushEnter()
	{
		ResetDogLookAt();
		mPowderBrush.GetComponent<BoxCollider>().enabled = false;
		Vector3 pos = mPowderBrush.transform.localPosition;
		mPowderBrush.transform.localPosition = pos + new Vector3(300,0,0);
		mPowderBrush.SetActive(true);
		Common.PlaySoundEffect("general:013");
		mPowderBrush.transform.DOLocalMove(pos,0.6f).OnComplete(delegate {
			mPowderBrush.GetComponent<TweenPosition>().enabled = true;
			mPowderBrush.GetComponent<BoxCollider>().enabled = true;
			SetPowderFingerEnable(true);
		});
	}

	protected bool OnPowderBrushBegin(DragObject sender)
	{
		Common.PlaySoundEffect("general:005");
		SetPowderFingerEnable(false);
		// The contact timer restarts with every grab.
		mIsPowderBrushMoved = false;
		string _type = "Powder";
		ChangeAnimationOnDragItemBegin(_type);
		sender.GetComponent<TweenPosition>().enabled = false;
		SetDogColliderEnable(false);
		return false;
	}

	/// <summary>
	/// Tilts the brush toward the dog's head and times contact. x is how far the brush is above the
	/// head and y how far the head is right of it, in screen pixels. If x is in (-20,50) or y in
	/// (-50,50), both are clamped and used as the angle, e.g. 30 above and 80 right gives
	/// Euler(30,-50,0); otherwise y below -60 or above 60 tilts 47 or -47 on Z, and anything else
	/// leaves it.
	/// </summary>
	protected bool OnPowderBrushMoving(DragObject sender, Vector2 delta)
	{
		Vector3 pos = sender.transform.position;
		pos = UICamera.mainCamera.WorldToScreenPoint(pos);
		
		Vector3 headPos =  mDogHead.transform.position;
		Vector3 powderBrushPos = sender.transform.position;

		Vector3 finalAngle = Vector3.zero;
		headPos = Camera.main.WorldToScreenPoint (headPos);
		powderBrushPos = UICamera.mainCamera.WorldToScreenPoint (powderBrushPos);
		finalAngle.x = powderBrushPos.y - headPos.y;
		finalAngle.y = headPos.x - powderBrushPos.x;
		if (finalAngle.x > -20 && finalAngle.x < 50 || finalAngle.y > -50 && finalAngle.y < 50) {
			finalAngle.x = finalAngle.x < -20 ? -20 : finalAngle.x;
			finalAngle.x = finalAngle.x > 50 ? 50 : finalAngle.x;
			finalAngle.y = finalAngle.y < -50 ? -50 : finalAngle.y;
			finalAngle.y = finalAngle.y > 50 ? 50 : finalAngle.y;

			HOTween.Kill(sender.transform);
			HOTween.To (sender.transform, 0.5f, "localRotation", Quaternion.Euler ( finalAngle ));
		}else if(finalAngle.y < -60){
			HOTween.Kill(sender.transform);
			HOTween.To (sender.transform, 0.5f, "localRotation", Quaternion.Euler (new Vector3(0f,0f,47f )));
		} else if(finalAngle.y > 60){
			HOTween.Kill(sender.transform);
			HOTween.To (sender.transform, 0.5f, "localRotation", Quaternion.Euler (new Vector3(0f,0f,-47f )));
		}
		Vector3 collisionPos = WJUtils.FindGameObjectByName(sender.gameObject, "Collision").transform.position;

		RaycastHit _hit;
		Ray _ray = Camera.main.ScreenPointToRay (UICamera.mainCamera.WorldToScreenPoint (collisionPos));
		// Any collider under the P003Dog counts as contact. The timer starts at the first contact
		// of this drag and is not reset when contact is lost, so the drag ends the phase once more
		// than 2 s have passed since then.
		if (Physics.Raycast (_ray, out _hit)) {
			if (_hit.collider.GetComponentInParent<P003Dog>() != null) {
				if (!Common.IsPlaySoundEffect ("003:005")) {
					Common.PlaySoundEffect ("003:005");
				}
				if (!mIsPowderBrushMoved) {
					mCurTime = Time.time;
					mIsPowderBrushMoved = true;
				}
				if (Time.time - mCurTime > 2f && mIsPowderBrushMoved) {
					mIsPowderFinish = true;
				}
				ParticleSystem particle = WJUtils.FindComponent<ParticleSystem>(sender.gameObject, "P003_Powder");
				if (!particle.isPlaying) {
				particle.Play();}
			}
		}
		
		if (mIsPowderFinish) {
			if (Common.IsPlaySoundEffect ("003:005")) {
				Common.StopSoundEffect ("003:005");
			}
			// Finishing releases the press, stops the finger guide and runs the finish flow; the
			// brush's GameObject name is scored as one more key.
			sender.SetPressFlase();
			SetPowderFingerEnable(false);
			sender.GetComponent<TweenPosition>().enabled = false;
			OnClickPowderNextButton();
			CheckGameFinish(sender.gameObject.name);
		}
		return false;
	}

	/// <summary>
	/// Stops the powder sound and particle and resumes bob and finger guide, unless powder is
	/// finished, where both stay off.
	/// </summary>
	protected bool OnPowderBrushEnd(DragObject sender)
	{
		if (Common.IsPlaySoundEffect ("003:005")) {
			Common.StopSoundEffect ("003:005");
		}
		SetPowderFingerEnable(true);
		string _type = "Powder";
		ChangeAnimationOnDragItemEnd(_type);
		SetDogColliderEnable(true);
		sender.GetComponent<TweenPosition> ().enabled = true;
		ParticleSystem particle = WJUtils.FindComponent<ParticleSystem>(sender.gameObject, "P003_Powder");
		if (particle.isPlaying) {
			particle.Stop ();
		}
		if (mIsPowderFinish) {
			SetPowderFingerEnable(false);
			sender.GetComponent<TweenPosition>().enabled = false;
			return true;
		}
		return false;
	}

	protected bool OnPowderBrushReturn(DragObject sender)
	{
		if (mIsPowderFinish) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Starts the finish show, then drops the powder brush 768 units over 0.8 s and hides it.
	/// </summary>
	protected void OnClickPowderNextButton()
	{
		GameFinishShow();
		mNextButton.gameObject.SetActive(false);
		SetSceneTouchEnable(false);
		mPowderBrush.transform.DOLocalMoveY(mPowderBrush.transform.localPosition.y - 768,0.8f).OnComplete(delegate {
			mPowderBrush.gameObject.SetActive(false);
		});
	}

	/// <summary>
	/// Loops the type's sound if not already playing and uses the particle under the brush; only
	/// the four brush types set operatingPs here.
	/// </summary>
	protected void PlayParticleSystemDragMoving(string itemType)
	{
		if (itemType == "Eyelash") {
			if (!Common.IsPlaySoundEffect ("003:001")) {
				Common.PlaySoundEffect ("003:001");
			}
			operatingPs = WJUtils.FindComponent<ParticleSystem> (mBrush, "P003_operating");
		} else if (itemType == "FacePaint") {
			if (!Common.IsPlaySoundEffect ("003:002")) {
				Common.PlaySoundEffect ("003:002");
			}
			operatingPs = WJUtils.FindComponent<ParticleSystem> (mBrush, "P003_operating");
		} else if (itemType == "EyeShadow") {
			if (!Common.IsPlaySoundEffect ("003:003")) {
				Common.PlaySoundEffect ("003:003");
			}
			operatingPs = WJUtils.FindComponent<ParticleSystem> (mBrush, "P003_operating");
		} else if (itemType == "Blusher") {
			if (!Common.IsPlaySoundEffect ("003:004")) {
				Common.PlaySoundEffect ("003:004");
			}
			operatingPs = WJUtils.FindComponent<ParticleSystem> (mBrush, "P003_operating");
		}
		operatingPs.gameObject.SetActive (true);
			if (operatingPs.isPlaying == false) {
				operatingPs.Play ();
			}
	}

	/// <summary>
	/// Stops all four brush sounds and the brush particle. Eye and suit types then spawn a 3 s
	/// particle on that part; the four brush types get nothing more.
	/// </summary>
	protected void PlayParticleSystemDragEnd(string itemType)
	{
		if (Common.IsPlaySoundEffect ("003:001")) {
			Common.StopSoundEffect ("003:001");
		}
		if (Common.IsPlaySoundEffect ("003:002")) {
			Common.StopSoundEffect ("003:002");
		}
		if (Common.IsPlaySoundEffect ("003:003")) {
			Common.StopSoundEffect ("003:003");
		}
		if (Common.IsPlaySoundEffect ("003:004")) {
			Common.StopSoundEffect ("003:004");
		}
		if (operatingPs != null && operatingPs.isPlaying == true) {
			operatingPs.Stop ();
		}
		if (operatingPs != null) {
			operatingPs.gameObject.SetActive (false);
		}
		if (itemType == "Eyelash" || itemType == "EyeShadow" || itemType == "Blusher" || itemType == "FacePaint") {
		} else if (itemType == Dog.E_DressUpType.EyeColors_EyeLeft.ToString ()) {
			ParticleSystem particle = Common.ShowParticles("Particles/P003_Makeup/P003_eye",WJUtils.FindGameObjectByNameInAllChildren(mDog.gameObject,"Eyes_l").gameObject,3f);
			particle.Play();
			Vector3 tempVar1 = WJUtils.FindGameObjectByNameInAllChildren(mDog.gameObject,"Eyes_l").transform.position;
			// Eye particles are pulled to z -0.2.
			tempVar1.z = -0.2f;
			particle.transform.position =tempVar1;
			if (!Common.IsPlaySoundEffect ("general:011")) {
				Common.PlaySoundEffect ("general:011");
			}
		} else if (itemType == Dog.E_DressUpType.EyeColors_EyeRight.ToString ()) {
			ParticleSystem particle2 = Common.ShowParticles("Particles/P003_Makeup/P003_eye",WJUtils.FindGameObjectByNameInAllChildren(mDog.gameObject,"Eyes_r"),3f);
			particle2.Play();
			Vector3 tempVar3 = WJUtils.FindGameObjectByNameInAllChildren(mDog.gameObject,"Eyes_r").transform.position;
			tempVar3.z = -0.2f;
			particle2.transform.position =tempVar3;
			if (!Common.IsPlaySoundEffect ("general:011")) {
				Common.PlaySoundEffect ("general:011");
			}
		} else if (itemType == "MakeSuit") {
			ParticleSystem particle = Common.ShowParticles("Particles/P003_Makeup/P003_face",WJUtils.FindGameObjectByNameInAllChildren(mDog.gameObject,"Face").gameObject,3f);
			particle.Play();
			Vector3 tempVar3 = WJUtils.FindGameObjectByNameInAllChildren(mDog.gameObject,"Face").transform.position;
			particle.transform.position =tempVar3;
			if (!Common.IsPlaySoundEffect ("general:011")) {
				Common.PlaySoundEffect ("general:011");
			}
		}
	}

	protected void SetDogColliderEnable (bool enabled)
	{
		// Uses whichever Collider component GetComponent returns on the dog.
		mDog.GetComponent<Collider> ().enabled = enabled;
	}

	protected void OnClickResetBtn ()
	{
		StartCoroutine (ResetMakeUp ());
	}

	/// <summary>
	/// Clears makeup and puts back default keys for the dress types whose enum values are 7 to 12;
	/// each step runs as a coroutine one frame later, the clear started first.
	/// </summary>
	protected void RecoverMakeUp ()
	{
		StartCoroutine (ClearMakeUp ());
		for (int i = 7; i < 13; i++) {
			Dog.E_DressUpType _dressType = (Dog.E_DressUpType)i;
			StartCoroutine (RecoverMakeUp (_dressType));
		}
	}

	IEnumerator ResetMakeUp ()
	{
		yield return null;
		mDog.ResetmakeUp ();
	}

	IEnumerator ClearMakeUp ()
	{
		yield return null;
		mDog.ClearMakeUp (mDog.DogIndexKey);
	}

	IEnumerator RecoverMakeUp (Dog.E_DressUpType dressType)
	{
		yield return null;
		// The dictionary indexer throws if a dress type has no default entry.
		string makeupKey = InitStaticDic.mDMakeUpRecoverDic[dressType.ToString ()];
		mDog.PutOnMakeUp (dressType, makeupKey, false);
	}

	/**
	/*FingerTip 引导手指抬起移动落下循环  
	**/
	/// <summary>
	/// 设置刷子手指教程可用性
	/// </summary>
	/// <param name="isEnable">If set to <c>true</c> is enable.</param>
	protected void SetBrushFingerEnable(bool isEnable)
	{
		if (isEnable) {
			brushFinger.SetActive (false);
			mTargetFingerPosObj = WJUtils.FindGameObjectByNameInAllChildren(mDog.gameObject, "Face");
			Vector3 fingerEndPos = Camera.main.WorldToScreenPoint(mTargetFingerPosObj.transform.position);  //target世界坐标转屏幕坐标
			fingerEndPos = UICamera.mainCamera.ScreenToWorldPoint(fingerEndPos);  //屏幕坐标转UI世界坐标
			fingerEndPos.z = brushFingerOriginPos.z;
			
			DOTween.Kill(brushFinger,false);

			Sequence seq = DOTween.Sequence ();
			seq.AppendInterval(3f);
			seq.AppendCallback(delegate {
				brushFinger.SetActive(true);
			});
			seq.Append(brushFinger.transform.DOMove(fingerEndPos, 2.5f)).SetEase(Ease.InOutSine);
			seq.AppendCallback(delegate {
				brushFinger.SetActive(false);
				brushFinger.transform.position = brushFingerOriginPos;
			});
			seq.AppendInterval(0.3f);
			seq.AppendCallback(delegate {
				brushFinger.SetActive(true);
			});
			seq.Append(brushFinger.transform.DOMove(fingerEndPos, 2.5f)).SetEase(Ease.InOutSine);
			seq.AppendCallback(delegate {
				brushFinger.SetActive(false);
				brushFinger.transform.position = brushFingerOriginPos;
			});
			seq.AppendInterval(0.3f);
			seq.AppendCallback(delegate {
				brushFinger.SetActive(true);
			});
			seq.Append(brushFinger.transform.DOMove(fingerEndPos, 2.5f)).SetEase(Ease.InOutSine);
			seq.AppendCallback(delegate {
				brushFinger.SetActive(false);
				brushFinger.transform.position = brushFingerOriginPos;
			});
			seq.AppendInterval(0.3f);
			seq.SetLoops(-1);
			seq.SetId(brushFinger);
		} else {
			brushFinger.SetActive(false);
			DOTween.Kill(brushFinger,false);
			brushFinger.transform.position = brushFingerOriginPos;
		}
	}

	/// <summary>
	/// 设置粉刷手指教程可用性
	/// </summary>
	/// <param name="isEnable">If set to <c>true</c> is enable.</param>
	protected void SetPowderFingerEnable(bool isEnable)
	{
		if (isEnable) {
			powderFinger.SetActive (false);
			mTargetFingerPosObj = WJUtils.FindGameObjectByNameInAllChildren(mDog.gameObject, "Face");
			Vector3 fingerEndPos = Camera.main.WorldToScreenPoint(mTargetFingerPosObj.transform.position);  //target世界坐标转屏幕坐标
			fingerEndPos = UICamera.mainCamera.ScreenToWorldPoint(fingerEndPos);  //屏幕坐标转UI世界坐标
			fingerEndPos.z = powderFingerOriginPos.z;
			
			DOTween.Kill(powderFinger,false);
			
			Sequence seq = DOTween.Sequence ();
			seq.AppendInterval(3f);
			seq.AppendCallback(delegate {
				powderFinger.SetActive(true);
			});
			seq.Append(powderFinger.transform.DOMove(fingerEndPos, 2.5f)).SetEase(Ease.InOutSine);
			seq.AppendCallback(delegate {
				powderFinger.SetActive(false);
				powderFinger.transform.position = powderFingerOriginPos;
			});
			seq.AppendInterval(0.3f);
			seq.AppendCallback(delegate {
				powderFinger.SetActive(true);
			});
			seq.Append(powderFinger.transform.DOMove(fingerEndPos, 2.5f)).SetEase(Ease.InOutSine);
			seq.AppendCallback(delegate {
				powderFinger.SetActive(false);
				powderFinger.transform.position = powderFingerOriginPos;
			});
			seq.AppendInterval(0.3f);
			seq.AppendCallback(delegate {
				powderFinger.SetActive(true);
			});
			seq.Append(powderFinger.transform.DOMove(fingerEndPos, 2.5f)).SetEase(Ease.InOutSine);
			seq.AppendCallback(delegate {
				powderFinger.SetActive(false);
				powderFinger.transform.position = powderFingerOriginPos;
			});
			seq.AppendInterval(0.3f);
			seq.SetLoops(-1);
			seq.SetId(powderFinger);
		} else {
			powderFinger.SetActive(false);
			DOTween.Kill(powderFinger,false);
			powderFinger.transform.position = powderFingerOriginPos;
		}
	}
}
