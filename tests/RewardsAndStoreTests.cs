/*
 * Tests achievement rewards and counting, store purchase and restore, coin purchases, item locks,
 * get-free videos, daily sign-in and the age dialog. Each test starts from Fresh and builds, by
 * name, only the object tree the screen under test looks up, mostly on prefabs loaded through
 * Resources. It then drives the screen with clicks, reflection calls into non-public handlers, or
 * Host frames. Results are read back from the shared GameProgressData singleton, PlayerPrefs or
 * Host.Log.
 */
using System;
using System.Reflection;
using Spine.Unity;
using UnityEngine;
using Xunit;

/// <summary>Achievement rewards and counting, store, coin purchase, locks, get-free videos, sign-in, age.</summary>
public class RewardsAndStoreTests
{
    /// <summary>
    /// Every test reads and writes this one singleton instance, so anything left in it carries into
    /// later tests unless Fresh clears it.
    /// </summary>
    static GameProgressData Data => Singleton<GameProgressData>.Instance;

    /// <summary>World.Fresh, and the cloth data of the singleton, which outlives the world, dropped.</summary>
    internal static void Fresh()
    {
        World.Fresh();
        // Without this, a cloth bought with coins in one test, such as Hat_18, would still count
        // as bought in the next.
        Data.clothdata = null;
    }

    /// <summary>
    /// Creates an empty named object under parent, or at the root when parent is null; passing
    /// false to SetParent keeps the local position, rotation and scale as they were.
    /// </summary>
    static GameObject Kid(GameObject parent, string name)
    {
        GameObject go = new GameObject { name = name };
        go.transform.SetParent(parent == null ? null : parent.transform, false);
        return go;
    }

    /// <summary>
    /// World.Add takes the name first and the parent second, so this only reorders the arguments to
    /// match Kid.
    /// </summary>
    static T Kid<T>(GameObject parent, string name) where T : Component
    {
        return World.Add<T>(name, parent);
    }

    /// <summary>The prefab Resources hands out for path, with the popup base's "content" and "mask".</summary>
    static GameObject PopupPrefab(string path)
    {
        // The children are added to the object Resources hands back, not to a copy, so every popup
        // later built from this path finds "content" and "mask".
        GameObject prefab = Resources.Load<GameObject>(path);
        Kid<UIWidget>(prefab, "content");
        Kid<UISprite>(prefab, "mask");
        return prefab;
    }

    static object Call(object target, string method, params object[] args)
    {
        // Finds an instance method by name, public or not, and invokes it. GetMethod returns null
        // for a missing name, so a renamed handler fails here with a NullReferenceException; an
        // overloaded name throws AmbiguousMatchException.
        return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
            .Invoke(target, args);
    }

    static T Off<T>(string name) where T : Component
    {
        // The object is made inactive before the component is added, so Unity delays Awake until
        // activation and the test can set fields first.
        GameObject go = new GameObject { name = name };
        go.SetActive(false);
        return go.AddComponent<T>();
    }

    // ---- P005 claim rewards ----

    class Gallery : P005Scene
    {
        /// <summary>
        /// The three hooks are emptied so the base scene's own start-up code does not run; Build
        /// supplies the fields the tests need by hand.
        /// </summary>
        protected override void SuperAwake() { } protected override void SuperStart() { } protected override void OnLoaded() { }
        /// <summary>
        /// mNewAchieve is the pop-up icon shown by the last tap; the replay test reads its
        /// SkeletonAnimation through this property.
        /// </summary>
        public GameObject Shown => mNewAchieve;

        /// <summary>
        /// Must run before Host.Step and before any Tap: it sets the reward notice and its label,
        /// the show panel, its mask with an NGUIEventDelegate, and the two decoration particle
        /// systems under "Effect".
        /// </summary>
        public void Build()
        {
            mRewardNotice = Kid(null, "RewardNotice");
            mRewardNoticeLabel = Kid<UILabel>(mRewardNotice, "text_get");
            mAchieveShow = Kid<UIPanel>(null, "AchieveShow").gameObject;
            mMask = Kid<UISprite>(mAchieveShow, "Mask").gameObject;
            mMask.AddComponent<NGUIEventDelegate>();
            mAcheveShowEffevtGo = Kid(mAchieveShow, "Effect");
            mAchieveShow01Effect = Kid<ParticleSystem>(mAcheveShowEffevtGo, "P005_Decoration");
            mAchieveShow02Effect = Kid<ParticleSystem>(mAcheveShowEffevtGo, "P005_Decoration_2");
        }

