/*
 * Runs an achievement gallery screen: each achievement template gets a grid slot holding a locked
 * shadow icon and an animated unlocked icon, and a popup (AchieveShow) presents one achievement at
 * a time over a dimming mask. Init builds the grid once, and OnRefresh re-reads progress from the
 * GameProgressData singleton to choose which icon, counters, reward hints and click handlers each
 * slot shows. On load, achievements already announced in the main scene but not yet here are
 * queued and popped one by one; each mask click flies the icon into its slot and moves on to the
 * next. Clicking an unlocked icon claims its coin reward once and reopens the popup, and a Spine
 * loop keeps the unlocked grid icons animating in random order. Scene touch is switched off during
 * transitions and back on through delayed Invoke calls.
 */
using UnityEngine;
using System.Collections.Generic;
using TORVILOR;
using DG.Tweening;
using Spine.Unity;
using UnityEngine.UI;

/// <summary>
/// Grid slot i of the "Achievement" object pairs with template i, and each slot must be named after
/// its achievement key, because click handlers and the hide animation look slots up by that name.
/// </summary>
public class P005Scene : PMiniGame
{

    /// <summary>
    /// Position in mPopNeedShowAchieveKeyList of the popup currently shown by the entry queue; -1
    /// means no queue is running, and the mask's hide path then does not chain another pop.
    /// </summary>
    protected int PopNeedShowAchieveIndex = -1;

    protected override PageNumber GetPageNum()
    {
        return PageNumber.P005;
    }

    /// <summary>
    /// Rebuilt from AchievementTemplate on every refresh, in template order, so its indices line up
    /// with the grid's child indices.
    /// </summary>
    public List<Achievement> mAchievementList;

    public GameObject mAchievementListGo;

    protected GameObject Art_Root;
    protected GameObject UI_Root;

    /// <summary>
    /// Popup panel whose scale, alpha and active state are reset by each pop and animated away by
    /// the hide methods.
    /// </summary>
    protected GameObject mAchieveShow;
    protected GameObject mMask;
    /// <summary>
    /// The single icon instance shown in the popup; every new pop destroys the previous one before
    /// creating another.
    /// </summary>
    protected GameObject mNewAchieve;
    /// <summary>
    /// Key of the achievement in the popup, read by the mask click handler to decide where the icon
    /// flies or whether the popup just fades.
    /// </summary>
    protected string mCurShowAcheveKey;


    /// <summary>
    /// Skeletons of the unlocked icons currently visible in the grid, rebuilt by OnRefresh and used
    /// for the random idle animation cycle.
    /// </summary>
    protected List<SkeletonAnimation> mAchieveSkeletonList;
    /// <summary>
    /// Current random play order: indices into mAchieveSkeletonList, with no value repeated.
    /// </summary>
    protected List<int> mRandomIndexList;

    protected List<string> mPopNeedShowAchieveKeyList;

    protected GameObject mAcheveShowEffevtGo;
    protected ParticleSystem mAchieveShow01Effect;
    protected ParticleSystem mAchieveShow02Effect;
    /// <summary>
    /// Points to either mAchieveShow01Effect or mAchieveShow02Effect, depending on the popup layout
    /// chosen at pop time, so the hide methods stop the effect that actually played.
    /// </summary>
    protected ParticleSystem mAchieveShowEffect;

    protected GameObject mRewardNotice;
    protected UILabel mRewardNoticeLabel;
    protected GameObject GameCenterGo;

    protected override void SuperAwake()
    {
        base.SuperAwake();
        Init();
    }

    protected override void SuperStart()
    {
        base.SuperStart();
        // Records this page as the last scene visited.
        MainScene.lastScene = PageNumber.P005.ToString();
    }

    /// <summary>
    /// Runs after Init (called from SuperAwake), which has already filled mAchieveSkeletonList
    /// through OnRefresh; the idle cycle is started before the entry pop queue.
    /// </summary>
    protected override void OnLoaded()
    {
        base.OnLoaded();
        ResetSkeletonAniLsit();
        EnterP005ScenePopAchieve();
    }

    protected override void SuperDestroy()
    {
        base.SuperDestroy();
    }

    /// <summary>
    /// Finds the popup parts, rewires the mask click and builds the grid. Each lookup assumes the
    /// named object exists, so a renamed child fails here at startup.
    /// </summary>
    protected void Init()
    {
        Art_Root = GameObject.Find("Art");
        UI_Root = GameObject.Find("UI Root");
        mAchieveShow = WJUtils.FindGameObjectByNameInAllChildren(UI_Root, "AchieveShow");
        mAchievementListGo = WJUtils.FindGameObjectByNameInAllChildren(UI_Root, "Achievement");
        mMask = WJUtils.FindGameObjectByName(mAchieveShow, "Mask");
        // Any existing delegate is removed first, so the mask keeps only the single click handler
        // added below.
        if (mMask.GetComponent<NGUIEventDelegate>() != null)
        {
            Destroy(mMask.GetComponent<NGUIEventDelegate>());
        }
        NGUIEventDelegate maskNGUIEventDelegate = mMask.AddComponent<NGUIEventDelegate>();
        // A mask click blocks scene touch and disables this delegate, so further clicks during the
        // hide animation do nothing. Both pop methods re-enable the delegate and schedule touch to
        // come back.
        maskNGUIEventDelegate.OnSingleClick += delegate (NGUIEventDelegate a)
        {
            SetSceneTouchEnable(false);
            maskNGUIEventDelegate.enabled = false;
            EnterP005SceneHideAchieve(mCurShowAcheveKey);
        };
        mAcheveShowEffevtGo = WJUtils.FindGameObjectByName(mAchieveShow.gameObject, "Effect");
        mAchieveShow01Effect = WJUtils.FindComponent<ParticleSystem>(mAchieveShow.gameObject, "P005_Decoration");
        mAchieveShow02Effect = WJUtils.FindComponent<ParticleSystem>(mAchieveShow.gameObject, "P005_Decoration_2");
        mRewardNotice = WJUtils.FindGameObjectByNameInAllChildren(mAchieveShow, "RewardNotice");
        mRewardNotice.SetActive(false);
        mRewardNoticeLabel = WJUtils.FindGameObjectByName(mRewardNotice, "text_get").GetComponent<UILabel>();
        GameCenterGo = WJUtils.FindGameObjectByNameInAllChildren(UI_Root, "GameCenterBtn");
        InitAchievementList();
    }

