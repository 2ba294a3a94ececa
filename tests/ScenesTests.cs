/*
 * Tests scene changes through LoadingScene and its ad and rating decisions, along with the popup
 * boards, the game menu, the snapshot buttons, the sub-scroll and WJAction. LoadingScene's private
 * static current and next scene fields are read and set through reflection. Tests that change
 * these or other statics put them back in finally blocks, so later tests start from the same
 * values.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ScenesTests
{
    /// <summary>
    /// Static fields, so GetValue and SetValue take null as the target.
    /// </summary>
    private static readonly FieldInfo NextScene = typeof(LoadingScene).GetField("sNextScene", BindingFlags.NonPublic | BindingFlags.Static);
    private static readonly FieldInfo CurScene = typeof(LoadingScene).GetField("sCurScene", BindingFlags.NonPublic | BindingFlags.Static);

    // A scene change with the player's scenes: the loading screen opens over the current scene and ignores a second call;
    // with its content in place (its dogs, the fade's "Widget", "ReviewVersion") it goes on to the target,
    // whose "PBase" is the target's page while the loading screen still lives.
    [Fact]
    public void GotoSceneGoesThroughTheLoadingScreenToTheTargetsPageAndIgnoresCallsWhileLoading()
    {
        World.Fresh();
        // Cleared first because a leftover true would make GotoScene ignore the call, as the
        // second call below shows.
        LoadingScene.IsLoading = false;
        try
        {
            Program.Run("P006", 3);
            System.Action player = Host.SceneBuilder("LoadingScene");
            // Wraps the registered builder, so after the LoadingScene scene is built the content
            // its code expects is added under it.
            Host.RegisterScene("LoadingScene", () => { player(); LoadingContent(GameObject.Find("LoadingScene")); });
            LoadingScene.GotoScene("P002");
            // Made while loading is already under way, so it is ignored and the next scene stays
            // P002.
            LoadingScene.GotoScene("P003");
            Host.RunFrames(3);
            Assert.Equal("LoadingScene", Host.ActiveScene);
            Assert.NotNull(Object.FindObjectOfType<P006Scene>());
            Assert.NotNull(Object.FindObjectOfType<LoadingScene>());
            Assert.True(LoadingScene.IsLoading);
            Assert.Equal("P002", NextScene.GetValue(null));
            // Steps until P002 is active; the 600-frame bound keeps a stalled load from looping
            // forever.
            for (int i = 0; i < 600 && Host.ActiveScene != "P002"; i++) Host.Step();
            Assert.Equal("P002", Host.ActiveScene);
            // The loading screen still exists once P002 is active, and P002's PBase is already its
            // P002Scene.
            Assert.NotNull(Object.FindObjectOfType<LoadingScene>());
            Assert.IsType<P002Scene>(GameObject.Find("PBase").GetComponent<PBase>());
            Host.RunFrames(60);
            // After 60 more frames loading has ended and the loading object is gone.
            Assert.False(LoadingScene.IsLoading);
            Assert.Null(Object.FindObjectOfType<LoadingScene>());
        }
        finally
        {
            LoadingScene.IsLoading = false;
        }
    }

    // The loading scene's content: a dog under dogRoot with its eyelashes, the fade's widget, the review sign.
    private static void LoadingContent(GameObject loading)
    {
        GameObject dogs = new GameObject { name = "dogs" };
        GameObject dog = new GameObject { name = "dog" };
        dog.transform.SetParent(dogs.transform, false);
        World.Add<MeshRenderer>("Eyelash_l", dog);
        World.Add<MeshRenderer>("Eyelash_r", dog);
        // dogRoot holds the single "dog" with its two eyelash renderers.
        loading.GetComponent<LoadingScene>().dogRoot = dogs;
        World.Add<UIWidget>("Widget", loading);
        new GameObject { name = "ReviewVersion" };
    }

    // A page loaded by the start runs PBase's hooks through to OnLoaded, where PMiniGame stores the page.
    [Fact]
    public void LoadingAPageRunsItsHooksThroughToOnLoaded()
    {
        World.Fresh();
        // Set to Main first, so the assertion shows that loading P005 changed the index; the
        // finally block sets it back.
        GameProgressData.SceneIndex = (int)PageNumber.Main;
        try
        {
            Program.Run("P005", 3);
            Assert.Equal("P005", Host.ActiveScene);
            Assert.Equal((int)PageNumber.P005, GameProgressData.SceneIndex);
        }
        finally
        {
            GameProgressData.SceneIndex = (int)PageNumber.Main;
        }
    }

    /// <summary>
    /// Rows map the sender's Index to a loading dog: 1 to 0, 2 to 1, 7 to 2, 20 to 3.
    /// </summary>
    [Theory]
    [InlineData(1, 0)]
    [InlineData(2, 1)]
    [InlineData(7, 2)]
    [InlineData(20, 3)]
    public void SetDogIndexShowsTheLoadingDogOfTheSendersBreed(int index, int dog)
    {
        World.Fresh();
        GameObject go = new GameObject { name = "Dog" };
        go.SetActive(false);
        DogAI sender = go.AddComponent<DogAI>();
        sender.Index = index;
        LoadingScene.SetDogIndex(sender);
        Assert.Equal(dog, LoadingScene.dogIndex);
        // An Index of 0 leaves the dog index unchanged, while a null sender resets it to 0.
        sender.Index = 0;
        LoadingScene.SetDogIndex(sender);
        Assert.Equal(dog, LoadingScene.dogIndex);
        LoadingScene.SetDogIndex(null);
        Assert.Equal(0, LoadingScene.dogIndex);
    }

    /// <summary>
    /// Exposes the protected ad methods so tests can call them without running a scene change.
    /// </summary>
    private class AdsProbe : LoadingScene
    {
        public void Ads() { AddChartboost(); }
        public bool Video() { return ShouldDisplayVideoAds(); }
    }

    private static AdsProbe Probe(string from, string to)
    {
        // Sets the current and next scene the ad methods read, then adds the probe to an inactive
        // object so its lifecycle hooks do not run.
        CurScene.SetValue(null, from);
        NextScene.SetValue(null, to);
        GameObject go = new GameObject { name = "Loading" };
        go.SetActive(false);
        return go.AddComponent<AdsProbe>();
    }

    // The first scene change shows the Startup ad once; later ones the Default ad on the way into Main.
    [Fact]
    public void FirstSceneChangeShowsTheStartupAdOnceThenTheDefaultAdIntoMain()
    {
        World.Fresh();
        object cur = CurScene.GetValue(null), next = NextScene.GetValue(null);
        try
        {
            GameProgressData.DisenableIsGuide();
            AdsProbe probe = Probe("P001", "Main");
            // The first call shows the Startup ad and clears the first-click-play flag, so the
            // second call shows the Default ad instead.
            probe.Ads();
            Assert.Contains(Host.Log, l => l.Contains("ChartBoostCheckCounterAndShow: Startup"));
            Assert.False(Singleton<GameProgressData>.Instance.IsFirstClickPlay());
            Host.Log.Clear();
            probe.Ads();
            Assert.Contains(Host.Log, l => l.Contains("ChartBoostCheckCounterAndShow: Default"));
            Assert.DoesNotContain(Host.Log, l => l.Contains("Startup"));
        }
        finally
        {
            CurScene.SetValue(null, cur);
            NextScene.SetValue(null, next);
        }
    }

    /// <summary>
    /// The video ad shows only with IsGuide 0 going from P001 into Main, and not when AppraiseStart
    /// is 2 or 3. The rating prompt appears only at AppraiseStart 3, which then becomes 4. Rows
    /// with -1 leave AppraiseStart as World.Fresh left it, which the last assertion shows is -1.
    /// </summary>
    [Theory]
    [InlineData(3, 1, "P001", "Main", false, true, 4)]
    [InlineData(4, 0, "P001", "Main", true, false, 4)]
    [InlineData(2, 0, "P001", "Main", false, false, 2)]
    [InlineData(-1, 0, "P001", "Main", true, false, -1)]
    [InlineData(-1, 1, "P001", "Main", false, false, -1)]
    [InlineData(-1, 0, "Main", "P001", false, false, -1)]
    [InlineData(-1, 0, "FirstScene", "Main", false, false, -1)]
    [InlineData(-1, 0, "P001", "P002", false, false, -1)]
    public void VideoAdOnlyIntoMainAfterTheGuideAndTheRatingPromptOnceAtStageThree(int appraise, int guide, string from, string to, bool ad, bool rating, int appraiseAfter)
    {
        World.Fresh();
        object cur = CurScene.GetValue(null), next = NextScene.GetValue(null);
        try
        {
            if (appraise >= 0) GameProgressData.AppraiseStart = appraise;
            PlayerPrefs.SetInt("IsGuide", guide);
            Assert.Equal(ad, Probe(from, to).Video());
            Assert.Equal(rating, Host.Log.Exists(l => l.Contains("PromptForRating")));
            Assert.Equal(appraiseAfter, GameProgressData.AppraiseStart);
        }
        finally
        {
            CurScene.SetValue(null, cur);
            NextScene.SetValue(null, next);
        }
    }
    // Popups: the prefab ShowDialog instantiates, with the two children PopupBoxBase reads ("content", "mask")
    // and the board's buttons, whose clicks target the prefab's own board, as the prefab holds them.
    private static GameObject Board<T>(string path, params string[] buttons) where T : PopupBoxBase
    {
        GameObject prefab = Resources.Load<GameObject>(path);
        World.Add<UIWidget>("content", prefab);
        World.Add<UISprite>("mask", prefab);
        T board = prefab.AddComponent<T>();
        foreach (string button in buttons)
        {
            // Every button's click goes to the board's OnButtonClick, which reads which button was
            // pressed.
            World.Add<UIButton>(button, prefab).onClick.Add(new EventDelegate(board, "OnButtonClick"));
        }
        return prefab;
    }

    private static T Click<T>(string button) where T : PopupBoxBase
    {
        // Returns the board it clicked, so the caller can check later that it was destroyed.
        T shown = Object.FindObjectOfType<T>();
        UICamera.Click(shown.transform.Find(button).gameObject);
        return shown;
    }

    private class Warning : WarmingBoard
    {
        /// <summary>
        /// Exposes the protected static isShow, so the test can act as if another warning board
        /// were already open.
        /// </summary>
        public static bool Open { get { return isShow; } set { isShow = value; } }
    }

    // The leave-game prompt runs the caller's callback on Yes only, after the board hides.
    [Theory]
    [InlineData("Buttonyes", true)]
    [InlineData("Buttonno", false)]
    [InlineData("ButtonClose", false)]
    public void LeaveGamePromptRunsTheCallbackOnYesOnly(string button, bool runs)
    {
        World.Fresh();
        GameObject prefab = Board<PromptBoard>("UI/Base/Prefabs/promptboard", "Buttonyes", "Buttonno", "ButtonClose");
        World.Add<UILabel>("tips_up", prefab.transform.Find("content").gameObject).gameObject.AddComponent<LabelAdapter>();
        bool ran = false;
        PromptBoard.ShowDialog("home_001", () => ran = true);
        Host.RunFrames(30);
        PromptBoard board = Click<PromptBoard>(button);
        // The callback does not run at the click itself, only after the board's 30 frames of
        // hiding.
        Assert.False(ran);
        Host.RunFrames(30);
        Assert.Equal(runs, ran);
        // Unity's bool conversion is false for a destroyed object, so this checks the board is
        // gone on every button.
        Assert.False(board);
    }

    [Fact]
    public void WarningBoardRunsTheCallbackOnCloseAndAtOnceWhileAnotherIsOpen()
    {
        World.Fresh();
        int ran = 0;
        Warning.Open = true;
        WarmingBoard.ShowDialog(() => ran++);
        // With a board already open, ShowDialog runs the callback at once and shows nothing.
        Assert.Equal(1, ran);
        Warning.Open = false;
        Board<WarmingBoard>("UI/Base/Prefabs/warmingboard", "ButtonClose");
        WarmingBoard.ShowDialog(() => ran++);
        Host.RunFrames(30);
        Click<WarmingBoard>("ButtonClose");
        Host.RunFrames(30);
        // Closing the second board runs its callback, bringing the count to 2, and clears the open
        // flag.
        Assert.Equal(2, ran);
        Assert.False(Warning.Open);
    }

    // The game menu (LBPopupMenu forwarding to PopupMenu): photo and home raise their events, music toggles mute.
    [Theory]
    [InlineData("button_shot", "photo")]
    [InlineData("button_home", "home")]
    [InlineData("music", "mute")]
    public void GameMenuButtonsRaiseTheirEventsAndMusicTogglesMute(string button, string expected)
    {
        World.Fresh();
        GameObject go = new GameObject { name = "PopupMenu" };
        LBPopupMenu lb = go.AddComponent<LBPopupMenu>();
        // The menu gets empty button lists, the name of its music button, and
        // PopupMenu.OnPopupMenuClick on the same object as its click target.
        lb.ButtonHorizontal = new List<string>();
        lb.ButtonVertical = new List<string>();
        lb.ButtonMusic = "music";
        lb.ClickTarget = go;
        lb.ClickTargetMethod = "OnPopupMenuClick";
        PopupMenu menu = go.AddComponent<PopupMenu>();
        string got = null;
        menu.OnClickTakePhoto += () => got = "photo";
        menu.OnClickGoHome += () => got = "home";
        // One step before the button is added, so both components have started before the click.
        Host.Step();
        UIButton b = World.Add<UIButton>(button, go);
        b.onClick.Add(new EventDelegate(lb, "OnButtonClick"));
        UICamera.Click(b.gameObject);
        // The music button raises no event, so its effect is read from the global mute flag.
        if (WJSound2D.Mute) got = "mute";
        Assert.Equal(expected, got);
    }

    // The snapshot's buttons share, mail and save the last screenshot.
    [Theory]
    [InlineData("ButtonShare", "SharePhoto ")]
    [InlineData("ButtonEmail", "SendEMail |PuppySalon!")]
    [InlineData("ButtonPhotos", "SaveLastScreenshotToSystemAlbum PuppySalon")]
    public void SnapshotButtonsShareMailAndSaveTheScreenshot(string button, string call)
    {
        World.Fresh();
        Snapshot snap = World.Add<Snapshot>("Snapshot");
        // Takes a screenshot first, so the share and email calls have a last screenshot to use.
        WJUtils.CaptureScreen(null, false);
        UIButton b = World.Add<UIButton>(button, snap.gameObject);
        b.onClick.Add(new EventDelegate(snap, "OnSnapshotButtonClick"));
        UICamera.Click(b.gameObject);
        string line = Host.Log.Find(l => l.Contains(call));
        Assert.NotNull(line);
        // The share and email log lines end with the screenshot file; the album save line is
        // matched on its text alone.
        if (button != "ButtonPhotos") Assert.EndsWith("Screenshot.png", line);
    }

    // The photo page's sub list closed by HideChoicedSubScroll and opened again at once stays open.
    [Fact]
    public void SubListReopenedRightAfterHideChoicedSubScrollStaysOpen()
    {
        World.Fresh();
        new GameObject { name = "DoubleItems" };
        GameObject main = new GameObject { name = "Scroll" };
        CustomSubScroll sub = World.Add<CustomSubScroll>("SubScroll", main);
        CustomDoubleScroll scroll = main.AddComponent<CustomDoubleScroll>();
        Host.Step();
        sub.Show();
        Host.RunFrames(30);
        // The sub list must be fully shown before it is hidden.
        Assert.Equal(ScrollState.Showed, sub.state);

        scroll.HideChoicedSubScroll();
        Host.RunFrames(3);
        // Reopened three frames after the hide starts; Show must accept the request, and the list
        // must end up shown instead of being closed by the earlier hide.
        Assert.True(sub.Show());
        Host.RunFrames(30);

        Assert.True(sub.gameObject.activeSelf);
        Assert.Equal(ScrollState.Showed, sub.state);
    }

    // A named action stops alone; the other actions on the same object run on.
    [Fact]
    public void StoppingANamedActionLeavesTheOtherActionsOnTheObjectRunning()
    {
        World.Fresh();
        GameObject box = new GameObject { name = "spin" };
        float spun = 0, scaled = 0;
        // Only the first action is named, so stopping "spin" must leave the unnamed one running.
        WJAction.runAction(box, (float time) => spun = time, 1f).actionName = "spin";
        WJAction.runAction(box, (float time) => scaled = time, 1f);
        WJAction.stopActionByName(box, "spin");
        Host.RunFrames(10);
        Assert.Equal(0, spun);
        Assert.True(scaled > 0);
    }

    [Theory]
    [InlineData(PageNumber.Photo, 1)]
    [InlineData(PageNumber.P002, 0)]
    public void ShowButtonCountsThePhotoAchievementOnlyOnThePhotoPage(PageNumber page, int count)
    {
        World.Fresh();
        // Only a page numbered Photo makes the Show button count Achievement_04, raising it from 0
        // to 1.
        World.Add<Page>("PBase").Number = page;
        Snapshot snap = World.Add<Snapshot>("Snapshot");
        UIButton b = World.Add<UIButton>("ButtonShow", snap.gameObject);
        b.onClick.Add(new EventDelegate(snap, "OnSnapshotButtonClick"));
        UICamera.Click(b.gameObject);
        Assert.Equal(count, Singleton<GameProgressData>.Instance.GetAchievementItemCount("Achievement_04"));
    }
}