        public void Tap(GameObject achieve)
        {
            // Passes the slot button's NGUIEventDelegate to the protected OnClickAchieve, the
            // handler a click on that button would reach.
            OnClickAchieve(achieve.GetComponent<NGUIEventDelegate>());
        }
    }

    /// <summary>The pop-up icon prefab of Achi_04 and its slot in the grid; the slot's "Achieve" button.</summary>
    static GameObject EarnedSlot()
    {
        // The icon prefab gets a MeshRenderer and a SkeletonAnimation, so the pop-up built from it
        // has an animation whose name the replay test can read.
        GameObject icon = Resources.Load<GameObject>("UI/Game/Prefabs/P005/Achieve_04");
        icon.AddComponent<MeshRenderer>();
        icon.AddComponent<SkeletonAnimation>();
        // The slot is named Achi_04. The first test expects Achi_04's template reward while it
        // checks Achievement_01's obtained flag, so the slot name and the achievement key are
        // separate inputs.
        GameObject slot = Kid(null, "Achi_04");
        Kid<SkeletonAnimation>(slot, "finger").gameObject.AddComponent<FingerTip>();
        return Kid<NGUIEventDelegate>(slot, "Achieve").gameObject;
    }

    [Fact]
    public void TappingAnEarnedAchievementPaysItsRewardOnlyTheFirstTime()
    {
        Fresh();
        GameObject achieve = EarnedSlot();
        // Off keeps the gallery inactive; this test only needs the payout, while the replay test
        // uses World.Add so the gallery is active and its timers run.
        Gallery gallery = Off<Gallery>("PBase");
        gallery.Build();
        Host.Step();
        // Starting at 50 coins makes the expected total 50 plus one Achi_04 reward; a second
        // payout would add the reward twice.
        Data.SaveCoins(50);
        Data.AchievementCanGet("Achievement_01");

        gallery.Tap(achieve);
        // This second tap is the duplicate under test: the coins, the obtained flag and the
        // obtained count must all stay as the first tap left them.
        gallery.Tap(achieve);

        Assert.Equal(50 + AchievementTemplate.Tem("Achi_04").AchieveItemRewardCount, Data.GetCoins());
        Assert.True(Data.IsAchievementObtained("Achievement_01"));
        Assert.Equal(1, Data.GetAchievementObtainedCount());
    }

    // A pop-up replaced by the next one is no longer replayed: its 6 s timer ends with it.
    [Fact]
    public void AReplacedPopUpIconIsNoLongerReplayed()
    {
        Fresh();
        GameObject achieve = EarnedSlot();
        Gallery gallery = World.Add<Gallery>("PBase");
        gallery.Build();
        Host.Step();
        Data.AchievementCanGet("Achievement_01");

        gallery.Tap(achieve);
        // After 60 frames the first pop-up must have settled into its idle animation before it is
        // replaced.
        Host.RunFrames(60);
        SkeletonAnimation first = gallery.Shown.GetComponent<SkeletonAnimation>();
        Assert.Equal("aniIdle", first.AnimationName);
        // The second tap replaces the shown icon. If the first icon's timer outlived it, the later
        // frames would replay the first icon and change its animation away from aniIdle.
        gallery.Tap(achieve);
        Host.RunFrames(150);

        Assert.Equal("aniIdle", first.AnimationName);
    }

    // ---- achievement counting ----

    [Fact]
    public void AnAchievementUnlocksAtItsTemplateCountAndCountsOnceTowardAchi10()
    {
        Fresh();
        int goal = AchievementTemplate.Tem("Achi_05").AchieveItemCount;
        // The loop runs goal - 1 times; for a goal of 5 it adds 4, one short of unlocking.
        for (int i = 1; i < goal; i++)
        {
            Achievement.AddAchievementItemCount("Achi_05", "Achievement_03");
        }
        Assert.False(Data.IsAchievementCanGet("Achievement_03"));

        // The first of these two calls reaches the goal and the second passes it. Achievement_10
        // must still count 1, so reaching a goal counts once and is not recounted on later
        // increments.
        Achievement.AddAchievementItemCount("Achi_05", "Achievement_03");
        Achievement.AddAchievementItemCount("Achi_05", "Achievement_03");

        Assert.True(Data.IsAchievementCanGet("Achievement_03"));
        Assert.Equal(1, Data.GetAchievementItemCount("Achievement_10"));
    }

