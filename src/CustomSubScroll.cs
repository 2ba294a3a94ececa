/*
 * Slides a nested item panel to 300 units left of its Awake position to show it, and back to hide
 * it. It also records which item is chosen in each item group. Groups are keyed 1 to 6 by the part
 * of an item's name before its first '0', and choseContent maps each key to the chosen index or
 * -1. Each state change is copied into the public scrollState, and ChangeState sets both without
 * moving the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class CustomSubScroll : CustomScroll {

    [Header("SubScroll")]
    //subscroll展开的距离
    public float moveDistance = 150;

	public ScrollState scrollState;

	public Dictionary<int,int> choseContent = new Dictionary<int,int> ();


	private ScrollBase baseScroll;

	protected Vector3 originalPos;

	protected Vector3 targetPos;

	protected int lastIndex = -1;

    // Use this for initialization
    void Awake()
    {
        // Keys 1 to 6 start at -1, meaning nothing is chosen, except keys 4 and 5, which start at
        // 0.
        for (int i = 1; i < 7; i++)
        {
            if (i == 4 || i == 5)
            {
                choseContent.Add(i, 0);
                continue;
            }
            choseContent.Add(i, -1);
        }
        // originalPos is taken here, before Start moves the panel to zero, so Hide returns X to
        // the Awake position.
        originalPos = gameObject.transform.localPosition;
        targetPos = originalPos + new Vector3(-300, 0, 0);
    }

    void Start () {
        base.Start();
        scrollState = state;
        baseScroll = GetComponentInParent<ScrollBase>();
        if (!baseScroll)
        {
            Debug.LogError("No baseScroll");
        }

        gameObject.transform.localPosition = Vector3.zero;
        
        OnItemTouchEnd += ClickScroll;
    }

    private void ClickScroll(ScrollItemBase item)
    {
        Common.PlaySoundEffect("Common:006");
        if (WJUtils.CanClick(0))
        {
            ScrollItemNormal target = item as ScrollItemNormal;

            // Re-tapping the last item toggles its choice. In groups 5 and 3, a re-tap chooses the
            // item again instead of clearing it.
            if (lastIndex == target.index && GainChoseContentKey(target.gameObject.name) != 5 && GainChoseContentKey(target.gameObject.name) != 3)
            {
                if (target.pressedSub)
                {
                    target.Load(prefix, false);
                    choseContent[GainChoseContentKey(target.gameObject.name)] = -1;
                }
                else
                {
                    target.Load(prefix, true);
                    choseContent[GainChoseContentKey(target.gameObject.name)] = target.index;
                }
            }
            else
            {
                Load(prefix, false);
                target.Load(prefix, true);
                // A name that matches no group gets key -1, and the indexer adds that key.
                choseContent[GainChoseContentKey(target.gameObject.name)] = target.index;

				// A "moveprincess" prefix also starts with "moveprince", so it clears key 3 as
				// well.
				if (prefix.StartsWith("together")) {
					choseContent[1] = -1;
					choseContent[2] = -1;
				} else if (prefix.StartsWith ("moveprince")) {
					choseContent[3] = -1;
				}
            } 

        }
        // lastIndex is updated even when CanClick rejects the tap.
        lastIndex = item.index;
        GameObject.Find("PBase").GetComponent<RandomIdleController>().isEnable = true;
        
    }

    public int GainChoseContentKey(string itemName)
    {
        // For example, "carpet03" splits to "carpet" and gives 4, and "moveprincess01" gives 2. A
        // name with no '0' is compared whole.
        string[] curNum = itemName.Split('0');

		switch (curNum[0]) {
		case "moveprince":
			return 1;
		case "moveprincess":
			return 2;
		case "together":
			return 3;
		case "carpet":
			return 4;
		case "back":
			return 5;
		case "effect":
			return 6;
		default:
			return -1;
		}
        
    }


    public bool Show(float duration = 0.5f, bool animation = true, ED_Void call = null)
    {
        Common.PlaySoundEffect("Common:001");
        // Both this panel and baseScroll stay disabled until the slide completes.
        if (state == ScrollState.Hided || state == ScrollState.Default)
        {
            baseScroll.Enabled = false;
            Enabled = false;
            gameObject.SetActive(true);
            state = ScrollState.Showing;
            scrollState = state;
            // A hide slide still running (its state forced to Hided) is stopped, so its completion
            // cannot deactivate the panel during the show.
            gameObject.transform.DOKill();
            gameObject.transform.DOLocalMoveX(targetPos.x, duration).SetEase(Ease.InOutCubic).OnComplete(() =>
            {
                baseScroll.Enabled = true;
                Enabled = true;
                state = ScrollState.Showed;
                scrollState = state;
                WJNGUITools.ScrollViewAutoScroll(scrollView, 3, 0);
                if (call != null)
                {
                    call();
                }
            });
            return true;
        }
        return false;
    }

    public bool Hide(float duration = 0.5f,bool autoDestroy = false, ED_Void call = null)
    {
        Common.PlaySoundEffect("Common:001");
        if (state == ScrollState.Showed)
        {
            state = ScrollState.Hiding;
            scrollState = state;
            baseScroll.Enabled = false;
            Enabled = false;

            // Unlike CustomScroll.Hide, this destroys or deactivates the panel before the callback
            // runs. baseScroll is left disabled until a later Show completes.
            gameObject.transform.DOLocalMoveX(originalPos.x, duration).SetEase(Ease.InOutCubic).OnComplete(() =>
            {
                state = ScrollState.Hided;
                scrollState = state;
                if (autoDestroy)
                {
                    Destroy(gameObject);
                }
                else
                {
                    gameObject.SetActive(false);
                }

                if (call != null)
                {
                    call();
                }

            });
            return true;
        }
        return false;
    }

    /// <summary>
    /// From Hided or Default, the callback runs at once and the panel shows. Otherwise the callback
    /// and the show wait for the hide to finish, and if Hide refuses because of a slide in
    /// progress, neither happens.
    /// </summary>
    public bool Switch(float duration = 0.5f, bool animation = true, ED_Void call = null)
    {
        Common.PlaySoundEffect("Common:001");
        if (state == ScrollState.Hided || state == ScrollState.Default)
        {
            if(call == null)
            {
                return Show(duration,animation,null);
            }
            else
            {
                call();
                return Show(duration,animation,null);
            }
            
        }
        return Hide(duration, false, () =>
        {
            if (call != null)
            {
                call();
            }
            Show(duration, animation, null);

        });
    }

    public void ChangeState(int num)
    {
        // Numbers outside 0 to 4 change nothing.
        switch (num)
        {
            case 0:
            state = ScrollState.Default;
            scrollState = state;
            break;
            case 1:
            state = ScrollState.Showed;
            scrollState = state;
            break;
            case 2:
            state = ScrollState.Hided;
            scrollState = state;
            break;
            case 3:
            state = ScrollState.Showing;
            scrollState = state;
            break;
            case 4:
            state = ScrollState.Hiding;
            scrollState = state;
            break;
        }
    }
}