    /// <summary>
    /// Creates, inside every grid slot, a shadow prefab named "AchieveShadow" and an unlocked
    /// prefab named "Achieve". OnRefresh and the hide animation find them by these names. The grid
    /// needs at least as many children as there are templates, or GetChild throws.
    /// </summary>
    protected void InitAchievementList()
    {
        mAchievementList = new List<Achievement>();
        for (int i = 0; i < AchievementTemplate.Lis().Count; i++)
        {
            AchievementTemplate item = AchievementTemplate.Lis()[i];
            Achievement achievement = new Achievement(item.key, item.AchieveItemName, item.AchieveItemCount);
            mAchievementList.Add(achievement);
        }

        for (int i = 0; i < mAchievementList.Count; i++)
        {
            Transform achievementItem = mAchievementListGo.transform.GetChild(i);
            GameObject AchievementShadowItem = WJUtils.InstantiatePrefab("UI/Game/Prefabs/P005/" + AchievementTemplate.Tem(mAchievementList[i].achieveKey).AchieveItemNotObtainPrefab, achievementItem.gameObject);
            AchievementShadowItem.name = "AchieveShadow";
            // The shadow gets a collider sized to its sprite so it can be clicked; the existing
            // click delegate is replaced so only OnClickAchieveShadow is attached.
            if (AchievementShadowItem.GetComponent<BoxCollider>() == null)
            {
                AchievementShadowItem.AddComponent<BoxCollider>();
            }
            if (AchievementShadowItem.GetComponent<NGUIEventDelegate>() != null)
            {
                Destroy(AchievementShadowItem.GetComponent<NGUIEventDelegate>());
            }
            AchievementShadowItem.GetComponent<BoxCollider>().size = AchievementShadowItem.GetComponent<UISprite>().localSize;
            NGUIEventDelegate shadowNGUIEventDelegate = AchievementShadowItem.AddComponent<NGUIEventDelegate>();
            shadowNGUIEventDelegate.OnSingleClick += OnClickAchieveShadow;
            // Both icons start hidden; OnRefresh, called at the end, decides which one each slot
            // shows.
            AchievementShadowItem.SetActive(false);

            GameObject AchievementItem = WJUtils.InstantiatePrefab("UI/Game/Prefabs/P005/" + AchievementTemplate.Tem(mAchievementList[i].achieveKey).AchieveItemObtainPrefab, achievementItem.gameObject);
            AchievementItem.name = "Achieve";
            if (AchievementItem.GetComponent<BoxCollider>() == null)
            {
                AchievementItem.AddComponent<BoxCollider>();
            }
            if (AchievementItem.GetComponent<NGUIEventDelegate>() != null)
            {
                Destroy(AchievementItem.GetComponent<NGUIEventDelegate>());
            }
            // Single-material icons get a fresh AchieveRenderAdjust that resets their render
            // queue; icons with several materials keep theirs as they are.
            if (AchievementItem.GetComponent<Renderer>().materials.Length == 1)
            {
                if (AchievementItem.GetComponent<AchieveRenderAdjust>() != null)
                {
                    Destroy(AchievementItem.GetComponent<AchieveRenderAdjust>());
                }
                AchievementItem.AddComponent<AchieveRenderAdjust>().ResetRenderQueue(3000);
            }
            // Grid icons use the "P005Achieve" sorting layer, while the popup copy uses
            // "Achievement" with order 13.
            AchievementItem.GetComponent<Renderer>().sortingLayerName = "P005Achieve";
            NGUIEventDelegate achieveNGUIEventDelegate = AchievementItem.AddComponent<NGUIEventDelegate>();
            achieveNGUIEventDelegate.OnSingleClick += OnClickAchieve;
            AchievementItem.SetActive(false);
        }
        // Cancels any pending Invoke of OnRefresh before refreshing directly.
        CancelInvoke("OnRefresh");
        OnRefresh();
    }
    /// <summary>
    /// Re-reads progress and redraws every slot. It is also passed to the achievement dialog as a
    /// callback and called after each hide animation, so it must stay repeatable: it clears and
    /// re-adds button handlers instead of stacking them.
    /// </summary>
    protected void OnRefresh()
    {
        mAchievementList = new List<Achievement>();
        for (int i = 0; i < AchievementTemplate.Lis().Count; i++)
        {
            AchievementTemplate item = AchievementTemplate.Lis()[i];
            Achievement achievement = new Achievement(item.key, item.AchieveItemName, item.AchieveItemCount);
            mAchievementList.Add(achievement);
        }

        mAchieveSkeletonList = new List<SkeletonAnimation>();
        for (int i = 0; i < mAchievementList.Count; i++)
        {
            Transform achievementItem = mAchievementListGo.transform.GetChild(i);
            GameObject achieveShadow = WJUtils.FindGameObjectByName(achievementItem.gameObject, "AchieveShadow");
            GameObject achieve = WJUtils.FindGameObjectByName(achievementItem.gameObject, "Achieve");
            // The unlocked icon appears only if the achievement can be got and has already been
            // popped in this scene. An earned achievement that has not had its entry pop yet still
            // shows its shadow, so the queued pop can fly the icon into place.
            if (Singleton<GameProgressData>.Instance.IsAchievementCanGet(mAchievementList[i].achieveName) && Singleton<GameProgressData>.Instance.IsPoppedAchievementInP005Scene(mAchievementList[i].achieveName))
            {
                mAchieveSkeletonList.Add(achieve.GetComponent<SkeletonAnimation>());
                achieveShadow.SetActive(false);
                achieve.SetActive(true);
                if (achieve.GetComponent<Renderer>().materials.Length == 1)
                {
                    if (achieve.GetComponent<AchieveRenderAdjust>() != null)
                    {
                        Destroy(achieve.GetComponent<AchieveRenderAdjust>());
                    }
                    achieve.AddComponent<AchieveRenderAdjust>().ResetRenderQueue(3000);
                }
            } 
            else 
            { 
                achieveShadow.SetActive(true);
                achieve.SetActive(false);
            }

            // Every slot except the last shows a counter and a reward label; the last slot shows a
            // progress bar instead.
            if (i != mAchievementList.Count - 1)
            {
                GameObject achieveDescIcon = WJUtils.FindGameObjectByName(achievementItem.gameObject, "icon_achidescri");
                UILabel achieveDescLabel = WJUtils.FindGameObjectByNameInAllChildren(achievementItem.gameObject, "text_achidescri").GetComponent<UILabel>();
                UIButton achieveDescBtn = AddUIButton(WJUtils.FindGameObjectByName(achieveDescLabel.gameObject, "bg"));

                UISprite achieveRewardIcon = WJUtils.FindGameObjectByName(achievementItem.gameObject, "icon_reward").GetComponent<UISprite>();
                UILabel achieveRewardLabel = WJUtils.FindGameObjectByNameInAllChildren(achievementItem.gameObject, "text_reward").GetComponent<UILabel>();
                UIButton achieveRewardBtn = AddUIButton(WJUtils.FindGameObjectByName(achieveRewardLabel.gameObject, "bg"));

                ParticleSystem rewardEffect = WJUtils.FindComponent<ParticleSystem>(achievementItem.gameObject, "P005_Reward");

                FingerTip itemfinger = WJUtils.FindComponent<FingerTip>(achievementItem.gameObject, "finger");

                // Once the reward dialog has been popped for this achievement, its counter, reward
                // label, finger hint and reward effect are all hidden.
                if (Singleton<GameProgressData>.Instance.IsPoppedAchievementDialog(mAchievementList[i].achieveName))
                {
                    if (itemfinger.EnableTip)
                    {
                        itemfinger.EnableTip = false;
                    }
                    achieveDescIcon.gameObject.SetActive(false);
                    achieveDescLabel.gameObject.SetActive(false);
                    achieveRewardIcon.gameObject.SetActive(false);
                    achieveRewardLabel.gameObject.SetActive(false);
                    rewardEffect.Stop();
                }
                else
                {
                    // The counter is clamped to the target. For example, 7 obtained of 5 needed
                    // shows "5/5" and turns green, while 3 of 5 shows "3/5" in the label's
                    // existing color.
                    int showCount = mAchievementList[i].obtainedCount >= mAchievementList[i].obtainAchieveCount ? mAchievementList[i].obtainAchieveCount : mAchievementList[i].obtainedCount;
                    achieveDescLabel.text = showCount + "/" + mAchievementList[i].obtainAchieveCount;
                    if (showCount == mAchievementList[i].obtainAchieveCount)
                    {
                        achieveDescLabel.color = Color.green;
                        // The finger hint and reward effect start only when the target is met and
                        // the icon has been popped here, which is the state in which the icon is
                        // clickable for its reward.
                        if (Singleton<GameProgressData>.Instance.IsPoppedAchievementInP005Scene(mAchievementList[i].achieveName))
                        {
                            itemfinger.EnableTip = true;
                            rewardEffect.Play();
                        }
                    }
                    achieveRewardLabel.text = AchievementTemplate.Tem(mAchievementList[i].achieveKey).AchieveItemRewardCount + string.Empty;
                }

                // The label buttons forward to whichever icon the slot is showing, so clicking the
                // counter behaves like clicking the icon itself.
                if (achieveShadow.activeSelf)
                {
                    achieveDescBtn.onClick.Clear();
                    achieveRewardBtn.onClick.Clear();
                    achieveDescBtn.onClick.Add(new EventDelegate(delegate()
                    {
                        OnClickAchieveShadow(achieveShadow.GetComponent<NGUIEventDelegate>());
                    }));
                    achieveRewardBtn.onClick.Add(new EventDelegate(delegate()
                    {
                        OnClickAchieveShadow(achieveShadow.GetComponent<NGUIEventDelegate>());
                    }));
                }
                else
                {
                    achieveDescBtn.onClick.Clear();
                    achieveRewardBtn.onClick.Clear();
                    achieveDescBtn.onClick.Add(new EventDelegate(delegate()
                    {
                        OnClickAchieve(achieve.GetComponent<NGUIEventDelegate>());
                    }));
                    achieveRewardBtn.onClick.Add(new EventDelegate(delegate()
                    {
                        OnClickAchieve(achieve.GetComponent<NGUIEventDelegate>());
                    }));
                }
            }
            else
            {
                ParticleSystem rewardEffect = WJUtils.FindComponent<ParticleSystem>(achievementItem.gameObject, "P005_Gift");
                UIProgressBar achieveBar = WJUtils.FindGameObjectByName(achievementItem.gameObject, "Bar").GetComponent<UIProgressBar>();
                // Fill is the number of gettable achievements across the whole list divided by 9.
                // For example, a count of 3 gives about 0.333, and a count of 9 or more fills the
                // bar.
                achieveBar.value = CanGetAchievementCount() / (float)9;

                UIButton clickBtn = AddUIButton(WJUtils.FindGameObjectByName(achieveBar.gameObject, "Bg"));
                FingerTip itemfinger = WJUtils.FindComponent<FingerTip>(achievementItem.gameObject, "finger");
                if (Singleton<GameProgressData>.Instance.IsPoppedAchievementDialog(mAchievementList[i].achieveName))
                {
                    achieveBar.gameObject.SetActive(false);
                    rewardEffect.Stop();
                    itemfinger.EnableTip = false;
                }
                else
                {
                    int showCount = mAchievementList[i].obtainedCount >= mAchievementList[i].obtainAchieveCount ? mAchievementList[i].obtainAchieveCount : mAchievementList[i].obtainedCount;

                    if (showCount == mAchievementList[i].obtainAchieveCount && Singleton<GameProgressData>.Instance.IsPoppedAchievementInP005Scene(mAchievementList[i].achieveName))
                    {
                        rewardEffect.Play();
                        itemfinger.EnableTip = true;
                    }
                }
                if (achieveShadow.activeSelf)
                {
                    clickBtn.onClick.Clear();
                    clickBtn.onClick.Add(new EventDelegate(delegate()
                    {
                        OnClickAchieveShadow(achieveShadow.GetComponent<NGUIEventDelegate>());
                    }));
                }
                else
                {
                    clickBtn.onClick.Clear();
                    clickBtn.onClick.Add(new EventDelegate(delegate()
                    {
                        OnClickAchieve(achieve.GetComponent<NGUIEventDelegate>());
                    }));
                }
            }
        }
    }