    [Fact]
    public void Achi10UnlocksWhenTheNineOthersHaveUnlocked()
    {
        Fresh();
        foreach (AchievementTemplate t in AchievementTemplate.Lis())
        {
            if (t.key != "Achi_10")
            {
                // Checked before each set, so Achievement_10 must stay locked until the last of
                // the other templates has been set.
                Assert.False(Data.IsAchievementCanGet("Achievement_10"));
                // Sets each template's item count straight to its goal instead of incrementing it
                // step by step.
                Achievement.SetAchievementItemCount(t.key, t.AchieveItemName, t.AchieveItemCount);
            }
        }
        Assert.True(Data.IsAchievementCanGet("Achievement_10"));
    }

    // ---- store purchase callback ----

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void BuyingTheFullVersionUnlocksOnlyWhenBillingSaysBought(bool bought)
    {
        Fresh();
        // Makes billing answer bought or not for the GetAll product's IAP id; the two rows cover
        // both answers.
        WJUtils.StandInSetPurchased(StoreTemplate.Tem("GetAll").IapId, bought);
        Store store = Off<Store>("Store");
        StoreItem item = Off<StoreItem>("GetAll");
        item.TargetStore = store;
        int unlocks = 0;
        // Counts the purchase callbacks; the expectation is exactly one on a purchase and none
        // otherwise.
        Store.EventStore onPurchased = () => unlocks++;
        Store.OnStorePurchasedCallback += onPurchased;
        try
        {
            Call(item, "OnClickBuy");
        }
        finally
        {
            // The handler is removed and the static ClickItem cleared even if the call throws,
            // since both are static and would otherwise reach other tests.
            Store.OnStorePurchasedCallback -= onPurchased;
            Store.ClickItem = null;
        }
        // All three outcomes follow the billing answer: the full-version flag, the restore flag
        // and the callback count.
        Assert.Equal(bought, Data.IsGet10000CoinsPurchasedAll());
        Assert.Equal(bought, GameProgressData.IsRestore());
        Assert.Equal(bought ? 1 : 0, unlocks);
    }

    [Theory]
    [InlineData("GetAll", true)]
    [InlineData("Spa", false)]
    [InlineData(null, false)]
    public void RestoreMarksRestoredOnlyWhenTheFullVersionIsOwned(string owned, bool restored)
    {
        Fresh();
        if (owned != null)
        {
            // The null row owns nothing. The "Spa" row owns a different pack, which must not count
            // as the full version.
            WJUtils.StandInSetPurchased(StoreTemplate.Tem(owned).IapId, true);
        }
        Call(Off<Store>("Store"), "OnClickRestore");
        Assert.Equal(restored, GameProgressData.IsRestore());
        // In every row restoring leaves the full-version purchase flag unset; only the restore
        // flag changes.
        Assert.False(Data.IsGet10000CoinsPurchasedAll());
    }

    // ---- buy an item with coins ----

    [Theory]
    [InlineData(500, "tips_cost", "btn_ok", true)]
    [InlineData(499, "tips_coinnotenough", "btn_closenotenough", false)]
    public void CostCoinDialogOffersThePurchaseOnlyWithEnoughCoins(int coins, string shown, string button, bool bought)
    {
        Fresh();
        GameObject prefab = PopupPrefab("UI/Prefabs/CostCoinDialog");
        GameObject cost = Kid(prefab, "tips_cost");
        Kid<UIButton>(cost, "btn_ok");
        Kid<UIButton>(cost, "btn_close");
        GameObject notEnough = Kid(prefab, "tips_coinnotenough");
        Kid<UIButton>(notEnough, "btn_oknotenough");
        Kid<UIButton>(notEnough, "btn_closenotenough");
        Kid<UISprite>(prefab, "icon_dress");
        Kid<UILabel>(prefab, "text_coin");
        Data.SaveCoins(coins);
        // Pins the item price at 500, so the 499 row is exactly one coin short.
        Assert.Equal(500, ScrollItemTemplate.Tem("Hat_18").Costed);
        bool purchased = false;

        // The last argument is the purchase callback; the test only records whether it ran.
        CostCoinDialog dialog = CostCoinDialog.ShowCostCoinDialog("Hat_18", "P002", null, () => purchased = true);
        Host.Step();
        Transform tips = dialog.transform.Find(shown);
        Assert.True(tips.gameObject.activeInHierarchy);
        // Exactly one of the two tip panels is active: the cost prompt with enough coins, the
        // not-enough prompt otherwise.
        Assert.False(Active(dialog, shown == "tips_cost" ? "tips_coinnotenough" : "tips_cost"));
        UICamera.Click(tips.Find(button).gameObject);
        Host.RunFrames(30);

        Assert.Equal(bought, purchased);
        Assert.Equal(bought, Data.IsPurchaseByCoin("Hat_18"));
        // The quotes around the key keep the match to Hat_18 as a whole quoted string in the saved
        // cloth data under "ClothData".
        Assert.Equal(bought, PlayerPrefs.GetString("ClothData", "").Contains("\"Hat_18\""));
        // Checked in both rows: the dialog closes whether the purchase went through or not.
        Assert.False(dialog.gameObject.activeSelf);
    }

