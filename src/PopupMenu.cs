/*
 * Connects the shared popup menu in LBPopupMenu.Current to game actions. Start needs
 * LBPopupMenu.Current to be set already. It removes buttons that do not apply, subscribes to the
 * menu's open and close events and to store purchases, and adds a full-screen mask that closes the
 * menu when touched. Menu clicks are dispatched by button name, and some of them raise this
 * class's events for other code to handle.
 */
using UnityEngine;
using WJ.Util;
using m.math;
using DG.Tweening;

public class PopupMenu : MonoBehaviour
{
	public delegate void EventParamNull();
	public event EventParamNull OnClickGoHome;
	public event EventParamNull OnClickTakePhoto;
	public event EventParamNull OnPurchased;
	public event EventParamNull OnMenuOpen;
	public event EventParamNull OnMenuClose;

	protected NGUIEventDelegate mMask;

	void Start()
	{
		if (Common.IsInAppPurchased())
		{
			LBPopupMenu.Current.RemoveButton("button_store");
		}

		// Removed again in OnDestroy, because this event is static and would otherwise keep
		// calling a destroyed object.
		Store.OnStorePurchasedCallback += OnStoreCallback;

		LBPopupMenu.Current.OnCloseMenu += OnClosePopupMenu;
		LBPopupMenu.Current.OnOpenMenu += OnOpenPopupMenu;

		CreateMaskSprite();

		if (Common.IsInAppPurchased())
			LBPopupMenu.Current.RemoveButton("but_store");

		if (!WJUtils.IsMoreGameEnabled())
			LBPopupMenu.Current.RemoveButton("but_mgame");
		
		if(ApplicationScene.VERSIONNUMBER)
			LBPopupMenu.Current.RemoveButton("p000_info");
	}

	void OnDestroy()
	{
		Store.OnStorePurchasedCallback -= OnStoreCallback;
	}

	void CreateMaskSprite()
	{
		// The mask sits 50 depth below the menu buttons and starts as fully transparent black. It
		// is scaled to 2999 so its collider catches touches anywhere behind the menu.
		UISprite maskSprite = NGUITools.AddSprite(gameObject, LBPopupMenu.Current.ButtonAtlas, "none", int.MaxValue);
		maskSprite.depth = LBPopupMenu.Current.ButtonDepth - 50;
		maskSprite.color = new Color(0f, 0f, 0f, 0f);

		mMask = maskSprite.gameObject.AddComponent<NGUIEventDelegate>();
		mMask.transform.localScale = new Vector3(2999, 2999, 1);
		mMask.gameObject.SetActive(false);
		mMask.gameObject.AddComponent<BoxCollider>();
		mMask.OnTouchBegin += this.OnTouchMaskSprite;
		mMask.name = "Mask";
	}

	void OnTouchMaskSprite(NGUIEventDelegate sender)
	{
		LBPopupMenu.Current.CloseMenu(true);
		mMask.RemoveEventFocus();
	}

	void OnOpenPopupMenu()
	{
        mMask.gameObject.SetActive(true);

        UISprite sprite = mMask.GetComponent<UISprite>();
        // Killing by the sprite id stops any fade still running, including a close fade whose
        // OnComplete would otherwise deactivate the mask that was just reopened.
        DOTween.Kill(sprite);
        DOTween.To(()=>sprite.alpha,(a)=>sprite.alpha=a,0.3f,0.3f).SetEase(Ease.Linear).SetId(sprite);
        if (OnMenuOpen != null)
		{
			OnMenuOpen();
		}
	}

	void OnClosePopupMenu()
	{
        UISprite sprite = mMask.GetComponent<UISprite>();
        DOTween.Kill(sprite);
        DOTween.To(() => sprite.alpha, (a) => sprite.alpha = a, 0, 0.3f).SetEase(Ease.Linear).SetId(sprite).OnComplete(delegate
        {
            // The mask is switched off only after it has faded to zero, so it keeps blocking
            // touches during the fade.
            mMask.gameObject.SetActive(false);
        });
        if (OnMenuClose != null)
		{
			OnMenuClose();
		}
	}

	void OnStoreCallback()
	{
        if (OnPurchased != null)
        {
            OnPurchased();
        }

		// After a purchase, the store button is removed only once the app reports the purchase.
		if (Common.IsInAppPurchased())
		{
			LBPopupMenu.Current.RemoveButton("button_store");
		}
	}

	public void OnPopupMenuClick(LBPopupMenu popupMenu)
	{
		// Each branch matches one button name; a name with no branch does nothing.
		string name = UIButton.current.name;

		if(name == "button_shot")
		{
			if(OnClickTakePhoto!=null)
			{
				OnClickTakePhoto();
			}
		}
		else if(name == "button_home")
		{
			Common.PlaySoundEffect("Common:button");
			if(OnClickGoHome!=null)
			{
				OnClickGoHome();
			}
		}
		else if(name == "button_store")
		{
			Store.ShowMainStore();
			WJUtils.UmengEvent("ItemsMain", new string[1] { "ItemsMain_" });
            GameProgressData.isClickStoreBtn = true;
        }
		else if(name == "p000_list")
		{
			Common.PlaySoundEffect("Common:button");
		}
		else if(name == "p000_voice")
		{
			Common.PlaySoundEffect("Common:button");
		}
		else if(name == "button_moregame")
		{
			WJUtils.UmengEvent("moregame", new string[0]);
			Common.PlaySoundEffect("Common:button");
			WJUtils.ShowMoreGameDialog("YOUR_MOREGAME_APP_ID", "market://search?q=gamestudio&c=apps");
		}
		else if(name == "p000_info")
		{ 
			InfoDialog.ShowDialog();
		}
		else if(name == "button_showpage")
		{
			WJUtils.ShowAwardDialog("YOUR_MOREGAME_APP_ID", "http://www.gamestudio.example/award/award_show.action");
		}
		else if (name == "but_gamecenter")
		{
			Common.PlaySoundEffect("Common:button");
			WJUtils.GameCenterShowLeaderBoard();
		}
	}
}
