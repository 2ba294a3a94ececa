/*
 * A store button for one purchasable item, identified by its GameObject name, which is used as the
 * key into StoreTemplate. Start finds the price sprite and label, the "Purchased" marker and the
 * button, hooks OnClickBuy to the button and registers with the Store found among the parents.
 * OnClickBuy starts an in-app purchase for the template's IapId; its callback plays sounds, hands
 * the result to Store.OnNotifyIapCallback and reports analytics events. OnDoRefresh shows either
 * the price or the purchased state, graying and disabling bought items.
 */
using UnityEngine;
using GALTEVIO;

public class StoreItem : DirtyObject
{
	protected UISprite mBackground;
	protected UISprite mPriceSprite;
	protected UILabel mPrice;
	protected UISprite mPurchased;
	protected UIButton mButton;
	
	public Store TargetStore;
	public bool LowScoreItem;
	
    private void Start()
    {
		// Start requires a Store among the parents and children named "price", "label" under it,
		// and "Purchased".
		TargetStore = NGUITools.FindInParents<Store>(gameObject);
		mPriceSprite = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "price").GetComponent<UISprite>();
		mPrice = WJUtils.FindGameObjectByNameInAllChildren(mPriceSprite.gameObject, "label").GetComponent<UILabel>();
		mPurchased = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Purchased").GetComponent<UISprite>();
		mButton = GetComponent<UIButton>();
		mButton.onClick.Add(new EventDelegate(this, "OnClickBuy"));

		TargetStore.StoreItems.Add(this);
	}

	protected void OnClickBuy()
	{
		StoreTemplate tem = StoreTemplate.Tem(gameObject.name);
		// Recorded in a static field on Store before the purchase starts, so it is already set
		// when the callback runs.
		Store.ClickItem = gameObject;
		WJUtils.InAppPurchase(9002, tem.IapId, delegate (int callbackTag, string callbackValue) {
			Common.PlaySoundEffect("P071:001");//购买声音
			// An item-specific sound on top of the general purchase sound; names not listed here
			// get only the general one.
			switch (gameObject.name)
			{
				case "GetAll":
					Common.PlaySoundEffect("Common:015");
					break;
				case "NoAds":
					Common.PlaySoundEffect("Common:014");
					break;
				case "Spa":
					Common.PlaySoundEffect("Common:014");
					break;
				case "Nail":
					Common.PlaySoundEffect("Common:014");
					break;
				case "Cosmetic":
					Common.PlaySoundEffect("Common:014");
					break;
				case "Costumes":
					Common.PlaySoundEffect("Common:014");
					break;
			}
			TargetStore.OnNotifyIapCallback(callbackTag, callbackValue);

			WJUtils.UmengEvent("purchased",new string[]{callbackValue});

			// The flag is cleared after the first purchase it covers, so later purchases report
			// "buyItemsIn" until something sets it again.
			if(GameProgressData.isClickStoreBtn)
			{
				WJUtils.UmengEvent("buyItemsMain",new string[]{"buyItemsMain_"});
				GameProgressData.isClickStoreBtn = false;
			}
			else
			{
				WJUtils.UmengEvent("buyItemsIn", new string[] { "buyItemsIn_" });
			}		
		});
	}

	protected override void OnDoRefresh()
	{
		base.OnDoRefresh();

		StoreTemplate tem = StoreTemplate.Tem(gameObject.name);

		bool purchased = false;
		// The template key picks the ownership check; an unknown key logs an error and leaves
		// purchased false, so the price is shown.
		if(tem.key == "GetAll")
			purchased = Common.IsInAppPurchased();
		else
		if(tem.key == "NoAds")
			purchased = WJUtils.IsAdsRemoved();
		else
		if(tem.key == "Spa")
			purchased = Common.IsSpaPurchased();
		else
		if(tem.key == "Nail")
			purchased = Common.IsNailPurchased();
		else
		if(tem.key == "Cosmetic")
			purchased = Common.IsCosmeticPurchased();
		else
		if(tem.key == "Costumes")
			purchased = Common.IsCostumesPurchased();
		else
		{
			Debug.LogError("商店项名字错误，不是一个商店项！！！");
		}

		if(purchased)
		{
			// Removing OnClickBuy keeps a bought item from starting another purchase.
			mButton.onClick.Clear();
			mPurchased.gameObject.SetActive(true);
			mPriceSprite.gameObject.SetActive(false);
			PurchasedSetGray();

		}
		else
		{
			mPurchased.gameObject.SetActive(false);
			mPriceSprite.gameObject.SetActive(true);
			mPrice.text = Common.GetProductPriceByIapId(tem.IapId);
		}

        // A bought NoAds item is hidden entirely, after the purchased state above has been
        // applied.
        if (tem.key == "NoAds" && purchased)
        {
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Tints every direct child except "Purchased" to 0.7 gray, covering its own sprite and label
    /// and the first ones found in its subtree; GetComponentInChildren includes the child itself,
    /// so these are often the same components and deeper ones keep their color.
    /// </summary>
    public void PurchasedSetGray()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).name != "Purchased")
            {

                if (transform.GetChild(i).GetComponent<UISprite>() != null)
                {
                    transform.GetChild(i).GetComponent<UISprite>().color = new Color(0.7f, 0.7f, 0.7f, 1);
                }

                if (transform.GetChild(i).GetComponent<UILabel>() != null)
                {
                    transform.GetChild(i).GetComponent<UILabel>().color = new Color(0.7f, 0.7f, 0.7f, 1);
                }

                if (transform.GetChild(i).GetComponentInChildren<UISprite>() != null)
                {
                    transform.GetChild(i).GetComponentInChildren<UISprite>().color = new Color(0.7f, 0.7f, 0.7f, 1);
                }

                if (transform.GetChild(i).GetComponentInChildren<UILabel>() != null)
                {
                    transform.GetChild(i).GetComponentInChildren<UILabel>().color = new Color(0.7f, 0.7f, 0.7f, 1);
                }
            }
        }
    }
}
