using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

/// <summary>
/// P001-P004 rules: progress, finish bookkeeping, saved keys, diamonds, item states, wish bubbles. The scene
/// classes sit on "PBase" without their scene-building hooks (no scene content here); each test hands a
/// method the few objects it reads.
/// </summary>
public class MiniGameTests
{
    // ---- hosts: the scene classes without their scene-building hooks ----
    public class Bath : P001Scene
    {
        protected override void SuperAwake() { }
        protected override void SuperStart() { }
        protected override void OnLoaded() { }
        public void Use(HeartProgressBar bar) { mHeartProgressBar = bar; mUsedScrollItemNameList = new List<string>(); }
        public void Finish(GameObject dog, GameObject root) { mDog = dog.GetComponent<P001Dog>(); Art_Root = root; UI_Root = root; GameFinish(); }
    }
    public class Dress : P002Scene
    {
        protected override void SuperAwake() { }
        protected override void SuperStart() { }
        protected override void OnLoaded() { }
        protected override void SuperDestroy() { }
        public void Use(HeartProgressBar bar) { mHeartProgressBar = bar; mUsedScrollItemNameList = new List<string>(); }
        public void Use(P002Dog dog) { mDog = dog; }
        public void Pick(string key) { CheckGameFinish(key); }
        public void Save() { SaveDressUp(); }
    }
    public class MakeUp : P003Scene
    {
        protected override void SuperAwake() { }
        protected override void SuperStart() { }
        protected override void OnLoaded() { }
        public void Use(HeartProgressBar bar, UIButton next) { mHeartProgressBar = bar; mNextButton = next; mUsedScrollItemNameList = new List<string>(); }
        public void Pick(string key) { CheckGameFinish(key); }
        public void EnterPowder() { isEnteredPowder = true; }
    }
    public class Nails : P004Scenes
    {
        protected override void SuperAwake() { }
        protected override void SuperStart() { }
        protected override void OnLoaded() { }
        public void Use(HeartProgressBar bar) { mHeartProgressBar = bar; mUsedScrollItemNameList = new List<string>(); }
        public void Finish() { GameFinish(); }
        public void UseHands(GameObject left, GameObject right) { diamondRoot01 = left; diamondRoot02 = right; InitDiamondDic(); }
        public void Tap(ScrollItem diamond) { GetDiamondDate(diamond); }
    }
    public class SpaDog : P001Dog
    {
        public void Use(CustomAnimator animator) { mCustomAnimator = animator; }
    }
    public class DressedDog : P002Dog
    {
        public void Wear(Dog.E_DressUpType type, string key) { mCurrentDresses[type] = key; mCurrentDressGos[type] = null; }
    }
    public class Tray : P001TrayContorller
    {
        public string Show(P001WantBubble bubble, TrayContainer first) { wantBubble = bubble; ShowBubble(new List<TrayContainer> { first }); return bubbleIconName; }
        public void Touch(DragObject tool) { IsWantBubble(tool); }
    }
    public class Wish : IdeaOfBubble
    {
        public void Use(string lockType, GameObject bubble) { mBubble = bubble; mBubbleIcon = bubble.AddComponent<UISprite>(); mBubbleTweenScale = bubble.AddComponent<TweenScale>(); InitBubbleIcon(lockType); }
        public BubbleItemState StateOf(string key) { return BubbleState(key); }
    }
    public class Lists : ScrollContainer
    {
        public void Use(string type, List<ScrollItem> items) { mLocationScrollItems = new Dictionary<string, List<ScrollItem>> { { type, items } }; }
    }

    static GameObject Obj(string name) { return new GameObject { name = name }; }

    static T Host<T>() where T : PMiniGame { return World.Add<T>("PBase"); }

    static HeartProgressBar Bar()
    {
        GameObject go = Obj("HeartProgressBar");
        go.AddComponent<UIProgressBar>();
        return go.AddComponent<HeartProgressBar>();
    }

    static T Inactive<T>(string name) where T : Component
    {
        GameObject go = Obj(name);
        go.SetActive(false);
        return go.AddComponent<T>();
    }