    // ---- locked items ----

    static LockObject Lock(Store.StoreType type, bool needCoin)
    {
        Resources.Load<GameObject>("Particles/general/general_Unlock").AddComponent<ParticleSystem>(); // the unlock effect
        // The fields are set while the lock is inactive, then it is activated and stepped once, so
        // it picks its face from these values and the current purchase state.
        LockObject lk = Off<LockObject>("Lock");
        lk.LockType = type;
        // Hat_18 is the key that both the coin-purchase record and the get-free unlock record are
        // checked against in the lock tests.
        lk.GetFreeKey = "Hat_18";
        lk.NeedCoin = needCoin;
        lk.LockObj = Kid(lk.gameObject, "LockObj");
        lk.CoinObj = Kid(lk.gameObject, "CoinObj");
        lk.GetFreeObj = Kid(lk.gameObject, "GetFreeObj");
        lk.gameObject.SetActive(true);
        Host.Step();
        return lk;
    }

    static string Shown(LockObject lk)
    {
        // Unity's overloaded == makes a destroyed component compare equal to null, so a lock that
        // removed itself reads as "unlocked".
        if (lk == null)
        {
            return "unlocked";
        }
        // Returns the name of the first active face in this order, and "none" when all three are
        // hidden.
        foreach (GameObject o in new[] { lk.LockObj, lk.CoinObj, lk.GetFreeObj })
        {
            if (o.activeSelf)
            {
                return o.name;
            }
        }
        return "none";
    }

    [Fact]
    public void AStoreLockOpensWhenItsPackIsBought()
    {
        Fresh();
        LockObject lk = Lock(Store.StoreType.Spa, false);
        Assert.Equal("LockObj", Shown(lk));

        WJUtils.StandInSetPurchased(StoreTemplate.Tem("Spa").IapId, true);
        // Purchases are only noticed through this notification; the two frames let the lock react
        // and its destruction take effect.
        Store.NotifyPurchasedCallback();
        Host.RunFrames(2);

        Assert.Equal("unlocked", Shown(lk));
    }

    /// <summary>
    /// Rows: no coin option and no get-free shows the store lock; a coin option shows CoinObj; a
    /// get-free unlock opens the lock; buying with coins opens a coin lock.
    /// </summary>
    [Theory]
    [InlineData(false, false, false, "LockObj")]
    [InlineData(true, false, false, "CoinObj")]
    [InlineData(false, true, false, "unlocked")]
    [InlineData(true, false, true, "unlocked")]
    public void ALockShowsCoinsOrStoreUntilUnlocked(bool needCoin, bool getFreeUnlocked, bool boughtByCoin, string shown)
    {
        Fresh();
        WJUtils.StandInSetGetFreeUnlocked("Hat_18", getFreeUnlocked);
        if (boughtByCoin)
        {
            Data.PurchasedByCoin("Hat_18");
        }
        Assert.Equal(shown, Shown(Lock(Store.StoreType.Costumes, needCoin)));
    }

    // ---- get free by watching videos ----

    static GetFreePanel GetFree(string key)
    {
        // Builds the panel prefab with its buttons, "connecting", "Times" and "schedule", pops it
        // up, waits two frames and returns the live instance found in the scene.
        GameObject prefab = PopupPrefab("UI/GetFree/Prefabs/GetFreePanel");
        foreach (string btn in new[] { "Close", "get", "watch" })
        {
            Kid<UIButton>(prefab, btn);
        }
        Kid(prefab, "connecting");
        Kid<UILabel>(prefab, "Times");
        Kid<UISprite>(prefab, "schedule");
        GetFreePanel.Popup(key);
        Host.RunFrames(2);
        return UnityEngine.Object.FindObjectOfType<GetFreePanel>();
    }