    /// <summary>
    /// Makes an existing sprite clickable: it reuses or adds a UIButton and a BoxCollider, sizes
    /// the collider to the UISprite, and sets every state color to white so clicks cause no tint.
    /// The object must carry a UISprite.
    /// </summary>
    protected UIButton AddUIButton(GameObject buttonGo)
    {
        UIButton btn = buttonGo.GetComponent<UIButton>();
        if (btn == null)
        {
            btn = buttonGo.AddComponent<UIButton>();
        }
        if (buttonGo.GetComponent<BoxCollider>() == null)
        {
            buttonGo.AddComponent<BoxCollider>();
        }
        buttonGo.GetComponent<BoxCollider>().size = buttonGo.GetComponent<UISprite>().localSize;
        btn.hover = Color.white;
        btn.pressed = Color.white;
        btn.disabledColor = Color.white;
        return btn;
    }

    /// <summary>
    /// The slot's name is taken as the achievement key, so this works only for a shadow sitting
    /// directly inside a key-named slot. It pulses the slot and opens the achievement dialog, which
    /// is given OnRefresh.
    /// </summary>
    protected void OnClickAchieveShadow(NGUIEventDelegate sender)
    {
        Common.PlaySoundEffect("general:003");
        Debug.Log("<color=yellow> OnClickAchieveShadow  </color>");
        Transform achieveItem = sender.transform.parent;
        string achieveKey = achieveItem.name;
        OnClickShadowAni(achieveItem);
        AchieveDialog.ShowAchieveDialog(achieveKey, false, OnRefresh);
    }