    static float Settle(HeartProgressBar bar) { UnityEngine.Host.RunFrames(30, 0.05f); return bar.GetCurProgressBarValue(); }

    // ---- job 10: P001 bath ----
    [Fact]
    public void BathCountsEachToolOnceAndFinishMarksTheSpaDoneWithCoins()
    {
        World.Fresh();
        GameProgressData.CleanSpaState();
        Bath game = Host<Bath>();
        HeartProgressBar bar = Bar();
        game.Use(bar);
        // Trays 1-5 add 0.1 each, the oil plane 0.1 and the perfume (tray 6) 0.4, as P001TrayContorller calls it.
        foreach (string tool in new[] { "Brush", "Brush", "Soap", "Shower", "Dryer", "Oilbottle" })
        {
            game.CheckGameFinish(tool, 0.1f);
        }
        Assert.Equal(0.5f, Settle(bar), 3);
        game.CheckGameFinish("DragOil", 0.1f);
        game.CheckGameFinish("Perfume", 0.4f);
        Assert.Equal(1f, Settle(bar), 3);

        GameObject dog = Obj("2");
        dog.SetActive(false);
        dog.AddComponent<SpaDog>().Use(dog.AddComponent<CustomAnimator>());
        Obj("location_PR_Oil").transform.SetParent(dog.transform, false);
        game.nextButton = Obj("next");
        game.nextButton.SetActive(false);
        game.Finish(dog, Obj("Art"));
        Assert.True(GameProgressData.SpaFinish && GameProgressData.spaHaveCoin);
        Assert.True(game.nextButton.activeSelf);
        Assert.Equal(1, GameProgressData.Instance.GetAchievementItemCount("Achievement_05"));
        GameProgressData.CleanSpaState();
    }

    // ---- job 11: P002 dress-up ----
    [Fact]
    public void DressUpFillsTheBarAtTheSixthDistinctItem()
    {
        World.Fresh();
        Dress game = Host<Dress>();
        HeartProgressBar bar = Bar();
        game.Use(bar);
        foreach (string key in new[] { "Hat_02", "Hat_02", "Glass_02", "Collar_02", "Shoes_02", "Clothes_02" })
        {
            game.Pick(key);
        }
        Assert.Equal(0.85f, Settle(bar), 3);
        game.Pick("Hat_03");
        Assert.Equal(1f, Settle(bar), 3);
    }

    [Fact]
    public void LeavingDressUpSavesEachSlotAndTheColourChoiceUnderTheDogsKeys()
    {
        World.Fresh();
        Dress game = Host<Dress>();
        DressedDog dog = Inactive<DressedDog>("3");
        dog.mRoleKey = "1002";
        dog.mDogIndexKey = 3;
        string[] worn = { "Hat_04", "", "Collar_05", "Clothes_06", "Shoes_07" };
        for (int i = 0; i <= 4; i++)
        {
            dog.Wear((Dog.E_DressUpType)i, worn[i]);
        }
        game.Use(dog);
        game.Save();
        Assert.Equal("Hat_04", PlayerPrefs.GetString("[Role1002_DressHat]_3", "?"));
        Assert.Equal("", PlayerPrefs.GetString("[Role1002_DressGlass]_3", "?"));
        Assert.Equal("Shoes_07", GameProgressData.Instance.QueryDress("1002", 3, "Shoes"));

        dog.SetDressHueByColorItem(Dog.E_DressUpType.Clothes, "Clothes_06", 4);
        Assert.Equal(4, PlayerPrefs.GetInt("[Role1002_DressClothes_DressKeyClothes_06_Color]_3_ColorItemIndex", 0));
    }