    static string Label(Component c, string name) => c.transform.Find(name).GetComponent<UILabel>().text;

    /// <summary>
    /// Uses activeSelf, so it reports the object's own flag even when a parent is inactive.
    /// </summary>
    static bool Active(Component c, string name) => c.transform.Find(name).gameObject.activeSelf;

    [Theory]
    [InlineData(0, 0)]
    [InlineData(2, 2)]
    public void AWatchedVideoCountsTowardTheGoalAndGetSpendsIt(int before, int after)
    {
        Fresh();
        // Both rows expect the stored count to be the same before and after, 0 and 2, even though
        // the panel shows 1/1 in between.
        PlayerPrefs.SetInt("GETFREE_VIDEO_TIMES", before);
        GetFreePanel panel = GetFree("MaleRole02");
        // Sets the get-free flag under the "_getfreepanel_" key; the following test leaves it
        // unset, and there the watch counts nothing.
        WJUtils.StandInSetGetFreeUnlocked("_getfreepanel_", true);

        Call(panel, "OnClickWatch");
        // The goal shown is 1, so one watch fills it to "1/1" and the "get" button appears.
        Assert.Equal("1/1", Label(panel, "Times"));
        Assert.True(Active(panel, "get"));
        UICamera.Click(panel.transform.Find("get").gameObject);

        // The -1 default would only show up if the key had been removed.
        Assert.Equal(after, PlayerPrefs.GetInt("GETFREE_VIDEO_TIMES", -1));
        Assert.True(GetFreePanel.IsMaleUnlock("MaleRole02"));
    }

    [Fact]
    public void WithoutAReadyOrRewardedVideoThePanelWaitsAndCountsNothing()
    {
        Fresh();
        GetFreePanel panel = GetFree("MaleRole02");
        // With the flag unset, the panel shows no progress and the "connecting" marker, with
        // "watch" hidden.
        Assert.Equal("0/1", Label(panel, "Times"));
        Assert.True(Active(panel, "connecting"));
        Assert.False(Active(panel, "watch"));

        // Calling the handler directly, without the hidden button, still must not count a video or
        // unlock the role.
        Call(panel, "OnClickWatch");

        Assert.Equal("0/1", Label(panel, "Times"));
        Assert.False(Active(panel, "get"));
        Assert.False(GetFreePanel.IsMaleUnlock("MaleRole02"));
    }

    // ---- daily sign-in ----

    // The sign-in screen as its prefab holds it: seven days under "DaysBack" (a button with its collider, the
    // Lock/UnLock faces with their labels and icons), the title; the coin box and the game menu beside it.
    static void SignInScreen()
    {
        GameObject prefab = Resources.Load<GameObject>("UI/Game/Prefabs/P009/SignIn");
        foreach (string n in new[] { "SignInScene", "CH_04", "TextLab_infor", "End" }) Kid(prefab, n);
        Kid<TweenScale>(prefab, "TextLab_title");
        GameObject days = Kid(prefab, "DaysBack");
        for (int d = 1; d <= 7; d++)
        {
            GameObject day = Kid<UIButton>(days, "Day0" + d).gameObject;
            Kid<UILabel>(day, "tex_number");
            Kid<UISprite>(day, "mark_got");
            foreach (string face in new[] { "Lock", "UnLock" })
            {
                GameObject f = Kid(day, face);
                Kid<UILabel>(f, "tex_count"); Kid<UILabel>(f, "tex_count_2"); Kid<UISprite>(f, "Icon"); Kid<UISprite>(f, "Icon_got");
            }
        }
        GameObject coins = Resources.Load<GameObject>("UI/Prefabs/CoinsBox");
        Kid<UILabel>(coins, "coinsLab").text = "0"; Kid<UISprite>(coins, "coinsIcon"); Kid<UIButton>(coins, "coinsBtn"); Kid(coins, "back");
    }

    static string Day(DateTime d)
    {
        // Month and day are not zero-padded, so month 3, day 5 ends in "_3_5".
        return d.Year + "_" + d.Month + "_" + d.Day;
    }

