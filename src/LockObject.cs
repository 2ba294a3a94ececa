/*
 * Keeps an object locked until a store purchase, a reward video or a coin spend unlocks it. Awake
 * adds a DragObject whose touch and drag events funnel into Trigger, and it subscribes to Store
 * and WJUtils static events, which OnDestroy removes again. OnDoRefresh works out whether the lock
 * is open and hides GetFreeObj, LockObj and CoinObj. It then either destroys the object or shows
 * one indicator and records the matching State, and Trigger reads that State to pick the action
 * for a tap. mIsPlayingGetFree links the two: Trigger sets it when a video starts, and refreshes
 * leave the display alone until the video closes.
 */
using UnityEngine;

public class LockObject : DirtyObject
{
	public enum TriggerMode
	{
		Touch,
		TouchUp,
	}
    public enum TriggerDirection
    {
        None,
        Left,
        Right,
        Up,
    }
    public enum State
    {
        Unlocked,
        WaitUnLock,
        WaitGetFree,
		WaitCoin
    }

    /// <summary>
    /// When assigned, OnTrigger replaces every built-in tap action in Trigger.
    /// </summary>
    public ED_Void OnTrigger;
    public ED_Void OnUnlockedBefore;
    public ED_Void OnUnlockedAfter;

	/// <summary>
	/// A directional drag must exceed this swipe distance, in NGUI units from the touch start, to
	/// trigger.
	/// </summary>
	public float TForce = 100.0f;

	public bool NeedGetFree = true;
	public string GetFreeKey = string.Empty;

	public bool NeedCoin = false;

    public Store.StoreType LockType;
	public LockObject.TriggerMode TMode;
    public LockObject.TriggerDirection TDirection;
	public GameObject GetFreeObj;
	public GameObject LockObj;
	public GameObject CoinObj;
	public bool AutoDestroy = false;
    public bool ConstraintLock = false;

	protected DragObject mDragObject;
	protected LockObject.State mCurState;
	protected bool mIsMoved;
    protected Vector2 mTouchPos = Vector2.zero;
    protected bool mIsPlayingGetFree;
    /// <summary>
    /// The first refresh skips the unlock sound and particles, so an object that is already
    /// unlocked on load disappears without them.
    /// </summary>
    protected bool mIsFirstDo = true;
	protected GameObject mCoinsBox;
    protected GameObject UI_Root;

    private void Awake()
    {
		// Game data is initialised before the cost label below reads a coin price.
		Singleton<GameProgressData>.Instance.InitGameData ();

		UI_Root = GameObject.Find("UI Root");

		if (NeedCoin && GetFreeKey != string.Empty) {
			UILabel costLab = WJUtils.FindComponent<UILabel> (this.gameObject, "CostLab");
			if (costLab) {
				costLab.text = ScrollItemTemplate.Tem (GetFreeKey).Costed.ToString();
			}
		}

		mDragObject = this.gameObject.AddComponent<DragObject> ();
		mDragObject.CanDragMove = false;
		mDragObject.TouchEffectPositionBy = Vector3.zero;
		mDragObject.TouchEffectRotationBy = Vector3.zero;
		mDragObject.TouchEffectScaleBy = Vector3.one * 0.03f;
		mDragObject.OnTouchBegin += this.OnTouchObjBegin;
		mDragObject.OnTouchEnd += this.OnTouchObjEnd;
		mDragObject.OnMoving += this.OnObjMoving;
        Store.OnStorePurchasedCallback += this.OnNotifyPurchased;
        WJUtils.OnGetFreeRewardVideoClose += this.OnNotifyGetFreeVideoClose;
        Store.OnShow += this.OnNotityStoreShow;
        Store.OnHide += this.OnNotityStoreClose; 

        if(LockObj != null)
        {
			// Marks the object dirty every 2 seconds after a 2-second wait; without a LockObj the
			// flag is cleared and no repeat is scheduled.
			InvokeRepeating("Dirty", 2.0f, 2.0f);
		}
		else
		{
			mIsDirty = false;
		}
	}

    private void OnDestroy()
    {
        Store.OnStorePurchasedCallback -= this.OnNotifyPurchased;
        WJUtils.OnGetFreeRewardVideoClose -= this.OnNotifyGetFreeVideoClose;
        Store.OnShow -= this.OnNotityStoreShow;
        Store.OnHide -= this.OnNotityStoreClose;
    }
    protected void OnNotifyGetFreeVideoClose(string getFreeLockKey, int rewarded)
    {
        // Clearing the flag before refreshing lets OnDoRefresh update the display again instead of
        // returning early.
        this.mIsPlayingGetFree = false;
        this.OnNotifyPurchased();
        if (this.OnUnlockedAfter != null)
        {
            this.OnUnlockedAfter();
        }
    }
    protected void OnNotifyPurchased()
	{
		if (this.LockObj != null) {
			this.Dirty ();
		}

		// Only an inactive object is removed here, and only when Common.IsInAppPurchased reports
		// true.
		if (this.AutoDestroy && !this.gameObject.activeInHierarchy && Common.IsInAppPurchased ()) {
			Destroy (this.gameObject);
		} 
    }