    // ---- job 12: P003 make-up ----
    [Fact]
    public void MakeUpOffersNextAtFiveItemsAndHoldsTheBarBelowFullUntilPowder()
    {
        World.Fresh();
        MakeUp game = Host<MakeUp>();
        HeartProgressBar bar = Bar();
        UIButton next = Inactive<UIButton>("NextButton");
        game.Use(bar, next);
        foreach (string key in new[] { "Eyelash_02", "Eyelash_02", "EyeShadow_02", "FacePaint_02", "Blusher_02" })
        {
            game.Pick(key);
        }
        Assert.Equal(0.6f, Settle(bar), 3);
        Assert.False(next.gameObject.activeSelf);
        game.Pick("EyeColors_02");
        Settle(bar);
        game.Pick("EyeColors_20");
        Assert.Equal(0.9f, Settle(bar), 3);
        Assert.True(next.gameObject.activeSelf);
        game.EnterPowder();
        game.Pick("Powder");
        Assert.Equal(1f, Settle(bar), 3);
    }

    [Fact]
    public void EnteringMakeUpCopiesTheSavedMakeUpIntoTheRecoverTable()
    {
        World.Fresh();
        InitStaticDic.SetMakeUpCoverDic();
        P003Dog dog = Inactive<P003Dog>("5");
        dog.mRoleKey = "1003";
        dog.mDogIndexKey = 5;
        GameProgressData.Instance.SetDress("1003", 5, "Eyelash", "Eyelash_07");
        GameProgressData.Instance.SetDress("1003", 5, "EyeShadow", "Eyeshadow_03");
        dog.SaveMakeUpRecoverDic();
        Assert.Equal("Eyelash_07", InitStaticDic.mDMakeUpRecoverDic["Eyelash"]);
        Assert.Equal("Eyeshadow_03", InitStaticDic.mDMakeUpRecoverDic["EyeShadow"]);
        Assert.Equal("", InitStaticDic.mDMakeUpRecoverDic["FacePaint"]);
        dog.ClearMakeUpRecoverDic();
    }

    // ---- job 13: P004 nails ----
    [Fact]
    public void NailsFinishAfterSixDistinctItemsAndMarkTheNailDoneWithCoins()
    {
        World.Fresh();
        GameProgressData.CleanNailState();
        Nails game = Host<Nails>();
        HeartProgressBar bar = Bar();
        game.Use(bar);
        foreach (string key in new[] { "Shape_02", "Shape_02", "Nail_02", "Texture_02", "Combination_01", "Diamond_01" })
        {
            game.CheckGameFinish(key);
        }
        Assert.Equal(0.835f, Settle(bar), 3);
        game.CheckGameFinish("Diamond_02");
        Assert.Equal(1f, Settle(bar), 3);

        game.nextButton = Obj("next");
        game.nextButton.SetActive(false);
        game.Finish();
        Assert.True(GameProgressData.NailFinish && GameProgressData.nailHaveCoin && game.nextButton.activeSelf);
        GameProgressData.CleanNailState();
    }