    [Theory]
    [InlineData(1, 100)]
    [InlineData(7, 2000)]
    public void ClaimingTodaysDayPaysItsRewardAndClosesSignInUntilTomorrow(int day, int reward)
    {
        Fresh();
        PopupPrefab("UI/Game/Prefabs/P009/SignInDialog");
        SignInScreen();
        GameObject menu = Kid(Kid(null, "UI Root"), "PopupMenu");
        // A last sign-in yesterday with day - 1 days signed makes today day number `day` of the
        // seven.
        Data.SetSignInTime(Day(DateTime.Today.AddDays(-1)));
        Data.SetSignedInTimes(day - 1);
        SignInManager sign = SignInManager.ShowSign();
        Host.RunFrames(60);   // the days scale in one after another; then today's can be claimed
        // The game menu is hidden while the sign-in screen is up.
        Assert.False(menu.activeSelf);

        UICamera.Click(sign.transform.Find("DaysBack/Day0" + day).gameObject);

        // Fresh leaves no coins, so the balance equals the day's reward: 100 on day 1 and 2000 on
        // day 7.
        Assert.Equal(reward, Data.GetCoins());
        Assert.Equal(day, Data.GetSignedInTimes());
        bool closed = false;
        // Called again on the same day, ShowSign returns null and runs the close callback at once.
        Assert.Null(SignInManager.ShowSign(() => closed = true));
        Assert.True(closed);
    }

    /// <summary>
    /// Rows: never signed in shows; already signed today does not; yesterday with 3 days shows;
    /// yesterday with all 7 days used does not.
    /// </summary>
    [Theory]
    [InlineData(null, 0, true)]
    [InlineData(0, 3, false)]
    [InlineData(-1, 3, true)]
    [InlineData(-1, 7, false)]
    public void SignInShowsOncePerDayForSevenDays(int? daysAgo, int signedTimes, bool shows)
    {
        Fresh();
        if (daysAgo.HasValue)
        {
            Data.SetSignInTime(Day(DateTime.Today.AddDays(daysAgo.Value)));
        }
        Data.SetSignedInTimes(signedTimes);
        Assert.Equal(shows, SignInManager.ShowSign() != null);
    }

    // ---- age dialog ----

    static AgeDialog Age(Action onOk = null)
    {
        GameObject prefab = PopupPrefab("UI/Base/Prefabs/AgeDialog");
        prefab.AddComponent<AgeDialog>();
        GameObject numbers = Kid(prefab, "NumberButtons");
        for (int i = 0; i < 10; i++)
        {
            Kid<UIButton>(numbers, "Number0" + i);
            Kid<UILabel>(numbers.transform.Find("Number0" + i).gameObject, "number").text = i.ToString();
        }
        Kid<UIButton>(prefab, "OK_button");
        Kid<UIButton>(prefab, "Delete_button");
        Kid<UILabel>(prefab, "AgeLabel");
        // The wrapper lets Age be called without a callback.
        AgeDialog dialog = AgeDialog.ShowDialog(() => { if (onOk != null) onOk(); });
        Host.Step();
        return dialog;
    }

    static void Tap(AgeDialog dialog, string keys)
    {
        foreach (string k in keys.Split(','))
        {
            string name = k == "Del" ? "Delete_button" : k == "OK" ? "OK_button" : "Number0" + k;
            // OK and Delete are direct children, while the digit buttons sit under
            // "NumberButtons", so a second lookup is tried when the first finds nothing.
            Transform t = dialog.transform.Find(name) ?? dialog.transform.Find("NumberButtons/" + name);
            UICamera.Click(t.gameObject);
        }
    }

    [Fact]
    public void OkOnATypedAgeMarksTheAgeDialogShown()
    {
        Fresh();
        bool called = false;
        AgeDialog dialog = Age(() => called = true);
        Tap(dialog, "1,2,OK");
        Host.RunFrames(30);
        Assert.True(Data.IsShowedAgeDialog());
        Assert.True(called);
        // The entered age also reaches the log as "ageEN 12".
        Assert.Contains(Host.Log, l => l.Contains("ageEN 12"));
    }

    /// <summary>
    /// Rows: a third digit is ignored ("12"); a leading zero is dropped ("0,7" gives "7"); a lone
    /// zero leaves the label empty with OK hidden; Delete removes the only digit.
    /// </summary>
    [Theory]
    [InlineData("1,2,3", "12", true)]
    [InlineData("0,7", "7", true)]
    [InlineData("0", "", false)]
    [InlineData("4,Del", "", false)]
    public void AgeTakesTwoDigitsWithoutALeadingZero(string keys, string age, bool okShown)
    {
        Fresh();
        AgeDialog dialog = Age();
        Tap(dialog, keys);
        Assert.Equal(age, Label(dialog, "AgeLabel"));
        Assert.Equal(okShown, Active(dialog, "OK_button"));
    }
}