    protected void OnNotityStoreShow()
    {
        if(this.OnUnlockedBefore != null)
        {
            this.OnUnlockedBefore();
        }
    }

    protected void OnNotityStoreClose()
    {
        if (this.OnUnlockedAfter != null)
        {
            this.OnUnlockedAfter();
        }
    }

	protected bool OnTouchObjBegin(DragObject sender)
	{
        // The start position is kept so OnObjMoving can measure the swipe from where the finger
        // went down.
        mTouchPos = UICamera.currentTouch.pos;
		mIsMoved = false;
		// In Touch mode the lock fires on press. In TouchUp mode OnTouchObjEnd fires it on
		// release, but only if no drag happened.
		if (this.TMode == LockObject.TriggerMode.Touch)
		{
			this.Trigger();
            sender.RemoveEventFocus();
			return true;
		}
		return false;
	}

	protected bool OnObjMoving(DragObject sender, Vector2 delta)
	{
		// Any movement cancels the tap-on-release path, even when no direction is configured.
		mIsMoved = true;

        if (this.TDirection != LockObject.TriggerDirection.None)
        {
            Vector2 after = WJUtils.Pixel2Ngui(UICamera.currentTouch.pos - mTouchPos);
			
            // With TForce 100 and Right, a drag of 120 units to the right triggers and 80 does
            // not; Up needs a positive y beyond TForce.
            if (this.TDirection == LockObject.TriggerDirection.Left && after.x < -TForce)
            {
                this.Trigger();
                // Releasing the press on an enclosing UIScrollView keeps the swipe from also
                // scrolling it.
                this.ReleaseScrollViewPress();
                sender.GoBack(true);
                return true;
            }
			else if (this.TDirection == LockObject.TriggerDirection.Right && after.x > TForce)
            {
                this.Trigger();
                this.ReleaseScrollViewPress();
                sender.GoBack(true);
                return true;
            }
			else if (this.TDirection == LockObject.TriggerDirection.Up && after.y > TForce)
            {
                this.Trigger();
                this.ReleaseScrollViewPress();
                sender.GoBack(true);
                return true;
            }
        }
		return false;
	}

	protected bool OnTouchObjEnd(DragObject sender)
	{
		if (!mIsMoved)
		{
			this.Trigger();
		}
		return false;
	}