    /// <summary>
    /// Squash-and-bounce on the slot: 0.8x over 0.2 s, 1.1x over 0.15 s, then back to 1x over 0.1
    /// s. Killing earlier tweens first makes a rapid second click restart the pulse cleanly.
    /// </summary>
    protected void OnClickShadowAni(Transform parent)
    {
        DOTween.Kill(parent);
        parent.DOScale(Vector3.one * 0.8f, 0.2f).OnComplete(delegate()
        {
            parent.DOScale(Vector3.one * 1.1f, 0.15f).OnComplete(delegate()
            {
                parent.DOScale(Vector3.one, 0.1f).SetEase(Ease.Linear);
            });
        });
    }

    /// <summary>
    /// Touch is blocked here, and AchievePop schedules it back on 0.3 s later.
    /// </summary>
    protected void OnClickAchieve(NGUIEventDelegate sender)
    {
        Common.PlaySoundEffect("general:003");

        DelaySetSceneTouchEnable(false, 0);
        Transform achieveItem = sender.transform.parent;
        string achieveKey = achieveItem.name;
        // The first click on an earned icon claims its reward: it hides the finger hint, shows the
        // notice, marks the dialog as popped so the claim cannot repeat, records the achievement
        // and adds the reward coins.
        if (!Singleton<GameProgressData>.Instance.IsPoppedAchievementDialog(AchievementTemplate.Tem(achieveKey).AchieveItemName))
        {
            Common.PlaySoundEffect("005:002");

            FingerTip itemfinger = WJUtils.FindComponent<FingerTip>(achieveItem.gameObject, "finger");
            itemfinger.EnableTip = false;
            // ShowRewardNotice must run before AchievePop, because AchievePop reads the notice's
            // active state to pick the layout with room for the notice.
            ShowRewardNotice(achieveKey); 
            Singleton<GameProgressData>.Instance.PoppedAchievementDialog(AchievementTemplate.Tem(achieveKey).AchieveItemName);
            AchievementObtained(AchievementTemplate.Tem(achieveKey).AchieveItemName);
            Singleton<GameProgressData>.Instance.ChangeCoins(AchievementTemplate.Tem(achieveKey).AchieveItemRewardCount);
        }
        else
        {
            // Later clicks hide the notice, so AchievePop uses the plain, larger layout.
            mRewardNotice.SetActive(false);
        }
        AchievePop(achieveKey);
    }

