/*
 * Popup store shown over the UI. ShowMainStore and ShowMiniStore create a store prefab under "UI
 * Root/Screen_Center" after hiding the scene's ads. On Awake the store fills its four slots with
 * category items ordered by the current page and shows itself with an animation. While it is open
 * it loops the main timeline and each item's timeline. OnNotifyIapCallback handles purchase and
 * restore results: it plays effects, refreshes every StoreItem, raises the static
 * OnStorePurchasedCallback, and closes the store a second later once everything is bought.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Playables;
using WJ.Util;
using m.utils;

public class Store : PopupBoxBase
{
	/// <summary>
	/// Tags passed to the purchase calls; OnNotifyIapCallback compares them to tell a restore from
	/// a purchase.
	/// </summary>
	public const int RESTORE_TAG = 9001;
	public const int PURCHASED_TAG = 9002;

    /// <summary>
    /// Its name picks the purchase sound in OnNotifyIapCallback, so it must match "GetAll" or a
    /// category name set in ResetItemsSort.
    /// </summary>
    public static GameObject ClickItem;
	public delegate void EventStore();
	public static event EventStore OnShow;
	public static event EventStore OnHide;
	public static event EventStore OnStorePurchasedCallback;
	public static bool CanStatistics = false;

	/// <summary>
	/// Value names double as item object names and label keys in ShowMiniStore.
	/// </summary>
	public enum StoreType { GetAll, NoAds, Spa, Nail, Cosmetic, Costumes }

	protected bool mIsAdsVisible;

	protected UIButton mBtnRestore;
	protected UIButton mBtnClose;

    protected PBase mCurGame;

    protected GameObject mItem01;
	protected GameObject mItem02;
	protected GameObject mItem03;
	protected GameObject mItem04;

    protected GameObject mSpaStroeItem;
    protected GameObject mCostumesStroeItem;
    protected GameObject mCosmeticStroeItem;
    protected GameObject mNailStroeItem;

    protected string mP001StoreItemPath = "UI/Prefabs/Store/Spa";
    protected string mP002StoreItemPath = "UI/Prefabs/Store/Costumes";
    protected string mP003StoreItemPath = "UI/Prefabs/Store/Cosmetic";
    protected string mP004StoreItemPath = "UI/Prefabs/Store/Nail";

    [HideInInspector]
	public List<StoreItem> StoreItems = new List<StoreItem>();

	public static void NotifyPurchasedCallback()
	{
        if (OnStorePurchasedCallback != null)
        {
            OnStorePurchasedCallback();
        }
    }

	public static void ShowMainStore()
	{
		Create("UI/Prefabs/Store");
	}

	public static void ShowMiniStore(StoreType type)
	{
		Store store = Create("UI/Prefabs/Base/MiniStore");
		CanStatistics = true;
		GameObject item = WJUtils.FindGameObjectByNameInAllChildren(store.gameObject, "StoreItem");
		// E.g. StoreType.Nail renames the item "Nail" and sets its label key to "Goods_Nail".
		item.name = type.ToString();
		LabelAdapter la = item.GetComponentInChildren<LabelAdapter>();
		if (la != null)
		{
			la.stringKey = "Goods_" + item.name;
			la.Reset();
		}
	}

	protected static Store Create(string prefabName)
    {
		GameObject panel = GameObject.Find("UI Root/Screen_Center");

        PBase curAdScene = GameObject.Find("PBase").GetComponent<PBase>();
        if (curAdScene != null)
        {
            curAdScene.HideAds();
        }
        return WJUtils.InstantiatePrefab(prefabName, panel).GetComponent<Store>();
    }

    protected override void SuperAwake()
	{
		base.SuperAwake();
		Init();

		// Remembered so that OnBeginShow hides ads and OnHidedOver restores them only if they were
		// visible when the store opened.
		mIsAdsVisible = WJUtils.IsAdsVisible();

		Show(delegate()
		{
			if (OnShow != null)
				OnShow();
		}, PopupMode.ScaleOutbackWithAlpha);
	}

	protected override void SuperStart()
	{
        base.SuperStart();
        transform.localPosition = new Vector3(0f, 0f, -500f);

    }

	protected override void OnBeginShow()
	{
		base.OnBeginShow();

		UIScrollView sv = WJUtils.FindComponent<UIScrollView>(gameObject, "Items");
		WJNGUITools.ScrollViewAutoScroll(sv, 3, 0.5f);

		if(mIsAdsVisible)
			WJUtils.HideAds();

        PlayStoreMainAni();
        PlayItemAniOnce(mItem01);
        PlayItemAniOnce(mItem02);
        PlayItemAniOnce(mItem03);
        PlayItemAniOnce(mItem04);

        // After 3 seconds the items start repeating one after another through PlayRepartItemAni.
        Schedule.scheduleOnce(gameObject, (aa) => {
            PlayRepartItemAni(0);
        }, 3);
    }

	protected override void OnHidedOver()
	{
		base.OnHidedOver();
		if(mIsAdsVisible)
			Common.ShowAdsLastPos();
	}

	protected override void OnBeginHide() { base.OnBeginHide(); CanStatistics = false; }

	protected void OnClickRestore()
	{
		WJUtils.InAppRestore(RESTORE_TAG, OnNotifyIapCallback);
	}

    protected void OnClickClose()
	{
        // Cancelling here stops a manual close and the delayed close from OnNotifyIapCallback from
        // both hiding the store.
        CancelInvoke("OnClickClose");
        Hide(delegate
        {
            if (OnHide != null)
                OnHide();
        });
    }

	protected void OnClickBuyAll()
	{
		Hide(delegate ()
		{
			CanStatistics = true;
			ShowMainStore();
		});
	}

    public void OnNotifyIapCallback(int callbackTag, string callbackValue)
    {
        // Success means a purchase, or a restore whose value is "R"; any other result does
        // nothing.
        if (callbackTag == PURCHASED_TAG || (callbackTag == RESTORE_TAG && callbackValue == "R"))
        {
            if (ClickItem != null)
            {
                Common.ShowParticles("Particles/P008_Store/P008_Paid", mContent);
                if (ClickItem.name == "GetAll")
                {
                    Singleton<GameProgressData>.Instance.SaveGet10000CoinsPurchasedAll(true);
                    Common.PlaySoundEffect("008:003");
                }
                else if (ClickItem.name == "Costumes")
                {
                    Common.PlaySoundEffect("008:004");
                }
                else if (ClickItem.name == "Cosmetic")
                {
                    Common.PlaySoundEffect("008:005");
                }
                else if (ClickItem.name == "Nail")
                {
                    Common.PlaySoundEffect("008:006");
                }
                else if (ClickItem.name == "Spa")
                {
                    Common.PlaySoundEffect("008:007");
                }
            }
            Common.PlaySoundEffect("008:002");

            for (var i = 0; i < StoreItems.Count; i++)
            {
                // Marks each item so it refreshes its purchased state.
                StoreItems[i].Dirty();
            }

            if (OnStorePurchasedCallback != null)
            {
                OnStorePurchasedCallback();
            }

            if (Common.IsInAppPurchased())
            {
                GameProgressData.SetRestore(true);
                CancelInvoke("OnClickClose");
                // Once everything is purchased, the restore state is saved and the store closes
                // after one second. Cancelling first leaves only one pending close if callbacks
                // repeat.
                Invoke("OnClickClose", 1);
            }
        }
    }

    protected void Init()
	{
		mBtnClose = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Close").GetComponent<UIButton>();
		mBtnClose.onClick.Add(new EventDelegate(this.OnClickClose));

        // Must be set before ResetItemsSort, which reads the current page from it.
        mCurGame=GameObject.Find("PBase").GetComponent<PBase>();
        mItem01 = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Item01");
		mItem02 = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Item02");
		mItem03 = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Item03");
		mItem04 = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Item04");

		GameObject btnRestore = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Restore");
		if(btnRestore != null)
		{
			mBtnRestore = btnRestore.GetComponent<UIButton>();
			mBtnRestore.onClick.Add(new EventDelegate(this.OnClickRestore));
			if (GameProgressData.IsRestore() && mBtnRestore != null)
			{
				mBtnRestore.gameObject.SetActive(false);
			}
		}

		ResetItemsSort();

        // Whatever the check above did, an existing Restore button ends up hidden here.
        if (mBtnRestore != null)
        {
            mBtnRestore.gameObject.SetActive(false);
        }
    }

    protected void ResetItemsSort()
    {
        // The current page's category goes into slot Item01 and the rest follow. E.g. page "P003"
        // gives Cosmetic, Spa, Costumes, Nail, and any unlisted page gives Costumes, Cosmetic,
        // Nail, Spa.
        if (mCurGame.QueryCurrentPage() == "P001")
        {
            mSpaStroeItem = WJUtils.InstantiatePrefab(mP001StoreItemPath, mItem01);
            mCostumesStroeItem = WJUtils.InstantiatePrefab(mP002StoreItemPath, mItem02);
            mCosmeticStroeItem = WJUtils.InstantiatePrefab(mP003StoreItemPath, mItem03);
            mNailStroeItem = WJUtils.InstantiatePrefab(mP004StoreItemPath, mItem04);
        }
        else if (mCurGame.QueryCurrentPage() == "P002")
        {
            mCostumesStroeItem = WJUtils.InstantiatePrefab(mP002StoreItemPath, mItem01);
            mSpaStroeItem = WJUtils.InstantiatePrefab(mP001StoreItemPath, mItem02);
            mCosmeticStroeItem = WJUtils.InstantiatePrefab(mP003StoreItemPath, mItem03);
            mNailStroeItem = WJUtils.InstantiatePrefab(mP004StoreItemPath, mItem04);
        }
        else if (mCurGame.QueryCurrentPage() == "P003")
        {
            mCosmeticStroeItem = WJUtils.InstantiatePrefab(mP003StoreItemPath, mItem01);
            mSpaStroeItem = WJUtils.InstantiatePrefab(mP001StoreItemPath, mItem02);
            mCostumesStroeItem = WJUtils.InstantiatePrefab(mP002StoreItemPath, mItem03);
            mNailStroeItem = WJUtils.InstantiatePrefab(mP004StoreItemPath, mItem04);
        }
        else if (mCurGame.QueryCurrentPage() == "P004")
        {
            mNailStroeItem = WJUtils.InstantiatePrefab(mP004StoreItemPath, mItem01);
            mSpaStroeItem = WJUtils.InstantiatePrefab(mP001StoreItemPath, mItem02);
            mCostumesStroeItem = WJUtils.InstantiatePrefab(mP002StoreItemPath, mItem03);
            mCosmeticStroeItem = WJUtils.InstantiatePrefab(mP003StoreItemPath, mItem04);
        }
        else
        {
            mCostumesStroeItem = WJUtils.InstantiatePrefab(mP002StoreItemPath, mItem01);
            mCosmeticStroeItem = WJUtils.InstantiatePrefab(mP003StoreItemPath, mItem02);
            mNailStroeItem = WJUtils.InstantiatePrefab(mP004StoreItemPath, mItem03);
            mSpaStroeItem = WJUtils.InstantiatePrefab(mP001StoreItemPath, mItem04);
        }

        // Names are reset to the category so they match the names checked in OnNotifyIapCallback.
        mSpaStroeItem.name = "Spa";
        mCostumesStroeItem.name = "Costumes";
        mCosmeticStroeItem.name = "Cosmetic";
        mNailStroeItem.name = "Nail";

        SetTimeline(mSpaStroeItem);
        SetTimeline(mCostumesStroeItem);
        SetTimeline(mCosmeticStroeItem);
        SetTimeline(mNailStroeItem);
    }

    protected void PlayStoreMainAni()
    {
        PlayableDirector director = gameObject.GetComponent<PlayableDirector>();
        director.playOnAwake = false;
        // Replays itself every timeline duration plus 2 seconds; e.g. a 3 second timeline replays
        // every 5 seconds.
        director.Play();

        Schedule.scheduleOnce(gameObject, (aa) => {
            PlayStoreMainAni();
        }, (float)director.duration + 2);
    }

    protected void SetTimeline(GameObject item)
    {
        PlayableDirector director = item.GetComponent<PlayableDirector>();
        // Item timelines do not start on their own; the store's animation methods play them.
        director.playOnAwake = false;
    }

    protected void PlayItemAniOnce(GameObject storeItemParent)
    {
        // The category item is the slot's first child, which ResetItemsSort created.
        PlayableDirector director = storeItemParent.transform.GetChild(0).GetComponent<PlayableDirector>();
        director.playOnAwake = false;
        director.Play();
    }

    protected void PlayItemAni(GameObject storeItemParent)
    {
        PlayableDirector director = storeItemParent.transform.GetChild(0).GetComponent<PlayableDirector>();
        director.playOnAwake = false;
        director.Play();

        Schedule.scheduleOnce(gameObject, (aa) => {
            PlayItemAni(storeItemParent);
        }, (float)director.duration + 2);
    }

    protected void PlayRepartItemAni(int index)
    {
        if(index >= 4)
        {
            return;
        }

        // Index 0 to 3 maps to Item01 to Item04. Each slot starts looping one second after the
        // previous one, and the chain stops at 4.
        GameObject storeItemParent = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Item0" + (index + 1));
        PlayItemAni(storeItemParent);

        Schedule.scheduleOnce(gameObject, (aa) => {
            index += 1;
            PlayRepartItemAni(index);
        }, 1);
    }
}