    protected void ReleaseScrollViewPress()
    {
        UIScrollView scrollView = NGUITools.FindInParents<UIScrollView>(this.gameObject);
        if (scrollView != null)
        {
            scrollView.Press(false);
        }
    }
	public void Trigger()
	{
		if (this.OnTrigger != null) {
			this.OnTrigger ();
		}
		else {
			// With no OnTrigger, the action depends on the State chosen by the last refresh; in
			// Unlocked nothing happens.
			if (this.mCurState == State.WaitGetFree) {
				// Setting this flag makes refreshes return early until OnNotifyGetFreeVideoClose
				// clears it.
				this.mIsPlayingGetFree = true;
				WJUtils.PlayGetFreeRewardVideo (this.GetFreeKey, true);
                if (this.OnUnlockedBefore != null)
                {
                    this.OnUnlockedBefore();
                }
			} 
			else if (this.mCurState == State.WaitUnLock) {
				Store.ShowMainStore ();
			}
			else if (this.mCurState == State.WaitCoin) {

				// The collider stays off while the dialog is open so repeated taps cannot open
				// another one; both dialog callbacks turn it back on and refresh.
				this.gameObject.GetComponent<BoxCollider> ().enabled = false;

				CostCoinDialog.ShowCostCoinDialog (
					this.GetFreeKey, "P001", 
					() => {
						this.gameObject.GetComponent<BoxCollider> ().enabled = true;
						this.OnDoRefresh();
					}, 
					() => {
						
						string coinSource = string.Empty;
						int targetCoinCount = 0;
						// The coin flight target and count depend on the key. "brush_02" flies
						// toward P001_PR_Brush_02 with 100, and any other key flies toward
						// P001_PR_Soap_02 with 500; the count is passed negated.
						if (GetFreeKey != "brush_02") {
							coinSource = "P001_PR_Soap_02";
							targetCoinCount = 500;
						} else {
							coinSource = "P001_PR_Brush_02";
							targetCoinCount = 100;
						}
						
						mCoinsBox = WJUtils.FindGameObjectByNameInAllChildren(UI_Root, "CoinsBox");
						Vector3 targetCoin = WJUtils.FindGameObjectByNameInAllChildren(UI_Root, coinSource).transform.position;
						targetCoin.z = 0;						
						FlyCoins.CreateCoins (
							WJUtils.FindGameObjectByNameInAllChildren(mCoinsBox, "coinsIcon").transform.position, 
							targetCoin, -targetCoinCount, Vector3.one, UI_Root, 
							() => {
								this.gameObject.GetComponent<BoxCollider> ().enabled = true;
								this.OnDoRefresh();
						}, firstCoinCallBack:null, prefabPath:"UI/Prefabs/FlyCoins", isPlaySound:false); 
					}); 
		}
    }
	}
	protected override void OnDoRefresh()
	{
		base.OnDoRefresh();
		bool unlocked = false;
		// Store types not listed leave unlocked false, so only the get-free and coin checks below
		// can open them.
		switch (this.LockType)
		{
		case Store.StoreType.GetAll:
			unlocked = Common.IsInAppPurchased();
			break;
        case Store.StoreType.NoAds:
            unlocked = WJUtils.IsInAppPurchased(StoreTemplate.Tem("NoAds").IapId, StoreTemplate.Tem("GetAll").IapId);
            break;
        case Store.StoreType.Spa:
			unlocked = Common.IsSpaPurchased();
			break;
        case Store.StoreType.Nail:
            unlocked = Common.IsNailPurchased();
            break;
        case Store.StoreType.Cosmetic:
            unlocked = Common.IsCosmeticPurchased();
            break;
        case Store.StoreType.Costumes:
            unlocked = Common.IsCostumesPurchased();
            break;

        }

        // The else branch runs when the lock is already purchased or when get-free is not used,
        // and it clears any stale video flag.
        if (!unlocked && NeedGetFree)
        {
            unlocked = WJUtils.IsGetFreeUnlocked(GetFreeKey);
        }
		else 
		{
            this.mIsPlayingGetFree = false;
        }

        // While a reward video plays, the display and state are left as they are.
        if (mIsPlayingGetFree)
			return;
		
		// A coin lock replaces the earlier result rather than combining with it, so only a coin
		// purchase of GetFreeKey opens it.
		if (NeedCoin) {
			unlocked = Singleton<GameProgressData>.Instance.IsPurchaseByCoin (GetFreeKey);
		}

		// All three indicators are hidden first, so at most one is visible after the branch below.
		if (GetFreeObj) {
			GetFreeObj.SetActive (false);
		}
		if (LockObj) {
			LockObj.SetActive (false);
		}
		if (CoinObj) {
			CoinObj.SetActive (false);
		}

        if (unlocked)
        {
            if (!this.mIsFirstDo)
            {
                if (Common.IsPlaySoundEffect("general:008") == false)
                {
                    Common.PlaySoundEffect("general:008");
                }

                ParticleSystem ps = Common.ShowParticles("Particles/general/general_Unlock", this.gameObject, 2.0f, false);
                // The particles are moved to the parent so they outlive this object, which is
                // destroyed just below.
                ps.transform.parent = this.gameObject.transform.parent;

                // These two keys get their unlock particles drawn on the NGUI sorting layer, at
                // order 2 and 4 respectively.
                if (this.GetFreeKey == "P006Normal")
                {
                    Renderer[] renderers = ps.GetComponentsInChildren<Renderer>();
                    foreach (Renderer r in renderers)
                    {
                        r.GetComponent<Renderer>().sortingLayerName = "NGUI";
                        r.GetComponent<Renderer>().sortingOrder = 2;
                    }

                }
                if (this.GetFreeKey == "P006Actions04")
                {
                    Renderer[] renderers = ps.GetComponentsInChildren<Renderer>();
                    foreach (Renderer r in renderers)
                    {
                        r.GetComponent<Renderer>().sortingLayerName = "NGUI";
                        r.GetComponent<Renderer>().sortingOrder = 4;
                    }
                }
            }
			// Destroy takes effect at the end of the frame, so the state assignment after it still
			// runs.
			Destroy(gameObject);
            this.mCurState = State.Unlocked;
        }
        else if (this.NeedGetFree && WJUtils.IsGetFreeRewardVideoReady(true, string.Empty))
        {
            // A reward video is offered before coins when one is ready, and the store lock is the
            // fallback when neither applies.
            this.mCurState = State.WaitGetFree;
			GetFreeObj.SetActive(true);
        }
		else if (this.NeedCoin && !Singleton<GameProgressData>.Instance.IsPurchaseByCoin(GetFreeKey))
		{
			this.mCurState = State.WaitCoin;
			CoinObj.SetActive(true);
		}
		else
        {
            this.mCurState = State.WaitUnLock;
			LockObj.SetActive(true);
        }

        // This flag is cleared on every refresh, so later unlocks play the sound and particles.
        this.mIsFirstDo = false;
	}
}