    /// <summary>
    /// Fills the notice text only for coin rewards. For other reward keys the label keeps its
    /// previous text. Chinese puts the amount after the coin word, and other languages put it
    /// between the two strings with spaces.
    /// </summary>
    protected void ShowRewardNotice(string achieveKey)
    {
        mRewardNotice.SetActive(true);
        string langStr = TORVILOR.IScriptableObjectReader<TORVILOR.SettingReader, TORVILOR.SettingAsset>.ScriptableObject.Language.ToString().ToLower();
        if (AchievementTemplate.Tem(achieveKey).AchieveItemRewardKey == "coin")
        {
            if (langStr == "chinese")
            {
                mRewardNoticeLabel.text = StringsTemplate.Tem("infor_001_2").text + StringsTemplate.Tem("coin_001").text + AchievementTemplate.Tem(achieveKey).AchieveItemRewardCount;
            }
            else
            {
                mRewardNoticeLabel.text = StringsTemplate.Tem("infor_001_2").text + " " + AchievementTemplate.Tem(achieveKey).AchieveItemRewardCount + " " + StringsTemplate.Tem("coin_001").text;
            }
        }
    }

    /// <summary>
    /// Builds the popup for a clicked achievement. It replaces the previous icon, chooses a layout,
    /// resets the panel from any earlier hide animation and starts the effect and icon loop.
    /// </summary>
    protected void AchievePop(string achieveKey)
    {
        if (mNewAchieve != null)
        {
            Destroy(mNewAchieve);
        }     
        mNewAchieve = WJUtils.InstantiatePrefab("UI/Game/Prefabs/P005/" + AchievementTemplate.Tem(achieveKey).AchieveItemObtainPrefab, mAchieveShow);
        mNewAchieve.name = achieveKey;
        // Layout depends on the notice. With it, the icon sits lower at y -195, scaled 1.6 (1.1
        // for "Achi_10"), using the first effect. Without it, the icon sits at y -100, scaled 1.8
        // (1.2 for "Achi_10"), using the second effect.
        if (mRewardNotice.activeSelf)
        {
            mNewAchieve.transform.localPosition = new Vector3(0, -195, -10);
            mAchieveShowEffect = mAchieveShow01Effect;
            if (achieveKey != "Achi_10")
            {
                mNewAchieve.transform.localScale = Vector3.one * 1.6f;
            }
            else
            {
                mNewAchieve.transform.localScale = Vector3.one * 1.1f;
            }
        }
        else
        {
            mAchieveShowEffect = mAchieveShow02Effect;
            mNewAchieve.transform.localPosition = new Vector3(0, -100, -10);
            if (achieveKey != "Achi_10")
            {
                mNewAchieve.transform.localScale = Vector3.one * 1.8f;
            }
            else
            {
                mNewAchieve.transform.localScale = Vector3.one * 1.2f;
            }
        }

        if (mNewAchieve.GetComponent<Renderer>().materials.Length == 1)
        {
            if (mNewAchieve.GetComponent<AchieveRenderAdjust>() == null)
            {
                mNewAchieve.AddComponent<AchieveRenderAdjust>();
            }
            mNewAchieve.GetComponent<AchieveRenderAdjust>().ResetRenderQueue(3000);
        }
        mNewAchieve.GetComponent<Renderer>().sortingLayerName = "Achievement";
        mNewAchieve.GetComponent<Renderer>().sortingOrder = 13;

        // HideAchieveShow leaves the panel at alpha 0, scale 0, a faded mask and a disabled mask
        // delegate; killing its tweens and restoring these values lets the popup reopen at full
        // size.
        mAchieveShow.SetActive(true);
        Common.PlaySoundEffect("005:001");
        mMask.GetComponent<NGUIEventDelegate>().enabled = true;
        mMask.GetComponent<UISprite>().color = new Color(0, 0, 0, 0.627451f);
        DOTween.Kill(mAchieveShow.transform);
        mAchieveShow.GetComponent<UIPanel>().alpha = 1;
        mAchieveShow.transform.localScale = Vector3.one;
        mAcheveShowEffevtGo.SetActive(true);
        mAchieveShowEffect.Play();

        DelaySetSceneTouchEnable(true, 0.3f);
        AchievementPopShowAni(mNewAchieve.GetComponent<SkeletonAnimation>());
        // Stored last; the mask click reads it to know which slot this popup belongs to.
        mCurShowAcheveKey = achieveKey;
    }