    [Fact]
    public void TappedDiamondsFillTwentyDistinctSlotsAtTheirTemplatePlaces()
    {
        World.Fresh();
        Nails game = Host<Nails>();
        GameObject left = Obj("diamondRoot"), right = Obj("diamondRoot");
        game.UseHands(left, right);
        ScrollItem item = Inactive<ScrollItem>("Diamond_05");
        item.key = "Diamond_05";
        for (int n = 1; n <= 20; n++)
        {
            game.Tap(item);
        }
        Assert.Equal(20, game.diamondNum);
        RandomDiamondTemplate preset = RandomDiamondTemplate.Tem("Diamond_05");
        for (int slot = 1; slot <= 20; slot++)
        {
            GameObject placed = game.diamondDic[slot].diaObj;
            Assert.Same(slot <= 10 ? left : right, placed.transform.parent.gameObject);
            string finger = (string)typeof(RandomDiamondTemplate).GetField("finger" + slot.ToString("00")).GetValue(preset);
            float[] p = finger.Split('*')[0].Split('+').Select(x => float.Parse(x, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            Assert.Equal(new Vector3(p[0], p[1], p[2]), placed.transform.localPosition);
        }
    }

    // ---- job 25: item lists ----
    [Theory]
    [InlineData("locked", ScrollItem.State.Locked)]
    [InlineData("lockedBought", ScrollItem.State.Normal)]
    [InlineData("lockedVideoUnlocked", ScrollItem.State.New)]
    [InlineData("costed", ScrollItem.State.Costed)]
    [InlineData("costedBought", ScrollItem.State.Normal)]
    [InlineData("selected", ScrollItem.State.Selected)]
    public void ItemListShowsLockCostAndSelectionStates(string kind, ScrollItem.State expected)
    {
        World.Fresh();
        Singleton<GameProgressData>.Instance.clothdata = new Game_ClothData_List();
        IEnumerable<ScrollItemTemplate> all = ScrollItemTemplate.Dic().Values;
        ScrollItemTemplate t = kind.StartsWith("locked")
            ? all.First(x => x.IsLocked && x.CanGetFree == (kind == "lockedVideoUnlocked") && x.Costed == 0)
            : kind.StartsWith("costed") ? all.First(x => x.Costed > 0 && !x.IsLocked) : all.First(x => !x.IsLocked && x.Costed == 0);
        ScrollItem item = Inactive<ScrollItem>(t.key);
        item.Template = t;
        item.key = t.key;
        item.mIcon = Inactive<UISprite>("Icon");
        Lists list = Inactive<Lists>("Scroll");
        list.Use(t.Type, new List<ScrollItem> { item });
        list.OnQueryItem += type => kind == "selected" ? t.key : string.Empty;
        list.ResetItemState(t.Type);
        if (kind == "lockedBought") WJUtils.StandInSetPurchased(StoreTemplate.Tem(t.LockType).IapId, true);
        if (kind == "lockedVideoUnlocked") WJUtils.StandInSetGetFreeUnlocked(item.GetFreeKey, true);
        if (kind == "costedBought") Singleton<GameProgressData>.Instance.PurchasedByCoin(t.key);
        list.ResetItemState(t.Type);
        Assert.Equal(expected, item.CurState);
    }

    [Fact]
    public void NewBadgeClearedThroughTheListReadsBackAsNotNew()
    {
        World.Fresh();
        Singleton<GameProgressData>.Instance.clothdata = new Game_ClothData_List();
        Lists list = Inactive<Lists>("Scroll");
        list.SetIsNewSign("Hat_05", true);
        Assert.True(list.IsNewSign("Hat_05"));
        list.SetIsNewSign("Hat_05", false);
        Assert.False(list.IsNewSign("Hat_05"));
    }

    // ---- job 26: wish bubbles ----
    [Fact]
    public void BathWishPaysAThousandOnlyForTheWishedTool()
    {
        World.Fresh();
        P001TrayContorller.bubbleShowIndex = 0;
        MainScene.getCoin = 600;
        GameObject panel = Obj("BubblePanel");
        GameObject bubble = Obj("Bubble");
        bubble.transform.SetParent(panel.transform, false);
        bubble.AddComponent<TweenScale>();
        Obj("Icon").AddComponent<UISprite>().transform.SetParent(bubble.transform, false);
        P001WantBubble want = panel.AddComponent<P001WantBubble>();
        Tray tray = Inactive<Tray>("PBase");
        Assert.Equal("spabrush01", tray.Show(want, Inactive<TrayContainer>("TrayContainer_01")));
        tray.Touch(Inactive<DragObject>("spasoap02"));
        Assert.Equal(600, MainScene.getCoin);
        tray.Touch(Inactive<DragObject>("spabrush01"));
        Assert.Equal(1000, MainScene.getCoin);
        P001TrayContorller.bubbleShowIndex = 0;
        MainScene.getCoin = 0;
    }

    [Theory]
    [InlineData("Costumes")]
    [InlineData("Cosmetic")]
    [InlineData("Nail")]
    public void WishBubbleCyclesThroughEveryItemStateOfItsLockType(string lockType)
    {
        World.Fresh();
        Wish wish = Inactive<Wish>("PBase");
        wish.Use(lockType, Obj("Bubble"));
        GameProgressData.Instance.SetBubbleCurrentIcon(string.Empty);
        List<IdeaOfBubble.BubbleItemState> seen = new List<IdeaOfBubble.BubbleItemState>();
        for (int i = 0; i < 4; i++)
        {
            // ShowBubble draws at random until the item's state is the next in the cycle; it must find one.
            Assert.True(Task.Run(() => wish.ShowBubble()).Wait(5000), "no " + lockType + " item in the wanted state");
            string key = GameProgressData.Instance.GetBubbleCurrentIcon();
            Assert.Equal(lockType, ScrollItemTemplate.Tem(key).LockType);
            seen.Add(wish.StateOf(key));
        }
        Assert.Equal(new[] { IdeaOfBubble.BubbleItemState.NormalState, IdeaOfBubble.BubbleItemState.GetFreeState,
                             IdeaOfBubble.BubbleItemState.LockState, IdeaOfBubble.BubbleItemState.CostState }, seen);
    }

    [Fact]
    public void TheTwentyFirstDiamondReplacesOneInsteadOfTakingASlotOutsideTheHands()
    {
        World.Fresh();
        Nails game = Host<Nails>();
        GameObject left = Obj("diamondRoot"), right = Obj("diamondRoot");
        game.UseHands(left, right);
        ScrollItem item = Inactive<ScrollItem>("Diamond_05");
        item.key = "Diamond_05";
        for (int n = 1; n <= 21; n++) game.Tap(item);
        Assert.Equal(20, game.diamondNum);
    }

    [Fact]
    public void SelectingANewItemClearsItsNewBadgeForGood()
    {
        World.Fresh();
        Singleton<GameProgressData>.Instance.clothdata = new Game_ClothData_List();
        ScrollItemTemplate t = ScrollItemTemplate.Dic().Values.First(x => x.IsLocked && x.CanGetFree && x.Costed == 0);
        ScrollItem item = Inactive<ScrollItem>(t.key);
        item.Template = t; item.key = t.key; item.mIcon = Inactive<UISprite>("Icon");
        Lists list = Inactive<Lists>("Scroll");
        list.Use(t.Type, new List<ScrollItem> { item });
        string sel = string.Empty;
        list.OnQueryItem += type => sel;
        list.ResetItemState(t.Type);
        WJUtils.StandInSetGetFreeUnlocked(item.GetFreeKey, true);
        list.ResetItemState(t.Type);
        Assert.Equal(ScrollItem.State.New, item.CurState);
        sel = t.key; list.ResetItemState(t.Type);
        Assert.Equal(ScrollItem.State.Selected, item.CurState);
        sel = string.Empty; list.ResetItemState(t.Type);
        Assert.Equal(ScrollItem.State.Normal, item.CurState);
    }

    [Fact]
    public void AnItemUnlockedByABoughtPackIsNewOnceAndStaysClearedAfterUse()
    {
        World.Fresh();
        Singleton<GameProgressData>.Instance.clothdata = new Game_ClothData_List();
        ScrollItemTemplate t = ScrollItemTemplate.Dic().Values.First(x => x.IsLocked && x.CanGetFree && x.Costed == 0);
        string other = ScrollItemTemplate.Dic().Values.First(x => x.Type == t.Type && x.key != t.key).key;
        ScrollItem item = Inactive<ScrollItem>(t.key);
        item.Template = t; item.key = t.key; item.mIcon = Inactive<UISprite>("Icon");
        Lists list = Inactive<Lists>("Scroll");
        list.Use(t.Type, new List<ScrollItem> { item });
        string sel = string.Empty;
        list.OnQueryItem += type => sel;
        list.ResetItemState(t.Type);
        WJUtils.StandInSetPurchased(StoreTemplate.Tem(t.LockType).IapId, true);
        list.ResetItemState(t.Type);
        Assert.Equal(ScrollItem.State.New, item.CurState);
        sel = t.key; list.ResetItemState(t.Type);
        sel = other; list.ResetItemState(t.Type);
        Assert.Equal(ScrollItem.State.Normal, item.CurState);
        Assert.False(list.IsNewSign(t.key));
    }
}
