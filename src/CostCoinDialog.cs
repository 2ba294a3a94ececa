/*
 * Shows a modal popup that asks the player to spend coins on one item. The static
 * ShowCostCoinDialog factory builds it from a prefab under Screen_Center and stores the item key,
 * scene code and two optional callbacks before Show runs. When the base class starts, Init finds
 * the buttons, tips and icon, and picks the icon atlas from the scene code. It then compares the
 * item's Costed price with the player's coins to show either the cost tip or the not-enough tip.
 * Clicks go through one shared handler keyed on the button name. Buying records the purchase and
 * fires the purchase callback after hiding; every other exit fires the close callback.
 */
using UnityEngine;

public class CostCoinDialog : PopupBoxBase
{
    protected string mDressKey;         // 要购买 的dress
    protected string mCurScene;
    protected ED_Void onCloseCostCoinDialog;
    protected ED_Void onPurchasedByCoin;

    protected ScrollItemTemplate Template;

    // UI 界面对象
    protected UIButton mBtnOk;
    protected UIButton mBtnOkNotEnough;
    protected UIButton mBtnCloseNotEnough;
    protected UIButton mBtnClose;

    protected UISprite mIconDress;
    protected UILabel mTextCoin;

    protected GameObject mTipsCoinsNotEnough;
    protected GameObject mTipsCoinsCost;

    /// <summary>
    /// The fields are set on the new component before Show is called, so Init, which runs later
    /// from SuperStart, can read mDressKey, mCurScene and Template. haveSound is turned off here,
    /// and OnBeginShow plays a sound of its own.
    /// </summary>
    public static CostCoinDialog ShowCostCoinDialog(string dressKey, string curScene, ED_Void closeCostCoinDialgo = null, ED_Void purchasedByCoin = null)
    {
        GameObject ob = WJUtils.InstantiatePrefab("UI/Prefabs/CostCoinDialog", GameObject.Find("Screen_Center"));
        CostCoinDialog _v = ob.AddComponent<CostCoinDialog>();
        _v.mDressKey = dressKey;
        _v.Template = ScrollItemTemplate.Tem(dressKey);
        _v.mCurScene = curScene;
        _v.haveSound = false;
        _v.onCloseCostCoinDialog = closeCostCoinDialgo;
        _v.onPurchasedByCoin = purchasedByCoin;

        _v.Show(null, PopupBoxBase.PopupMode.ScaleOutbackWithAlpha);
        return _v;
    }

    protected override void SuperStart()
    {
        base.SuperStart();

        Init();
    }

    protected override void OnBeginShow()
    {
        Common.PlaySoundEffect("general:014");
        base.OnBeginShow();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    protected void Init()
    {
        mTipsCoinsNotEnough = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "tips_coinnotenough");
        mTipsCoinsNotEnough.SetActive(false);
        mTipsCoinsCost = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "tips_cost");
        mTipsCoinsCost.SetActive(false);

        mBtnOk = WJUtils.FindComponent<UIButton>(gameObject, "btn_ok");
        mBtnOk.onClick.Add(new EventDelegate(OnButtonClick));
        mBtnClose = WJUtils.FindComponent<UIButton>(gameObject, "btn_close");
        mBtnClose.onClick.Add(new EventDelegate(OnButtonClick));

        mBtnOkNotEnough = WJUtils.FindComponent<UIButton>(gameObject, "btn_oknotenough");
        mBtnOkNotEnough.onClick.Add(new EventDelegate(OnButtonClick));
        mBtnCloseNotEnough = WJUtils.FindComponent<UIButton>(gameObject, "btn_closenotenough");
        mBtnCloseNotEnough.onClick.Add(new EventDelegate(OnButtonClick));

        mIconDress = WJUtils.FindComponent<UISprite>(gameObject, "icon_dress");
        mTextCoin = WJUtils.FindComponent<UILabel>(gameObject, "text_coin");

        // The mask may not have an NGUIEventDelegate, so one is added first. A single click on the
        // mask then closes the dialog the same way as the close buttons, firing the close callback
        // and never the purchase callback.
        if(mMask.GetComponent<NGUIEventDelegate>() == null) {
            mMask.gameObject.AddComponent<NGUIEventDelegate>();
        }
        mMask.GetComponent<NGUIEventDelegate>().OnSingleClick += (NGUIEventDelegate aa) => {
            HideCostCoinDialog();
        };

        // Scene codes P001 and P002 both use the p002_Dress atlas. Any other code leaves the atlas
        // the prefab already had.
        switch(mCurScene)
        {
            case "P001":
                mIconDress.atlas = Resources.Load<UIAtlas>("UI/Atlas/p002_Dress");
                break;
            case "P002":
                mIconDress.atlas = Resources.Load<UIAtlas>("UI/Atlas/p002_Dress");
                break;
            case "P003":
                mIconDress.atlas = Resources.Load<UIAtlas>("UI/Atlas/p003_Makeup");
                break;
            case "P004":
                mIconDress.atlas = Resources.Load<UIAtlas>("UI/Atlas/p004_Nailshop");
                break;

        }

        mIconDress.spriteName = Template.Icon;
        mIconDress.MakePixelPerfect();

        // The label shows the price with a leading minus, so Costed 50 gives "- 50". Only one tip
        // is activated: with 50 coins and a price of 50 the cost tip shows, because an equal
        // amount counts as enough; with 49 coins the not-enough tip shows.
        mTextCoin.text = "- " + Template.Costed;
        if(GameProgressData.Instance.GetCoins() >= Template.Costed) {
            mTipsCoinsCost.SetActive(true);
        }
        else {
            mTipsCoinsNotEnough.SetActive(true);
        }
    }

    /// <summary>
    /// All four buttons share this handler and are told apart by the GameObject name of
    /// UIButton.current. A button renamed in the prefab matches no case, and its click only plays
    /// the sound.
    /// </summary>
    protected void OnButtonClick()
    {
        UIButton btn = UIButton.current;
        string name = btn.name;

        Common.PlaySoundEffect("general:003");
        switch(name) {
            case "btn_ok":
                // The purchase is recorded before the dialog starts hiding, and the purchase
                // callback is passed to Hide rather than run here.
                GameProgressData.Instance.PurchasedByCoin(mDressKey);
                PurchaseHideCostDialog();
                break;
            case "btn_oknotenough":
                // The dialog is hidden first, and the store opens only when
                // Common.IsInAppPurchased returns false.
                HideCostCoinDialog();

                bool isInAppPurchased = Common.IsInAppPurchased();
                if(!isInAppPurchased) {
                    Store.ShowMainStore();
                }
                break;
            case "btn_closenotenough":
                HideCostCoinDialog();
                break;
            case "btn_close":
                HideCostCoinDialog();
                break;
        }
    }

    /// <summary>
    /// Passes Hide a callback that runs onCloseCostCoinDialog, skipping it when it is null.
    /// PurchaseHideCostDialog follows the same steps with onPurchasedByCoin instead.
    /// </summary>
    protected void HideCostCoinDialog()
    {
        Common.PlaySoundEffect("general:004");
        Hide(() => {
            if(onCloseCostCoinDialog != null) {
                onCloseCostCoinDialog();
            }
        }, true);
    }

    protected void PurchaseHideCostDialog()
    {
        Common.PlaySoundEffect("general:004");
        Hide(() => {
            if(onPurchasedByCoin != null) {
                onPurchasedByCoin();
            }
        }, true);
    }
}
