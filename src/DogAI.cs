/*
 * Moves one customer dog through a grooming visit. A NavMeshAgent walks it between MainScene
 * points, DOTween hops, turns and slides it into each station, and Animator integer parameters
 * choose its animation. The walk and pay exits come from animator state behaviours wired in
 * SuperAwake, and they pick the next step from CurDogState, so ChangeState must run before the
 * walk that should end in that state. ChangeState also records the dog's Index in GameProgressData
 * and clears the record of the old state. A speech bubble under the head bone shows tips, and
 * clicks on the dog and on the bubble come out as OnBeCalled and OnSelected.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using TORVILOR;
using UnityEngine;
using UnityEngine.AI;

public class DogAI : MonoBehaviour
{
	/// <summary>
	/// Values double as list indices: Nail (3) and Spa (4) index jumpPointList and pointList, and
	/// Pay (7) indexes pointList as the pay spot, so reordering the values sends the dog to other
	/// points.
	/// </summary>
	public enum E_DogState
	{
		none = 0,
		Await = 1,
		WaitChoose = 2,
		Nail = 3,
		Spa = 4,
		DressUp = 5,
		MakeUp = 6,
		Pay = 7,
		EndState = 8,
	}

	/// <summary>
	/// Cast to int and written to the Animator's State parameter by SetAnimatorState.
	/// </summary>
	public enum E_DogAniType
	{
		eNone = 0,
		GateWaitState = 1,
		WalkState = 2,
		SeatWaitState = 3,
		JumpState = 4,
		PayState = 5,
		DressUpState = 6,
		DragState = 7,
		SitState = 8,
		TakePhotoState = 9,
	}

	public delegate void EventDogAI(DogAI sender);

	public static int s_CurrentTipsCount = 0;
	public static int s_MaxTipsCount = 1;

	/// <summary>
	/// Backing field for Index, which ChangeState writes as a string key into GameProgressData.
	/// </summary>
	protected int km = 0;

	/// <summary>
	/// Landing point of the current hop onto a station, set in OnWalkExit and read by its tween
	/// callback.
	/// </summary>
	protected Vector3 jumpPos = Vector3.zero;

	protected DogAI.E_DogState curDogState;

	protected NavMeshAgent m_Agent;
	
	protected NavMeshObstacle mObstacle;
	
	protected StagePerformer mStage;

	protected bool mCallObjShowed = false;

	protected Animator mAnimator;

	protected MainTouchEventDelegate mDialogTips;

	/// <summary>
	/// Name of the last tip shown, other than the waiting icon; ShowCallObject acts only while it
	/// is null, and HideTips leaves it set.
	/// </summary>
	protected string mCurTip = null;

	protected bool tipsShow = false;

	protected bool canComeInScene = false;

	public bool isRandomAni = true;

	public int isP006Dog = -1;

	protected bool canRandomSeat = true;
	/// <summary>
	/// Set by the first DoPay call and not cleared here, so coins fly at most once per dog.
	/// </summary>
	private bool playCoin = false;

	public MainScene MainScene_ { get; set; }

	public StagePerformer Stage
	{
		get { return mStage; }
	}

	public Vector3 DestPos { get; set; }

	public NavMeshAgent Agent
	{
		get { return m_Agent; }
	}

	public Animator DogAnimator
	{
		get { return mAnimator; }
	}
	
	public DogAI.E_DogState CurDogState
	{
		get { return curDogState; }
		set { curDogState = value; }
	}

	public int Index
	{
		get { return km; }
		set { km = value; }
	}

	public event EventDogAI OnSelected;
	public event EventDogAI OnBeCalled;
	public event EventDogAI OnDestroyRemove;
	public event EventDogAI OnDogAIWalkInStopDiatance;

	public Animator MAnimator
	{
		get { return this.mAnimator; }
	}

	public bool TipsShow
	{
		get { return this.tipsShow; }
	}

	public bool CanComeInScene
	{
		set { canComeInScene = value; }
		get { return canComeInScene; }
	}

	public bool CanRandomSeat
	{
		set { canRandomSeat = value; }
		get { return canRandomSeat; }
	}

	public void SetMainScene(MainScene item)
	{
		MainScene_ = item;
	}

	public bool IsCallObjShowed()
	{
		return mCallObjShowed;
	}

	/// <summary>
	/// Unity's Awake and Start forward to virtual hooks, so a derived dog can extend its setup.
	/// </summary>
	protected void Awake()
	{
		SuperAwake();
	}

	protected void Start()
	{
		SuperStart();
	}

	/// <summary>
	/// The controller must carry each of these state behaviours. Each one gets this dog through
	/// SetDog so its events can report it, and the walk, jump and pay events route back into this
	/// class.
	/// </summary>
	protected virtual void SuperAwake()
	{
		this.m_Agent = this.gameObject.transform.GetComponent<NavMeshAgent>();
		mAnimator = GetComponent<Animator>();
		mAnimator.GetBehaviour<WalkState_DogAnimator>().SetDog(this);
		mAnimator.GetBehaviour<WalkState_DogAnimator>().OnWalkStateInStopDistance += OnWalkInStopDistance;
		mAnimator.GetBehaviour<WalkState_DogAnimator>().OnWalkStateUpdate += OnWalkUpdate;
		mAnimator.GetBehaviour<WalkState_DogAnimator>().OnWalkStateExit += OnWalkExit;
		mAnimator.GetBehaviour<SeatWaitState_DogAnimator>().SetDog(this);
		mAnimator.GetBehaviour<JumpState_DogAnimator>().SetDog(this);
		mAnimator.GetBehaviour<JumpState_DogAnimator>().OnJumpStateEnter += OnJumpEnter;
		mAnimator.GetBehaviour<JumpState_DogAnimator>().OnJumpStateUpdate += OnJumpUpdate;
		mAnimator.GetBehaviour<JumpState_DogAnimator>().OnJumpStateExit += OnJumpExit;
		mAnimator.GetBehaviour<SitState_DogAnimator>().SetDog(this);
		mAnimator.GetBehaviour<TakePhotoState_DogAnimator>().SetDog(this);
		PayState_DogAnimator payState = mAnimator.GetBehaviour<PayState_DogAnimator>();
		payState.SetDog(this);
		payState.OnPayStateExit += OnPayExit;
		InitTips();
	}
	
	protected virtual void SuperStart()
	{
		// Touch hookup and the first gate-wait animation run in Start, after the Awake setup.
		InitTouch();
		InitStage();
	}

	protected void InitTouch()
	{
		// Needs a MainTouchEventDelegate on the same object; a click on the dog raises OnBeCalled.
		MainTouchEventDelegate touchEvent = gameObject.GetComponent<MainTouchEventDelegate>();
		touchEvent.OnClick += OnClickSelf;
	}
	
	protected void InitTips()
	{
		// The bubble is created under the head bone so it follows the dog, and it stays inactive
		// with its collider off until ShowTips.
		GameObject head = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Bip01_Head");
		GameObject tips = WJUtils.InstantiatePrefab("Entities/Items/Prefab/DialogBoxTips", head);
		mDialogTips = tips.GetComponent<MainTouchEventDelegate>();
		mDialogTips.OnClick += OnClickTips;
		mDialogTips.GetComponent<BoxCollider>().enabled = false;
		mDialogTips.transform.localScale = Vector3.zero * 0.01f;
		mDialogTips.gameObject.SetActive(false);
	}
	
	protected void InitStage()
	{
		SetAnimatorState(DogAI.E_DogAniType.GateWaitState);
	}

	/// <summary>
	/// Heads for the world origin at the dog's own height and slows near it: a dog at (1, y, 1) is
	/// about 1.41 away, which is under 2, so its speed is 0.5.
	/// </summary>
	protected void AgentGotoDestion(int index)
	{
		Vector3 target = Vector3.zero;
		target.y = transform.position.y;
		if ((transform.position - target).magnitude < 2f)
		{
			m_Agent.speed = 0.5f;
		}
		else
		{
			m_Agent.speed = 1f;
		}
		SetDestination(target);
	}

	protected void OnClickSelf()
	{
		if (OnBeCalled != null)
		{
			OnBeCalled(this);
		}
	}

	protected void OnDoubleClickSelf() { }

	protected void OnClickTips()
	{
		if (OnSelected != null)
		{
			OnSelected(this);
		}
	}

	protected void OnWalkInStopDistance(DogAI sender)
	{
		if (OnDogAIWalkInStopDiatance != null)
		{
			OnDogAIWalkInStopDiatance(sender);
		}
	}

	/// <summary>
	/// Runs on every walk update; once the dog is leaving (EndState), it keeps aiming at
	/// pointList[0] with a fast turn rate.
	/// </summary>
	protected void OnWalkUpdate(DogAI sender)
	{
		DogAI.E_DogState state = sender.CurDogState;
		if (state == DogAI.E_DogState.EndState)
		{
			Agent.SetDestination(MainScene_.pointList[0]);
			Agent.angularSpeed = 720;
		}
	}

	/// <summary>
	/// Acts when the walk animation state is left, and chooses what happens next from the state
	/// that was set before the walk began.
	/// </summary>
	protected virtual void OnWalkExit(DogAI sender)
	{
		DogAI.E_DogState state = sender.CurDogState;
		if (state == E_DogState.WaitChoose || state == E_DogState.Await)
		{
			// Await always stops the gate particles; WaitChoose stops them only if they are still
			// playing.
			if (state == DogAI.E_DogState.Await) MainScene_.gateParticle.Stop();
			else if (MainScene_.gateParticle.isPlaying) MainScene_.gateParticle.Stop();
			sender.SetAnimatorState(DogAI.E_DogAniType.SeatWaitState);
			if (GameProgressData.IsGuide() && !MainScene.havePlayAR)
			{
				// Integer Range leaves out its upper bound, so the index is 2 or 3; the guide
				// starts from the tip's callback, 0.8 s after the bubble begins to pop in.
				sender.SetAnimatorState(DogAI.E_DogAniType.SeatWaitState, UnityEngine.Random.Range(2, 4));//AnimationIndex
				if (!Common.IsPlaySoundEffect("000:003")) Common.PlaySoundEffect("000:003");
				sender.ShowTips("P002", delegate {
					MainScene_.StartGuide();
				});
			}
		}
		else if (state == E_DogState.Nail || state == E_DogState.Spa)
		{
			Debug.Log("Jump Enter:--------" + state);
			Vector3 dogPos = sender.transform.position;
			// The agent is switched off so it does not drive the transform during the tweened hop;
			// the landing point is jumpPointList[3] or [4], by state.
			sender.Agent.enabled = false;
			//查找点
			jumpPos = MainScene_.jumpPointList[(int)state].transform.position;
			
			// Hop apex is halfway between dog and station and 0.2 above the landing height: from
			// (0,0,0) to (2,1,0) it is (1,1.2,0), and the two 0.5 s tweens make a 1 s hop.
			Vector3 middlePos = (dogPos + jumpPos) / 2.0f;
			middlePos.y = jumpPos.y + 0.2f;
			
			sender.SetAnimatorState(DogAI.E_DogAniType.JumpState);
			sender.transform.DOMove(middlePos, 0.5f).OnComplete(() => {
				sender.transform.DOMove(jumpPos, 0.5f).OnComplete(() => {
					if (!Common.IsPlaySoundEffect("000:005")) Common.PlaySoundEffect("000:005");
					MainScene.canShowTipWait = true;
					sender.canComeInScene = true;
					sender.SetAnimatorState(DogAI.E_DogAniType.SeatWaitState, 100);
					AdjustAngle(sender);
				});
			});
		}
		else if(state == E_DogState.DressUp || state == E_DogState.MakeUp)
		{
			MainScene.canShowTipWait = true;
			sender.canComeInScene = true;
			sender.SetAnimatorState(DogAI.E_DogAniType.SeatWaitState, 100);
			AdjustAngle(sender);
		}
		else if (state == E_DogState.Pay)
		{
			sender.SetAnimatorState(DogAI.E_DogAniType.SeatWaitState, 100);
			AdjustAngle(sender);
		}
		else if (state == E_DogState.EndState)
		{
			// Listeners are told of the removal before the dog is destroyed.
			if (OnDestroyRemove != null)
			{
				OnDestroyRemove(sender);
			}
			UnityEngine.Object.Destroy(sender.gameObject);
		}
		// Nail, Spa, DressUp and MakeUp release the camera follow target once the dog arrives.
		if (state > E_DogState.WaitChoose && state < E_DogState.Pay)
			MainScene_.SetCameraFollowTargte(null);
	}

	/// <summary>
	/// Settles the dog at its station. Each state turns to a fixed Y angle, and DressUp, MakeUp and
	/// Pay also slide to pointList 5, 6 or 7 over the same time. At the end of the turn the dog
	/// sits, its collider comes on and its tip shows; for Pay it plays the pay animation, turns the
	/// agent back on and pays.
	/// </summary>
	protected void AdjustAngle(DogAI sender)
	{
		if (sender.CurDogState == E_DogState.Nail)
		{
			sender.Agent.enabled = false;
			sender.transform.DOLocalRotate(new Vector3(0, -38, 0), 0.5f, RotateMode.Fast).OnComplete (() => {
				sender.SetAnimatorState(DogAI.E_DogAniType.SitState);
				sender.ShowTips();
				sender.GetComponent<BoxCollider>().enabled = true;
			});
		}
		else if (sender.CurDogState == E_DogState.Spa)
		{
			sender.Agent.enabled = false;
			sender.transform.DOLocalRotate(new Vector3(0, 0, 0), 0.5f, RotateMode.Fast).OnComplete (() => {
				sender.SetAnimatorState(DogAI.E_DogAniType.SitState);
				sender.ShowTips();
				sender.GetComponent<BoxCollider>().enabled = true;
			});
		}
		else if (sender.CurDogState == E_DogState.DressUp)
		{
			sender.Agent.enabled = false;
			sender.transform.DOLocalRotate(new Vector3(0, 19, 0), 1.0f, RotateMode.Fast).OnComplete (() => {
				sender.SetAnimatorState(DogAI.E_DogAniType.SitState);
				sender.GetComponent<BoxCollider>().enabled = true;
				sender.ShowTips();
				// In guide mode the finger hint appears only at the dress-up station, once the dog
				// is seated.
				if (GameProgressData.IsGuide()) {
					MainScene_.FingerGuide.SetActive(true);
				}
			});
			sender.transform.DOMove(MainScene_.pointList[5], 1, false).SetEase(Ease.OutSine);
		}
		else if (sender.CurDogState == E_DogState.MakeUp)
		{
			sender.Agent.enabled = false;
			sender.transform.DOLocalRotate(new Vector3(0, 23, 0), 1.0f, RotateMode.Fast).OnComplete (() => {
				sender.SetAnimatorState(DogAI.E_DogAniType.SitState);
				sender.GetComponent<BoxCollider>().enabled = true;
				sender.ShowTips();
			});
			sender.transform.DOMove(MainScene_.pointList[6], 1, false).SetEase(Ease.OutSine);
		}
		else if (sender.CurDogState == E_DogState.Pay)
		{
			sender.transform.DOLocalRotate(new Vector3(0, 65, 0), 1.5f, RotateMode.Fast).OnComplete (() => {
				sender.SetAnimatorState(DogAI.E_DogAniType.PayState);
				sender.Agent.enabled = true;
				DoPay();
			});
			sender.transform.DOMove(MainScene_.pointList[7], 1.5f, false).SetEase(Ease.OutSine);
		}
	}

	protected void DoPay()
	{
		if (playCoin) return;
		playCoin = true;
		// Both ends are mapped from the main camera's screen space into the UI camera's world
		// space, with z flattened to 0. When the coins land, scene touch comes back and the camera
		// follows sceneBuildingList[1].
		Vector3 posStart = gameObject.transform.position;
		Vector3 posEnd = MainScene_.cash_register.transform.position;
		posStart = Camera.main.WorldToScreenPoint(posStart);
		posStart = UICamera.mainCamera.ScreenToWorldPoint(posStart);
		posStart.z = 0;
		posEnd = Camera.main.WorldToScreenPoint(posEnd);
		posEnd = UICamera.mainCamera.ScreenToWorldPoint(posEnd);
		posEnd.z = 0;
		FlyCoins.CreateCoins(posStart, posEnd, 0, Vector3.one, GameObject.Find("UI Root"), delegate {
			MainScene_.SetSceneTouchEnable(true);
			MainScene_.SetCameraFollowTargte(MainScene_.sceneBuildingList[1]);
		}, null, "UI/Prefabs/FlyCoins", false);
		// Register and particle feedback start at once, not when the coins land.
		MainScene_.OnClickCash(MainScene_.cash_register.gameObject);
		MainScene_.PlayCashParticles();
	}

	protected void OnJumpEnter(DogAI sender)
	{
	}

	protected void OnJumpUpdate(DogAI sender)
	{
	}

	protected void OnJumpExit(DogAI sender)
	{
	}
	
	/// <summary>
	/// Ends the visit: the dog walks back to pointList[0] in EndState, and the next walk exit
	/// destroys it. Its sound plays only when neither of the two checked effects is already
	/// playing.
	/// </summary>
	protected void OnPayExit(DogAI sender)
	{
		sender.SetDestination(MainScene_.pointList[0]);
		sender.SetAnimatorState(DogAI.E_DogAniType.WalkState);
		ChangeState(DogAI.E_DogState.EndState);
		if (!Common.IsPlaySoundEffect("000:014") && !Common.IsPlaySoundEffect("000:020"))
			Common.PlaySoundEffect("000:014");
		if (Common.IsPlaySoundEffect("000:019"))
			Common.StopSoundEffect("000:019");
	}

	/// <summary>
	/// The collider goes off first, so the dog can't be clicked while it leaves. DressUp and MakeUp
	/// walk straight to the pay spot if their station has coins and otherwise go to OnPayExit. Nail
	/// and Spa first hop down to pointList 3 or 4, then walk to pay or out.
	/// </summary>
	public void GoToPay()
	{
		this.gameObject.GetComponent<BoxCollider>().enabled = false;
		if (curDogState == E_DogState.MakeUp || curDogState == E_DogState.DressUp)
		{
			MainScene_.SetCameraFollowTargte(this.gameObject);
			Agent.enabled = true;
			if (curDogState == DogAI.E_DogState.MakeUp ? GameProgressData.makeupHaveCoin : GameProgressData.dressHaveCoin)
			{
				ChangeState(E_DogState.Pay);
				// curDogState is already Pay here, so this is pointList[7].
				SetDestination(MainScene_.pointList[(int)curDogState]);
				SetAnimatorState(E_DogAniType.WalkState);
			}
			else
			{
				OnPayExit(this);
			}
		}
		else if (curDogState == E_DogState.Nail || curDogState == E_DogState.Spa)
		{
			Vector3 sPos = transform.position;
			Vector3 jumpPos_ = MainScene_.pointList[(int)curDogState];
			Vector3 middlePos = (sPos + jumpPos_) / 2.0f;
			middlePos.y = jumpPos_.y + 0.2f;
			MainScene_.SetCameraFollowTargte(this.gameObject);
			// Decided before the hop and captured by the callbacks, so the walk after landing
			// matches the state set now.
			bool goPay = curDogState == E_DogState.Nail ? GameProgressData.nailHaveCoin : GameProgressData.spaHaveCoin;
			if (goPay)
				ChangeState(E_DogState.Pay);
			else
				ChangeState(E_DogState.EndState);
			SetAnimatorState(DogAI.E_DogAniType.JumpState);
			transform.DOMove(middlePos, 0.5f).OnComplete (() => {
				transform.DOMove(jumpPos_, 0.5f).OnComplete (() => {
					Agent.enabled = true;
					if (goPay)
					{
						// Read at landing time, when the state is Pay, so this targets
						// pointList[7].
						SetDestination(MainScene_.pointList[(int)curDogState]);
						SetAnimatorState(E_DogAniType.WalkState);
					}
					else
					{
						SetDestination(MainScene_.pointList[0]);
						SetAnimatorState(E_DogAniType.WalkState);
					}
				});
			});
		}
	}

	public void SetDestination(Vector3 target)
	{
		m_Agent.destination = target;
	}

	public string QueryCurTips()
	{
		return mCurTip;
	}

	/// <summary>
	/// A dog in WaitChoose picks which tip to show; any other state shows the waiting icon.
	/// </summary>
	public void ShowTips()
	{
		if (curDogState == DogAI.E_DogState.WaitChoose)
		{
			string tips = null;
			Debug.LogFormat("AA: {0},{1},{2},{3}", MainSceneStateController.playDic[1],MainSceneStateController.playDic[2],MainSceneStateController.playDic[3],MainSceneStateController.playDic[4]);
			if (!MainSceneStateController.GetFirstPlayFinish())
			{
				// Before the first full play, the first false playDic entry from 1 to 4 picks a
				// fixed tip: 1 gives P002, 2 gives P003, 3 gives P004 and 4 gives P001.
				int key = 0;
				for (int i = 1; i < 5; ++i)
				{
					if (!MainSceneStateController.playDic[i])
					{
						key = i;
						break;
					}
				}
				if (key == 1)
				{
					tips = "P002";
				}
				else if (key == 2)
				{
					tips = "P003";
				}
				else if (key == 3)
				{
					tips = "P004";
				}
				else if (key == 4)
				{
					tips = "P001";
				}
				ShowTips(tips.ToString());
				mCurTip = tips;
				return;
			}

			// The order nail, spa, dress, make-up gives indices 0 to 3 for the random pick below.
			List<bool> haveList = new List<bool>();
			haveList.Add(MainSceneStateController.nailHave);
			haveList.Add(MainSceneStateController.spaHave);
			haveList.Add(MainSceneStateController.dressHave);
			haveList.Add(MainSceneStateController.makeUpHave);
		    // Returning when all four are had also makes sure the retry loop below finds a false
		    // entry and ends.
		    if (MainSceneStateController.spaHave && MainSceneStateController.dressHave && MainSceneStateController.makeUpHave && MainSceneStateController.nailHave)
		    {
		        return;
		    }
			Debug.Log("+++=====+++ " + haveList[0] + " " + haveList[1] + " " + haveList[2] + " " + haveList[3] + " ");
		// Range(0, 4) yields 0 to 3 and retries until it hits a station not yet had. Index 0
		// becomes 4, so nail gives P004, and spa, dress and make-up give P001 to P003.
		int index = UnityEngine.Random.Range(0, 4);
		while (haveList[index])
		{
			index = UnityEngine.Random.Range(0, 4);
		}
			index = index == 0 ? 4 : index;
			tips = "P00" + index;
		if (tips != null)
		{
			ShowTips(tips.ToString());
			mCurTip = tips;
		}
		}
		else
		{
			ShowTips("waitingicon");
		}
	}

	/// <summary>
	/// Every name but waitingicon records mCurTip and uses the talk texture. Killing running tweens
	/// first stops a pending hide from finishing and deactivating the bubble.
	/// </summary>
	public void ShowTips(string name, ED_Void callBack = null)
	{
		if (name != "waitingicon")
		{
			mCurTip = name;
			mDialogTips.GetComponent<Renderer>().material.SetTexture("_MainTex", Resources.Load<Texture>("Entities/Items/Texture/PR_Talk_d"));
		}
		else
		{
			mDialogTips.GetComponent<Renderer>().material.SetTexture("_MainTex", Resources.Load<Texture>("Entities/Items/Texture/PR_Talk_02_d"));
		}
		tipsShow = true;
		mDialogTips.GetComponent<BoxCollider>().enabled = true;
		mDialogTips.gameObject.SetActive(true);
		DOTween.Kill(mDialogTips.transform, false);
		mDialogTips.transform.DOScale(new Vector3(0.765f, 1.17f, 1f), 0.8f).SetEase(Ease.OutBack)
			.OnComplete(() => {
				mDialogTips.GetComponent<TweenScale>().enabled = true;
			});
		// Tweens the scene to its own current position as a 0.8 s timer, so the callback fires
		// when the pop-in ends.
		MainScene_.transform.DOLocalMove(MainScene_.transform.localPosition, 0.8f).OnComplete (() => {
			if (callBack != null)
				callBack();
		});
		// Only the child named after the tip stays visible; an unmatched name leaves the bubble
		// empty.
		for (int i = 0; i < mDialogTips.transform.childCount; ++i)
		{
			mDialogTips.transform.GetChild(i).gameObject.SetActive(false);
		}
		GameObject target = WJUtils.FindGameObjectByName(mDialogTips.gameObject, name);
		if (target != null)
		{
			target.SetActive(true);
		}
	}

	public void HideTips()
	{
		tipsShow = false;
		// The collider is disabled at once while the 0.3 s shrink plays.
		DOTween.Kill(mDialogTips.transform, false);
		mDialogTips.transform.DOScale(Vector3.one * 0.01f, 0.3f).SetEase(Ease.InBack)
			.OnComplete(() => {
				mDialogTips.transform.localScale = 0.01f * Vector3.one;
				mDialogTips.GetComponent<TweenScale>().enabled = false;
				mDialogTips.gameObject.SetActive(false);
			});
		mDialogTips.GetComponent<BoxCollider>().enabled = false;
		mCallObjShowed = false;
	}

	public void ShowCallObject()
	{
		// Shown only while no tip has been recorded for this dog.
		if (mCurTip == null)
		{
			ShowTips("CallObject");
			mCallObjShowed = true;
		}
	}

	public void HideCallObject()
	{
		if (mCallObjShowed)
		{
			HideTips();
		}
	}

	/// <summary>
	/// Sets the state, records this dog's Index under the new state's GameProgressData key, clears
	/// the record of the previous state, then refreshes the controller. Pay and EndState have no
	/// key, so entering them writes nothing and leaving them clears nothing.
	/// </summary>
	public void ChangeState(DogAI.E_DogState state)
	{
		DogAI.E_DogState currentState = this.CurDogState;
		this.CurDogState = state;
		switch (state)
		{
		case DogAI.E_DogState.Await:
			GameProgressData.AwaitDogKey = this.Index.ToString ();
			break;
		case DogAI.E_DogState.WaitChoose:
			GameProgressData.WaitChooseDogKey = this.Index.ToString ();
			break;
		case DogAI.E_DogState.Nail:
			GameProgressData.NailDogKey = this.Index.ToString ();
			break;
		case DogAI.E_DogState.Spa:
			GameProgressData.SpaDogKey = this.Index.ToString ();
			break;
		case DogAI.E_DogState.DressUp:
			GameProgressData.DressDogKey = this.Index.ToString ();
			break;
		case DogAI.E_DogState.MakeUp:
			GameProgressData.MakeUpDogKey = this.Index.ToString ();
			break;
		default:
			break;
		}
		switch (currentState)
		{
		case DogAI.E_DogState.Await:
			GameProgressData.CleanAwaitState ();
			break;
		case DogAI.E_DogState.WaitChoose:
			GameProgressData.CleanWaitChooseState ();
			break;
		case DogAI.E_DogState.Nail:
			GameProgressData.CleanNailState ();
			break;
		case DogAI.E_DogState.Spa:
			GameProgressData.CleanSpaState ();
			break;
		case DogAI.E_DogState.DressUp:
			GameProgressData.CleanDressState ();
			break;
		case DogAI.E_DogState.MakeUp:
			GameProgressData.CleanMakeUpState ();
			break;
		case DogAI.E_DogState.Pay:
			break;
		default:
			break;
		}
		MainSceneStateController.OnDoRefresh ();
	}

	/// <summary>
	/// aniIndex defaults to 0; JumpState_DogAnimator sets AnimationIndex to -1 when its Jump or
	/// Idle state is entered.
	/// </summary>
	public void SetAnimatorState(E_DogAniType aniType, int aniIndex = 0)
	{
		mAnimator.SetInteger("State", (int)aniType);
		mAnimator.SetInteger("AnimationIndex", aniIndex);
	}

	public bool IsPlayingAnimatorState(string name)
	{
		return GameUtils.IsPlaying(mAnimator, name, 0);
	}
}