    /// <summary>
    /// Counts, across the whole list including the last slot, the achievements GameProgressData
    /// reports as gettable; returns 0 for an empty list.
    /// </summary>
    protected int CanGetAchievementCount()
    {
        int count = 0;
        for (int i = 0; i < mAchievementList.Count; i++)
        {
            if (Singleton<GameProgressData>.Instance.IsAchievementCanGet(mAchievementList[i].achieveName))
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Marks one achievement as obtained and increments the global obtained counter. Each call
    /// increments it again, so callers guard against repeats, as OnClickAchieve does with the
    /// dialog-popped flag.
    /// </summary>
    public static void AchievementObtained(string achieveItenName)
    {
        Singleton<GameProgressData>.Instance.SetAchievementObtained(achieveItenName);
        Singleton<GameProgressData>.Instance.AddAchievementObtainedCount();
    }

    /// <summary>
    /// Hides the menu, the game-center button and any open achievement dialog so they stay out of
    /// the screenshot; OnNotifySnapshotAfter restores the same three.
    /// </summary>
    protected override void OnNotifySnapshotBefore()
    {
        base.OnNotifySnapshotBefore();
        mGameMenu.SetActive(false);
        GameCenterGo.SetActive(false);
        if (WJUtils.FindGameObjectByNameInAllChildren(UI_Root, "AchieveDialog")!=null)
        {
            WJUtils.FindGameObjectByNameInAllChildren(UI_Root, "AchieveDialog").SetActive(false);
        }
    }

    protected override void OnNotifySnapshotAfter()
    {
        base.OnNotifySnapshotAfter();
        mGameMenu.SetActive(true);
        GameCenterGo.SetActive(true);
        if (WJUtils.FindGameObjectByNameInAllChildren(UI_Root, "AchieveDialog") != null)
        {
            WJUtils.FindGameObjectByNameInAllChildren(UI_Root, "AchieveDialog").SetActive(true);
        }
    }

    /// <summary>
    /// Hidden UI is restored only inside the watermark callback, so it stays hidden until the
    /// captured texture has been handed to the snapshot viewer.
    /// </summary>
    protected override void DoSnapshot()
    {
        OnNotifySnapshotBefore();
        Common.PlaySoundEffect("general:009");
        WJUtils.FindComponent<UITexture>(mSnapshotWaterMark, "waterTex").mainTexture = Resources.Load<Texture2D>(texturePath);
        captureTex = WJUtils.CaptureScreen(UICamera.mainCamera, false, -1);
        WJUtils.AppendWatermarkTemplate(mSnapshotWaterMark, delegate(Texture2D tex2d)
            {
                LBSnapshot.Current.ShowSnapshot(captureTex);
                OnNotifySnapshotAfter();
                WJUtils.UmengEvent("useCamera");
            }, 0.1f, 10);
    }

    /// <summary>
    /// Starts the grid animations. The "Achi_10" icon, if unlocked, gets its own action loop and is
    /// dropped from the random cycle; all other icons go to idle before the shuffled cycle begins.
    /// </summary>
    protected void ResetSkeletonAniLsit()
    {
        for (int i = 0; i < mAchieveSkeletonList.Count; i++)
        {
            if (mAchieveSkeletonList[i].transform.parent.name == "Achi_10")
            {
                mCurBigAchievemeneSkeletonAni = mAchieveSkeletonList[i];
                PlayBigAchievementAni();
                mAchieveSkeletonList.Remove(mAchieveSkeletonList[i]);
            }
            else
            {
                mAchieveSkeletonList[i].AnimationName = "aniIdle";
            }
        }
        PlaySkeletonAniBegin();
    }

    public SkeletonAnimation mCurBigAchievemeneSkeletonAni;

    /// <summary>
    /// One non-looping action; its completion handler switches to idle and schedules the next
    /// action 10 s later, so the big icon alternates action and idle indefinitely.
    /// </summary>
    protected void PlayBigAchievementAni()
    {
        mCurBigAchievemeneSkeletonAni.AnimationName = "aniAction";
        mCurBigAchievemeneSkeletonAni.loop = false;
        mCurBigAchievemeneSkeletonAni.AnimationState.Complete += OnBigAchievementAniComplete;
    }

    /// <summary>
    /// Unsubscribes before PlayBigAchievementAni subscribes again, so each round keeps exactly one
    /// handler.
    /// </summary>
    protected void OnBigAchievementAniComplete(Spine.TrackEntry track)
    {
        mCurBigAchievemeneSkeletonAni.AnimationState.Complete -= OnBigAchievementAniComplete;
        mCurBigAchievemeneSkeletonAni.AnimationName = "aniIdle";
        mCurBigAchievemeneSkeletonAni.loop = true;
        Schedule a = Schedule.scheduleOnce(this.gameObject, delegate(float aa)
            {
                PlayBigAchievementAni();
            }, 10.0f);
    }

    /// <summary>
    /// Draws a new random order and starts walking it 2 s later.
    /// </summary>
    protected void PlaySkeletonAniBegin()
    {
        CreateRandomListIndex();
        Schedule a = Schedule.scheduleOnce(this.gameObject, delegate(float aa)
            {
                RepeatPlaySkeletonAni(0);
            }, 2.0f);
    }

    /// <summary>
    /// Plays one icon per second in shuffled order, then reshuffles. For example, with 3 icons and
    /// order [2,0,1], icons play at 2 s, 3 s and 4 s; at 5 s the index reaches 3 and a new order
    /// starts at 7 s. An empty list just reshuffles every 2 s.
    /// </summary>
    protected void RepeatPlaySkeletonAni(int randomLisIndex)
    {
        if (randomLisIndex >= mRandomIndexList.Count)
        {
            PlaySkeletonAniBegin();
        }
        else
        {
            int index = mRandomIndexList[randomLisIndex];
            randomLisIndex++;
            mAchieveSkeletonList[index].AnimationName = "aniAction";
            mAchieveSkeletonList[index].loop = false;
            // Remove-then-add keeps one completion handler per skeleton across repeated rounds.
            mAchieveSkeletonList[index].AnimationState.Complete -= OnSmallAchievementAniComplete;
            mAchieveSkeletonList[index].AnimationState.Complete += OnSmallAchievementAniComplete;
            Schedule a = Schedule.scheduleOnce(this.gameObject, delegate(float aa)
                {  
                    RepeatPlaySkeletonAni(randomLisIndex);
                }, 1.0f);
        }
    }

    /// <summary>
    /// Finds the icon whose track 0 entry is the one that completed and returns it to a looping
    /// idle.
    /// </summary>
    protected void OnSmallAchievementAniComplete(Spine.TrackEntry track)
    {
        SkeletonAnimation skeleton = mAchieveSkeletonList.Find(s => s.AnimationState.GetCurrent(0) == track);
        skeleton.AnimationName = "aniIdle";
        skeleton.loop = true;
    }

    /// <summary>
    /// Fills the play order by redrawing each random value until it is not already present, so
    /// every entry is distinct; an empty skeleton list yields an empty order.
    /// </summary>
    protected void CreateRandomListIndex()
    {
        mRandomIndexList = new List<int>();
        for (int i = 0; i < mAchieveSkeletonList.Count; i++)
        {
            int index = WJUtils.RandomInt(mAchieveSkeletonList.Count);
            while(IsExistSameIndex(index))
            {
                index = WJUtils.RandomInt(mAchieveSkeletonList.Count);
            }
            mRandomIndexList.Add(index);
        }
    }

    /// <summary>
    /// Linear scan of the current play order.
    /// </summary>
    protected bool IsExistSameIndex(int index)
    {
        
        for (int i = 0; i < mRandomIndexList.Count; i++)
        {
            if(index == mRandomIndexList[i])
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Plays the pop-up icon's action and replays it every 6 s. The remove-then-add keeps one
    /// completion handler attached across replays. The timer lives on the icon, so it pauses
    /// while the icon is hidden and ends when the icon is destroyed.
    /// </summary>
    protected void AchievementPopShowAni(SkeletonAnimation achieveSkeleton)
    {
        achieveSkeleton.AnimationName = "aniAction";
        achieveSkeleton.loop = false;
        achieveSkeleton.AnimationState.Complete -= PopShowPlayAniIdle;
        achieveSkeleton.AnimationState.Complete += PopShowPlayAniIdle;
        Schedule a = Schedule.scheduleOnce(achieveSkeleton.gameObject, delegate(float aa)
            {
                AchievementPopShowAni(achieveSkeleton);
            }, 6.0f);
    }

    /// <summary>
    /// Returns whichever icon the popup currently holds (mNewAchieve) to a looping idle, rather
    /// than looking up the skeleton from the track.
    /// </summary>
    protected void PopShowPlayAniIdle(Spine.TrackEntry track)
    {
        SkeletonAnimation skeleton = mNewAchieve.GetComponent<SkeletonAnimation>();
        skeleton.AnimationName = "aniIdle";
        skeleton.loop = true;
    }

    /// <summary>
    /// Queues, in template order, every achievement popped in the main scene but not yet in this
    /// one, and shows the first. An empty queue leaves touch and the popup untouched.
    /// </summary>
    protected void EnterP005ScenePopAchieve()
    {
        mPopNeedShowAchieveKeyList = new List<string>();
        for (int i = 0; i < mAchievementList.Count; i++)
        {
            if (Singleton<GameProgressData>.Instance.IsPoppedAchievementInMainScene(mAchievementList[i].achieveName) && !Singleton<GameProgressData>.Instance.IsPoppedAchievementInP005Scene(mAchievementList[i].achieveName))
            {
                mPopNeedShowAchieveKeyList.Add(mAchievementList[i].achieveKey);
            }
        }
        if (mPopNeedShowAchieveKeyList.Count > 0)
        {
            EnterP005ScenePopAchieve(0);
        }
    }

    /// <summary>
    /// Shows queue entry index, or ends the queue when index passes the end by re-enabling touch
    /// and resetting PopNeedShowAchieveIndex to -1. The next entry is started from
    /// EnterP005SceneHideAchieve after the mask click finishes its animation.
    /// </summary>
    protected void EnterP005ScenePopAchieve(int index)
    {
        DelaySetSceneTouchEnable(false, 0);
        PopNeedShowAchieveIndex = index;
        if (index >= mPopNeedShowAchieveKeyList.Count)
        {
            DelaySetSceneTouchEnable(true, 0);
            PopNeedShowAchieveIndex = -1;
        }       
        else
        {
            if (mNewAchieve != null)
            {
                Destroy(mNewAchieve);
            }
            string achieveKey = mPopNeedShowAchieveKeyList[index];
            mNewAchieve = WJUtils.InstantiatePrefab("UI/Game/Prefabs/P005/" + AchievementTemplate.Tem(achieveKey).AchieveItemObtainPrefab, mAchieveShow);
            mNewAchieve.name = achieveKey;
            // Queued pops always use the plain layout: second effect, y -100, scale 1.8 (1.2 for
            // "Achi_10").
            mAchieveShowEffect = mAchieveShow02Effect;
            mNewAchieve.transform.localPosition = new Vector3(0, -100, -10);
            if (achieveKey != "Achi_10")
            {
                mNewAchieve.transform.localScale = Vector3.one * 1.8f;
            }
            else
            {
                mNewAchieve.transform.localScale = Vector3.one * 1.2f;
            }


            if (mNewAchieve.GetComponent<Renderer>().materials.Length == 1)
            {
                if (mNewAchieve.GetComponent<AchieveRenderAdjust>() == null)
                {
                    mNewAchieve.AddComponent<AchieveRenderAdjust>();
                }
                mNewAchieve.GetComponent<AchieveRenderAdjust>().ResetRenderQueue(3000);
            }
            mNewAchieve.GetComponent<Renderer>().sortingLayerName = "Achievement";
            mNewAchieve.GetComponent<Renderer>().sortingOrder = 13;

            mAchieveShow.SetActive(true);
            mMask.GetComponent<NGUIEventDelegate>().enabled = true;
            mMask.GetComponent<UISprite>().color = new Color(0, 0, 0, 0.627451f);
            DOTween.Kill(mAchieveShow.transform);
            mAchieveShow.GetComponent<UIPanel>().alpha = 1;
            mAchieveShow.transform.localScale = Vector3.one;
            mAcheveShowEffevtGo.SetActive(true);
            mAchieveShowEffect.Play();

            DelaySetSceneTouchEnable(true, 0.3f);
            AchievementPopShowAni(mNewAchieve.GetComponent<SkeletonAnimation>());
            mCurShowAcheveKey = achieveKey;
            // The popped-here flag is set as soon as the popup appears, so the OnRefresh after the
            // fly animation keeps the slot's unlocked icon visible.
            if (!Singleton<GameProgressData>.Instance.IsPoppedAchievementInP005Scene(AchievementTemplate.Tem(achieveKey).AchieveItemName))
            {
                Singleton<GameProgressData>.Instance.SetIsPoppedAchievementInP005Scene(AchievementTemplate.Tem(achieveKey).AchieveItemName);
            }
            index++;
        }
    }

    /// <summary>
    /// If the slot's unlocked icon is still hidden (a newly popped achievement), the popup icon
    /// flies into the slot, swaps with the real icon and the shadow fades out. Otherwise the popup
    /// just shrinks and fades. The key must name an existing slot.
    /// </summary>
    protected void EnterP005SceneHideAchieve(string achieveKey)
    {
        GameObject achieveItem = WJUtils.FindGameObjectByName(WJUtils.FindGameObjectByName(mAchievementListGo, achieveKey), "Achieve");
        GameObject achieveShadowItem = WJUtils.FindGameObjectByName(WJUtils.FindGameObjectByName(mAchievementListGo, achieveKey), "AchieveShadow");
        if (!achieveItem.activeSelf)
        {
            mAcheveShowEffevtGo.SetActive(false);
            mAchieveShowEffect.Stop();
            DOTween.Kill(mNewAchieve.transform);
            // The scale tween is paired with a DOMove of the same 0.6 s started in OnStart, so the
            // icon shrinks to 1x while moving to the slot's world position.
            mNewAchieve.transform.DOScale(Vector3.one, 0.6f).SetEase(Ease.Linear).OnStart(delegate()
                {
                    if (mNewAchieve.GetComponent<Renderer>().materials.Length == 1)
                    {
                        if (mNewAchieve.GetComponent<AchieveRenderAdjust>() == null)
                        {
                            mNewAchieve.AddComponent<AchieveRenderAdjust>();
                        }
                        mNewAchieve.GetComponent<AchieveRenderAdjust>().ResetRenderQueue(3000);
                    }
                    mNewAchieve.transform.DOMove(achieveItem.transform.position, 0.6f);
                }).OnComplete(delegate()
                    {
                        if (achieveKey == "Achi_10")
                        {
                            Common.PlaySoundEffect("005:005");
                        }
                        else
                        {
                            Common.PlaySoundEffect("005:004");
                        }
                        mNewAchieve.SetActive(false);
                        achieveItem.SetActive(true);
                        mAchieveShow.SetActive(false);
                        // Fades the shadow sprite's alpha to 0 over 1 s, then deactivates it and
                        // refreshes. Only then does the queue advance, so each queued pop waits
                        // for the previous slot's animation to finish.
                        DOTween.ToAlpha(delegate()
                        {
                            return achieveShadowItem.GetComponent<UISprite>().color;
                        }, delegate(Color color)
                        {
                            achieveShadowItem.GetComponent<UISprite>().color = color;
                        }, 0, 1f).SetEase(Ease.Linear).OnComplete(delegate()
                            {
                                achieveShadowItem.SetActive(false);
                                OnRefresh();
                                if (PopNeedShowAchieveIndex != -1)
                                {
                                    EnterP005ScenePopAchieve(PopNeedShowAchieveIndex + 1);
                                }
                            });
                    });
        }
        else
        {
            HideAchieveShow();
        }
    }

    /// <summary>
    /// Over 0.5 s it scales the popup to zero, fades the panel alpha to 0 and fades the mask to
    /// alpha 0.1. When done, it refreshes the grid, schedules touch back on after 0.3 s,
    /// deactivates the popup and restores the mask's dim color for the next pop.
    /// </summary>
    protected void HideAchieveShow()
    {
        DOTween.Kill(mAchieveShow.transform);
        mAchieveShow.transform.DOScale(Vector3.zero, 0.5f).SetEase(Ease.Linear);
        mAcheveShowEffevtGo.SetActive(false);
        mAchieveShowEffect.Stop();
        DOTween.Kill(mAchieveShow);
        DOTween.To(delegate()
        {
            return mAchieveShow.GetComponent<UIPanel>().alpha;
        }, delegate(float a)
        {
            mAchieveShow.GetComponent<UIPanel>().alpha = a;
        }, 0, 0.5f).SetEase(Ease.Linear).OnStart(delegate()
            {
                DOTween.To(delegate()
                {
                    return mMask.GetComponent<UISprite>().color;
                }, delegate(Color color)
                {
                    mMask.GetComponent<UISprite>().color = color;
                }, new Color(0, 0, 0, 0.1f), 0.5f);
            }).OnComplete(delegate()
                {
                    OnRefresh();
                    DelaySetSceneTouchEnable(true, 0.3f);
                    mAchieveShow.SetActive(false);
                    mMask.GetComponent<UISprite>().color = new Color(0, 0, 0, 0.627451f);
                });
    }

    protected override void OnClickGoback()
    {
        base.OnClickGoback();
        Common.PlaySoundEffect("general:004");
    }

    /// <summary>
    /// Runs the matching setter by name via Invoke after the delay in seconds.
    /// </summary>
    protected void DelaySetSceneTouchEnable(bool enable, float delay)
    {
        if (!enable)
        {
            this.Invoke("SetSceneCannotTouch", delay);
        }
        else
        {
            this.Invoke("SetSceneCanTouch", delay);
        }
    }

    /// <summary>
    /// Also cancels any other pending enable calls, so several scheduled enables collapse into the
    /// first one that fires.
    /// </summary>
    protected void SetSceneCanTouch()
    {
        this.CancelInvoke("SetSceneCanTouch");
        SetSceneTouchEnable(true);
    }

    /// <summary>
    /// Also cancels any other pending disable calls, so only the first scheduled disable takes
    /// effect.
    /// </summary>
    protected void SetSceneCannotTouch()
    {
        this.CancelInvoke("SetSceneCannotTouch");
        SetSceneTouchEnable(false);
    }

}
