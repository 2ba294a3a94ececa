/*
 * Runs a two-level menu in which tapping an item here presses it and slides in the nested
 * CustomSubScroll. The sub scroll is filled with the item set that prefixList names at the tapped
 * item's index. Re-tapping the pressed item unpresses it and hides the sub scroll. Tapping another
 * item hides, reloads and re-shows the sub scroll, then re-presses the sub item recorded in
 * choseContent.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using System;

public class CustomDoubleScroll : CustomScroll {

    [Header("DoubleScroll")]
    public List<string> prefixList = new List<string>();

    public GameObject subNormal;

    public GameObject subItems;

    [HideInInspector]
    public CustomSubScroll subScroll;

    private int lastIndex = -1;

    protected GameObject doubleScrollItems;

    // Use this for initialization
    void Start()
    {
        base.Start();
        GenerateItems();
        //check Sub
        subScroll = GetComponentInChildren<CustomSubScroll>();
        if (!subScroll)
        {
            Debug.LogError("No SubScroll");
        }

        doubleScrollItems = GameObject.Find("DoubleItems");
        if(doubleScrollItems == null)
        {
            Debug.Log("No doubleScrollItems");
        }

        
        subScroll.gameObject.SetActive(false);

        canMove = false;

        subScroll.dir = dir;

        OnItemTouchEnd += ClickScroll;
    }

    private void ClickScroll(ScrollItemBase item)
    {
        if (WJUtils.CanClick(0.5f))
        {
            // Taps are acted on only when the sub scroll is not mid-slide. The
            // RandomIdleController on PBase is enabled on every tap, whether the tap is accepted
            // or not.
            if (subScroll.scrollState == ScrollState.Hided || subScroll.scrollState == ScrollState.Showed || subScroll.scrollState == ScrollState.Default)
            {
                ScrollItemNormal target = item as ScrollItemNormal;
                subScroll.GenerateItems();
                ChangeState(target);
                lastIndex = item.index;
            }
        }
        GameObject.Find("PBase").GetComponent<RandomIdleController>().isEnable = true;
    }

    /// <summary>
    /// Returns false only when the sub scroll is asked to hide and refuses; the other paths return
    /// true whatever Switch returns.
    /// </summary>
    private bool ChangeState(ScrollItemNormal normalItem)
    {

        if (lastIndex == normalItem.index)
        {
            if (normalItem.pressed)
            {
                normalItem.Load(prefix, false);
                subScroll.GenerateItems();
                return subScroll.Hide();
            }
            else
            {

                subScroll.Switch(0.5f, true, null);
                LoadAtlas(normalItem.index);
                normalItem.Load(normalItem.prefix, true);
                
            }
        }
        else
        {
            Load(prefix, false);

            normalItem.Load(normalItem.prefix, true);
            
            // This callback swaps the sub content before the show starts, and it runs at once if
            // the sub scroll was already hidden.
            subScroll.Switch(0.5f, true, () =>
            {
                LoadAtlas(normalItem.index);
                subScroll.Load(subScroll.prefix, false);
                // The key comes from the sub prefix without its last character, so "carpet0" would
                // give "carpet" and key 4. A stored value other than -1 re-presses the child at
                // position value + 1.
                int key = subScroll.GainChoseContentKey(subScroll.prefix.Substring(0, subScroll.prefix.Length - 1));
                if (subScroll.choseContent[key] != -1)
                {
                    subItems.transform.GetChild(subScroll.choseContent[key] + 1).GetComponent<ScrollItemNormal>().Load(subScroll.prefix, true);
                }
                
            });
        }


        return true;


    }


    /// <summary>
    /// 加载相应的图集
    /// </summary>
    /// <param name="index"></param>
    public void LoadAtlas(int index)
    {
        if (index >= prefixList.Count)
        {
            Debug.LogError("Out Index");
            return;
        }
        // Items are rebuilt only when the prefix changes, and subNormal's prefix is set before
        // GenerateItems runs.
        if (subScroll.prefix != prefixList[index])
        {
            subScroll.prefix = prefixList[index];
            subNormal.GetComponent<ScrollItemNormal>().prefix = subScroll.prefix;
            subScroll.ClearItems();
                subScroll.GenerateItems();
        }
    }

    public void HideChoicedSubScroll()
    {
        if (subScroll.gameObject.activeSelf)
        {
            subScroll.GetComponent<CustomSubScroll>().Hide(0.5f, false, null);
            // ChangeState(2) marks the sub scroll Hided at once, while its slide is still running.
            subScroll.GetComponent<CustomSubScroll>().ChangeState(2);
        }

        ScrollItemNormal DoubleItem = null;


        // If several photo children are pressed, only the last one found is unpressed.
        foreach (Transform child in doubleScrollItems.transform)
        {
            if (child.gameObject.name.StartsWith("photo"))
            {
                if (child.GetComponent<ScrollItemNormal>().pressed)
                {
                    DoubleItem = child.GetComponent<ScrollItemNormal>();
                }
            }


        }

        if (DoubleItem != null)
        {
            DoubleItem.Load(prefix, false);
        }
    }
}
