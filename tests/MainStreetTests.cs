/*
 * Tests of the main street scene "Main" that build MainScene, its dog controller, customers, the
 * achievement pop and the dogs by hand in subclasses whose scene-building hooks are emptied, then
 * give each the few objects its methods read. Every test starts from World.Fresh with the static
 * progress, scene and controller state cleared, because the game keeps much of its state in
 * statics that would otherwise leak from one test to the next. Street.Make wires the scene in a
 * set order, Queue.Make sets up the controller's dictionaries, and Customer.Make puts a dog into a
 * state. The tests then act through UICamera.Press and Drag, direct calls and Host.RunFrames, and
 * check saved progress, statics and object state.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using S = DogAI.E_DogState;
using T = Dog.E_DressUpType;

/// <summary>The main street (scene "Main"): customers, rooms, panning, tutorial, paying, coins, achievements, dogs' looks.</summary>
public class MainStreetTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this runs before every test.
    /// </summary>
    public MainStreetTests()
    {
        World.Fresh();
        // Dispose is called here too, so statics left over from a test that failed before its own
        // Dispose are cleared before this one starts.
        Dispose();
        // The tutorial is off by default; tests that need it set PlayerPrefs "IsGuide" to 1 after
        // this runs.
        GameProgressData.DisenableIsGuide();
    }

    /// <summary>
    /// Puts back every static the tests change: the four room states, the waiting states,
    /// MainScene's AR flag and earned coins, the loading flag and the controller's dictionaries.
    /// </summary>
    public void Dispose()
    {
        GameProgressData.CleanAwaitState();
        GameProgressData.CleanWaitChooseState();
        GameProgressData.CleanSpaState();
        GameProgressData.CleanDressState();
        GameProgressData.CleanMakeUpState();
        GameProgressData.CleanNailState();
        MainScene.havePlayAR = false;
        MainScene.getCoin = 0;
        LoadingScene.IsLoading = false;
        Queue.ResetStatics();
    }

    // MainScene without its scene-building hooks, given the objects a method reads.
    class Street : MainScene
    {
        /// <summary>
        /// Empty hooks keep Awake, Start and the load callback from looking for scene content that
        /// these tests never build.
        /// </summary>
        protected override void SuperAwake() { } protected override void SuperStart() { } protected override void OnLoaded() { }
        public MainTouch Touch => mMainTouch;
        /// <summary>
        /// Any room name other than P001, P002 or P003 reads p004canClick.
        /// </summary>
        public bool CanClick(string room) => room == "P001" ? p001canClick : room == "P002" ? p002canClick : room == "P003" ? p003canClick : p004canClick;
        public void WireBuildings() => InitBudingAndToolClick();
        public void TapTip(DogAI dog) => OnTouchDogTips(dog);
        public void FinishGuide() => EndGuide();
        public void RunGuide() => InitGuide();
        public int GuideStep => guideIndex;

        /// <summary>
        /// The order matters: the camera is tagged MainCamera so Camera.main finds it, and
        /// stateController is set before InitMainTouch. When no queue is passed, a fresh inactive
        /// one is used.
        /// </summary>
        public static Street Make(Queue queue = null)
        {
            GameObject ui = World.Add<UIRoot>("UI Root").gameObject;
            // The MainTouch object sits under "Screen_Center" with a BoxCollider; the room test
            // reads that collider's enabled flag to see whether a room opened.
            World.Add<MainTouch>("MainTouch", Child("Screen_Center", ui)).gameObject.AddComponent<BoxCollider>();
            World.Add<NGUIEventDelegate>("ClickGuide", ui).gameObject.AddComponent<BoxCollider>();
            Camera cam = World.Add<Camera>("Main Camera");
            cam.gameObject.tag = "MainCamera";
            World.Add<GameUtils>("GameUtils");
            Street s = World.Add<Street>("PBase");
            s.UI_Root = ui;
            s.Art_Root = new GameObject { name = "Art" };
            s.customFollow = cam.gameObject.AddComponent<CustomFollow>();
            s.randomeSound = s.gameObject.AddComponent<MainRandomSound>();
            s.stateController = queue ?? Queue.Make();
            ((Queue)s.stateController).Scene = s;
            s.InitMainTouch();
            s.guideNguiDele = WJUtils.FindGameObjectByNameInAllChildren(ui, "ClickGuide");
            s.cash_register = Entity("Main_Cash register").gameObject.AddComponent<MainTouchEventDelegate>();
            // PlayerCoins goes on an inactive object, so Unity does not run its Awake or Start.
            s.mPlayerCoins = Off().AddComponent<PlayerCoins>();
            // Eight path points and jump points, but only five building names and tools: the
            // continue skips the last two for i from 5 to 7.
            for (int i = 0; i < 8; i++)
            {
                s.pointList.Add(new Vector3(i, 0, 0));
                s.jumpPointList.Add(new GameObject());
                if (i >= 5) continue;
                // The label is a child of a building-name object named "Main_Building_Name_00" to
                // "Main_Building_Name_04", and that parent is the object the list gets.
                s.sceneNameList.Add(Entity("label", new GameObject { name = "Main_Building_Name_0" + i }).transform.parent.gameObject);
                s.toolsList.Add(Entity("tool"));
            }
            return s;
        }
    }

    /// <summary>
    /// Components added to an inactive GameObject get no Awake until it is activated, so helpers
    /// use this to hold back start-up code that needs art.
    /// </summary>
    static GameObject Off()
    {
        GameObject go = new GameObject();
        go.SetActive(false);
        return go;
    }

    static GameObject Child(string name, GameObject parent)
    {
        GameObject go = new GameObject { name = name };
        // With worldPositionStays false the child keeps an identity local transform under its
        // parent.
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    static AnimatorEntity Entity(string name, GameObject parent = null)
    {
        // The Animator is added first, so the AnimatorEntity finds one on its object.
        return World.Add<Animator>(name, parent).gameObject.AddComponent<AnimatorEntity>();
    }

    // The street's dog controller, kept inactive (its Awake finds the scene's points).
    class Queue : MainSceneStateController
    {
        /// <summary>
        /// Write-only setter that points the controller at the test's street.
        /// </summary>
        public MainScene Scene { set { mainScene = value; } }
        /// <summary>
        /// Clears the dress and play dictionaries and sets isJudge back to true, so each test sees
        /// first-run values.
        /// </summary>
        public static void ResetStatics() { dressDic = null; isJudge = true; playDic = null; }
        public void Spawn()
        {
            // Exceptions other than NullReferenceException still reach the test.
            try { Generate(); }
            catch (NullReferenceException) { } // the dog prefab is art: Generate stops after its bookkeeping
        }

        public static Queue Make()
        {
            // The controller stays inactive, so its Awake never runs; the two init calls below do
            // the set-up the tests need.
            Queue q = Off().AddComponent<Queue>();
            q.InitFirstPlayState();
            q.InitDressDic();
            return q;
        }
    }

    // A customer: DogAI without the tip bubble and touch (art).
    class Customer : DogAI
    {
        /// <summary>
        /// Only the NavMeshAgent and Animator are fetched; Make adds both before this component, so
        /// they are found.
        /// </summary>
        protected override void SuperAwake() { m_Agent = GetComponent<NavMeshAgent>(); mAnimator = GetComponent<Animator>(); }
        protected override void SuperStart() { }
        public void Pay() => DoPay();

        /// <summary>
        /// Every customer gets index 2 and knows its street before its state is set.
        /// </summary>
        public static Customer Make(Street s, S state)
        {
            GameObject go = new GameObject();
            go.AddComponent<Animator>();
            go.AddComponent<NavMeshAgent>();
            go.AddComponent<BoxCollider>();
            Customer c = go.AddComponent<Customer>();
            // Fixed index for every customer made here.
            c.Index = 2;
            c.SetMainScene(s);
            // SetMainScene comes first so the state change can reach the scene.
            c.ChangeState(state);
            return c;
        }
    }

    /// <summary>
    /// Looks up the saved dress of the given type for a dog key and customer index.
    /// </summary>
    static string Outfit(string role, int index, string type) => GameProgressData.Instance.QueryDress(role, index, type);

    // A new customer takes the next index and the template's outfit
    [Fact]
    public void NextCustomerWrapsFrom20To1AndWearsItsTemplateOutfit()
    {
        // Twenty is the highest index, so the next customer wraps to 1 and takes template "1".
        GameProgressData.SaveAllIndex(20);
        Queue.Make().Spawn();
        Assert.Equal(1, GameProgressData.GetAllIndex());
        // MainSceneDogTemplate "1": dog 1001, Clothes_03, Hat_09, Shoes_09, no glasses.
        Assert.Equal("Clothes_03", Outfit("1001", 1, "Clothes"));
        Assert.Equal("Hat_09", Outfit("1001", 1, "Hat"));
        Assert.Equal(string.Empty, Outfit("1001", 1, "Glass"));
    }

    [Theory]
    [InlineData(14, false, 15, false)]
    [InlineData(15, false, 16, true)]  // past 15 the outfits turn random for good
    [InlineData(9, true, 4, false)]    // the tutorial's customer is always dog 4
    public void CustomerIndexCyclesAndTurnsRandomAfter15(int saved, bool guide, int next, bool random)
    {
        GameProgressData.SaveAllIndex(saved);
        // Set after the constructor has turned the guide off, so Spawn sees the tutorial running.
        if (guide) PlayerPrefs.SetInt("IsGuide", 1);
        Queue.Make().Spawn();
        Assert.Equal(next, GameProgressData.GetAllIndex());
        Assert.Equal(random, GameProgressData.IsRandomMakeAndDress());
    }

    [Fact]
    public void RandomOutfitsStartTheNamesOverOnceAllNineteenOfATypeAreHandedOut()
    {
        // Starting from 0 with random outfits off, twenty spawns give indices 1 to 20.
        GameProgressData.SaveAllIndex(0);
        GameProgressData.DisenableIsRandomMakeAndDress();
        Queue q = Queue.Make();
        // Twenty undressed customers in a row: the twentieth needs a hat after all nineteen names are taken.
        Assert.True(System.Threading.Tasks.Task.Run(() => { for (int i = 0; i < 20; i++) q.Spawn(); }).Wait(5000), "the outfit pick never ends");
        Assert.StartsWith("Hat_", Outfit(MainSceneDogTemplate.Tem(20).DogKey, 20, "Hat"));
    }

    // A room opens only with a dog waiting there and not finished
    [Fact]
    public void TappingASeatedDogsTipOpensItsRoom()
    {
        // Registers the scenes so the room's load can be resolved.
        Program.RegisterScenes();
        Street s = Street.Make();
        s.TapTip(Customer.Make(s, S.Spa));
        // Right after the tap nothing is loading yet; forty frames let the click animation finish
        // and the load start.
        Assert.False(LoadingScene.IsLoading); // the click animation plays first
        Host.RunFrames(40);
        Assert.Equal("LoadingScene", Host.ActiveScene); // its content is art; the load is under way to the bath
        // sNextScene is a private static, so it is read through reflection.
        Assert.Equal("P001", typeof(LoadingScene).GetField("sNextScene", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null));
    }

    /// <summary>
    /// Enters means the touch collider was turned off for a load, Warns means the room's click flag
    /// was cleared, and Nothing means neither.
    /// </summary>
    public enum Room { Enters, Warns, Nothing }

    [Theory]
    [InlineData("P001", S.Spa, true, false, Room.Enters)]
    [InlineData("P002", S.DressUp, true, false, Room.Enters)]
    [InlineData("P003", S.MakeUp, true, false, Room.Enters)]
    [InlineData("P004", S.Nail, true, false, Room.Enters)]
    [InlineData("P001", S.Spa, false, false, Room.Warns)]   // dog still on its way
    [InlineData("P002", S.Spa, true, false, Room.Warns)]    // the dog waits at another room
    [InlineData("P003", S.none, false, false, Room.Warns)]  // no dog at all
    [InlineData("P004", S.Nail, true, true, Room.Nothing)]  // treatment already done
    public void BuildingOpensOnlyForAnArrivedUnfinishedDog(string room, S dogState, bool arrived, bool finished, Room expected)
    {
        Queue q = Queue.Make();
        // The street is given the same queue whose dogList gets the dog, so a tap on the building
        // finds that dog.
        Street s = Street.Make(q);
        if (dogState != S.none)
        {
            Customer dog = Customer.Make(s, dogState);
            dog.CanComeInScene = arrived;
            q.dogList.Add(dog);
        }
        // One chained assignment sets all four room-finished flags to the same value.
        GameProgressData.SpaFinish = GameProgressData.DressFinish = GameProgressData.MakeUpFinish = GameProgressData.NailFinish = finished;
        // The building, with its collider, before the camera under the finger; the street's start wires its tap.
        GameObject building = World.Add<MainTouchEventDelegate>(room).gameObject;
        building.tag = "scenebuding";
        building.AddComponent<BoxCollider>();
        // Five units before the camera at the origin, so a tap at the screen centre hits the
        // building first.
        building.transform.position = new Vector3(0, 0, 5);
        s.sceneBuildingList.Add(building);
        // Hooks up the building's tap handler, a step the street's start would normally do.
        s.WireBuildings();
        // A press followed by a release on the touch layer counts as one tap.
        UICamera.Press(s.Touch.gameObject, true);
        UICamera.Press(s.Touch.gameObject, false);
        Assert.Equal(expected == Room.Enters, !s.Touch.GetComponent<BoxCollider>().enabled);
        Assert.Equal(expected == Room.Warns, !s.CanClick(room));
    }

    // Panning keeps the camera within the street
    [Theory]
    [InlineData(-100f, 0.3f, 0.3f)]
    [InlineData(-10000f, 2.5f, 2.3f)]   // dragged past the right edge, eased back inside on release
    [InlineData(10000f, -2.5f, -2.3f)]
    public void DraggingPansTheCameraWithinTheStreet(float dragX, float whileDragging, float afterRelease)
    {
        // One step lets Start run before the finger goes down.
        GameObject touch = Street.Make().Touch.gameObject;
        Host.Step();
        UICamera.Press(touch, true);
        UICamera.Drag(touch, new Vector2(dragX, 0));
        Host.RunFrames(15);
        // Compared to three decimal places; the data rows give the camera's x while dragging and
        // after release.
        Assert.Equal(whileDragging, Camera.main.transform.position.x, 3);
        UICamera.Press(touch, false);
        Host.RunFrames(15);
        Assert.Equal(afterRelease, Camera.main.transform.position.x, 3);
    }

    // First-run tutorial
    [Fact]
    public void EndingTheGuideClearsItAndGivesTouchBack()
    {
        // The guide is on when the street is made, so finishing it can be seen turning it off.
        PlayerPrefs.SetInt("IsGuide", 1);
        Street s = Street.Make();
        // Touch is switched off first, so EndGuide has to turn it back on.
        s.Touch.gameObject.SetActive(false);
        s.FinishGuide();
        Assert.False(GameProgressData.IsGuide());
        Assert.True(s.Touch.gameObject.activeSelf);
    }

    [Fact]
    public void EnteringThePhotoPageMarksTheArPartPlayed()
    {
        Program.Run("Photo", 3);
        Assert.True(MainScene.havePlayAR);
    }

    [Theory]
    [InlineData(false, 1, true)]   // before the photo part: guide01, guide02, the guide stays on
    [InlineData(true, 3, false)]   // after it: guide03, guide04, then the guide ends by itself
    public void GuideRunsItsSecondHalfOnlyAfterThePhotoPart(bool playedAr, int lastStep, bool stillGuiding)
    {
        PlayerPrefs.SetInt("IsGuide", 1);
        MainScene.havePlayAR = playedAr;
        Street s = Street.Make();
        // The finger prefab the guide shows gets a delegate and a collider so its steps can be
        // clicked through.
        GameObject finger = Resources.Load<GameObject>("Entities/Items/Prefab/TipFinger");
        finger.AddComponent<NGUIEventDelegate>();
        finger.AddComponent<BoxCollider>();
        s.RunGuide();
        // Thirty times sixty frames give the guide time to run all the steps it will take.
        Host.RunFrames(30 * 60);
        Assert.Equal(lastStep, s.GuideStep);
        Assert.Equal(stillGuiding, GameProgressData.IsGuide());
    }

    // Paying at the cashier
    [Fact]
    public void PayingAddsTheEarnedCoinsOnce()
    {
        GameProgressData.Instance.SaveCoins(100);
        // 1000 earned coins on top of a saved balance of 100.
        MainScene.getCoin = 1000;
        Customer dog = Customer.Make(Street.Make(), S.Pay);
        dog.Pay();
        // The second pay finds getCoin already 0, so the balance stays at 100 + 1000 = 1100.
        dog.Pay();
        Assert.Equal(1100, GameProgressData.Instance.GetCoins());
        Assert.Equal(0, MainScene.getCoin);
    }

    [Theory]
    [InlineData(S.MakeUp, true, S.Pay)]
    [InlineData(S.DressUp, false, S.EndState)]
    [InlineData(S.Nail, true, S.Pay)]
    [InlineData(S.Spa, false, S.EndState)]
    public void FinishedDogPaysOnlyIfItEarnedCoinsAndFreesItsSeat(S seat, bool earned, S next)
    {
        Customer dog = Customer.Make(Street.Make(), seat);
        // The earned-coin flags of all four rooms are set alike, so the dog's seat decides which
        // one is read.
        GameProgressData.makeupHaveCoin = GameProgressData.dressHaveCoin = GameProgressData.nailHaveCoin = GameProgressData.spaHaveCoin = earned;
        dog.GoToPay();
        Assert.Equal(next, dog.CurDogState);
        // Whatever room the dog was in, every room's dog key is cleared afterwards.
        Assert.True(GameProgressData.MakeUpDogKey == null && GameProgressData.DressDogKey == null && GameProgressData.NailDogKey == null && GameProgressData.SpaDogKey == null);
    }

    // The coin balance
    [Theory]
    [InlineData(100, 250, "350")]
    [InlineData(500, -200, "300")]
    [InlineData(99000, 5000, "99999")]   // the label is capped
    public void CoinLabelCountsToTheNewBalance(int start, int change, string label)
    {
        GameProgressData.Instance.SaveCoins(start);
        // The coin box stays inactive until all the children PlayerCoins looks for have been
        // added.
        GameObject box = Off();
        UILabel text = World.Add<UILabel>("coinsLab", box);
        World.Add<UISprite>("coinsIcon", box);
        World.Add<UIButton>("coinsBtn", box);
        Child("back", box);
        box.AddComponent<PlayerCoins>();
        box.SetActive(true);
        // One step runs start-up, so the label shows the saved balance before the change.
        Host.Step();
        Assert.Equal(start.ToString(), text.text);
        // For the last row, 99000 + 5000 = 104000, which the label shows capped at 99999.
        GameProgressData.Instance.ChangeCoins(change);
        Host.RunFrames(60);
        Assert.Equal(label, text.text);
    }

    [Fact]
    public void FlyingCoinsChangeTheBalanceOnceOnArrival()
    {
        GameObject prefab = Resources.Load<GameObject>("UI/Prefabs/FlyCoins");
        // The prefab gets three coin sprites to fly.
        for (int i = 0; i < 3; i++) World.Add<UISprite>("coin" + i, prefab);
        GameProgressData.Instance.SaveCoins(50);
        int arrived = 0;
        FlyCoins.CreateCoins(Vector3.zero, Vector3.one, 300, Vector3.one, new GameObject(), () => arrived++);
        // Right after the coins are made, the balance has not changed yet.
        Assert.Equal(50, GameProgressData.Instance.GetCoins());
        Host.RunFrames(60);
        // After sixty frames the 300 coins have landed: 50 + 300 = 350, with the callback run
        // once.
        Assert.Equal(350, GameProgressData.Instance.GetCoins());
        Assert.Equal(1, arrived);
    }

    // Achievement pop on Main
    // AchievePop kept inactive (its Init finds scene content), given what AchieveShow reads.
    class Pop : AchievePop
    {
        /// <summary>
        /// Whether the main touch layer is active; the pop turns it off while it shows.
        /// </summary>
        public bool TouchOn => mMainTouch.gameObject.activeSelf;

        public static Pop Make()
        {
            World.Add<Camera>("Main Camera").gameObject.tag = "MainCamera";
            World.Add<ParticleSystem>("P000_Achieve", new GameObject { name = "Art" });
            Pop p = Off().AddComponent<Pop>();
            p.mAchievementList = AchievementTemplate.Lis();
            // All five of these fields point at one shared GameObject.
            p.mAchieveParent = p.mAchieveBoard = p.mMask = p.mNewCnMark = p.mNewEnMark = new GameObject();
            p.mMainTouch = World.Add<MainTouch>("MainTouch");
            p.mNewMark = World.Add<UnityEngine.Playables.PlayableDirector>("button_new").gameObject;
            p.mAchieveEffect = World.Add<ParticleSystem>("P000_Achieve_bg");
            foreach (AchievementTemplate t in p.mAchievementList)
            {
                GameObject badge = Resources.Load<GameObject>("UI/Game/Prefabs/P005/" + t.AchieveItemObtainPrefab);
                // A badge prefab that already has a renderer is left alone, so the same components
                // are not added again.
                if (badge.GetComponent<Renderer>() != null) continue;
                badge.AddComponent<MeshRenderer>();
                badge.AddComponent<Spine.Unity.SkeletonAnimation>();
            }
            return p;
        }
    }

    [Fact]
    public void UnlockedAchievementPopsOnceOnMain()
    {
        // Marks Achievement_07 as gained, so the pop has one badge to show.
        GameProgressData.Instance.AchievementCanGet("Achievement_07");
        Pop pop = Pop.Make();
        int done = 0;
        pop.AchieveShow(() => done++);
        // While the pop shows, main-street touch is off.
        Assert.False(pop.TouchOn);
        // After 120 frames the pop has run, called back once and turned touch on again.
        Host.RunFrames(120);
        Assert.Equal(1, done);
        Assert.True(pop.TouchOn);
        Assert.True(GameProgressData.Instance.IsPoppedAchievementInMainScene("Achievement_07"));
        Assert.False(GameProgressData.Instance.IsPoppedAchievementInMainScene("Achievement_09")); // not unlocked

        Pop again = Pop.Make(); // shown already: nothing queued, the callback runs at once
        again.AchieveShow(() => done++);
        Assert.Equal(2, done);
        Assert.True(again.TouchOn);
    }

    // A dog's look restored from saved keys. A main-street dog without its art.
    class Look : P000Dog
    {
        protected override void SuperAwake() { } protected override void SuperStart() { }
        public void SaveMakeUp() => SaveDateMakeUp();

        public static Look Make(int index, S state = S.WaitChoose)
        {
            GameObject go = Off(); // DogAI's Awake wants the tip bubble (art)
            // DogAI is added first and given its state before the P000Dog component is added.
            go.AddComponent<DogAI>().CurDogState = state;
            Look dog = go.AddComponent<Look>();
            dog.mDogIndexKey = index;
            // The role key comes from the customer template for this index.
            dog.mRoleKey = MainSceneDogTemplate.Tem(index).DogKey;
            return dog;
        }
    }

    // Read under the key the readers (Dog's make-up restore) use.
    static string Saved(Dog dog, T type) => Outfit(dog.RoleKey, dog.DogIndexKey, Dog.ConversionDressUpToString(type));

    [Fact]
    public void TemplateMakeUpIsSavedUnderTheKeysTheDogReadsBack()
    {
        // MainSceneDogTemplate "11": dog 1003, Eyelash_21, Facepaint_06, Eyeshadow_21.
        Look dog = Look.Make(11);
        // Writes the template's make-up for dog 11 into saved progress.
        dog.SaveMakeUp();
        Assert.Equal("Eyelash_21", Saved(dog, T.Eyelash));
        Assert.Equal("Facepaint_06", Saved(dog, T.FacePaint));
        Assert.Equal("Eyeshadow_21", Saved(dog, T.EyeShadow));
    }

    [Theory]
    [InlineData(true)]   // a finished dog keeps what it has
    [InlineData(false)]  // saved make-up is not overwritten
    public void MakeUpIsWrittenOnlyForANewUnfinishedDog(bool finished)
    {
        // The finished case uses a dog sitting at the bath with SpaFinish set; the other uses a
        // waiting dog that already has saved eyelash make-up.
        Look dog = Look.Make(11, finished ? S.Spa : S.WaitChoose);
        GameProgressData.SpaFinish = finished;
        if (!finished) GameProgressData.Instance.SetDress("1003", 11, "Eyelash", "Eyelash_05");
        dog.SaveMakeUp();
        // FacePaint stays empty either way.
        Assert.Equal(string.Empty, Saved(dog, T.FacePaint));
        // A finished dog gets nothing written; the unfinished one keeps its saved Eyelash_05.
        Assert.Equal(finished ? string.Empty : "Eyelash_05", Saved(dog, T.Eyelash));
    }

    // The title dog handles the end of a walk once

    class TitleScene : P006Scene
    {
        /// <summary>
        /// Empty hooks, as in Street, so the title scene builds nothing.
        /// </summary>
        protected override void SuperAwake() { } protected override void SuperStart() { } protected override void OnLoaded() { }
    }

    class TitleDog : P006Dog
    {
        protected override void SuperAwake() { } protected override void SuperStart() { }
    }

    class CountingWalker : P006DogAI
    {
        /// <summary>
        /// Counts how many times the walk's exit reaches this dog.
        /// </summary>
        public int walkEnds;
        protected override void SuperStart() { }
        /// <summary>
        /// Counts first, then lets the base handle the exit, so the animator state below comes from
        /// the real handler.
        /// </summary>
        protected override void OnWalkExit(DogAI sender) { walkEnds++; base.OnWalkExit(sender); }
    }

    [Fact]
    public void TitleDogHandlesTheEndOfAWalkOnce()
    {
        // A scene object named "PBase" for the title dog to find.
        World.Add<TitleScene>("PBase");
        GameObject tips = Resources.Load<GameObject>("Entities/Items/Prefab/DialogBoxTips");
        tips.AddComponent<MainTouchEventDelegate>();
        tips.AddComponent<BoxCollider>();
        // Everything is added while the object is inactive, so each Awake sees all its sibling
        // components when it is turned on.
        GameObject go = Off();
        Animator animator = go.AddComponent<Animator>();
        go.AddComponent<NavMeshAgent>();
        // The title dog uses index 0.
        go.AddComponent<TitleDog>().index = 0;
        CountingWalker walker = go.AddComponent<CountingWalker>();
        go.SetActive(true);

        // The animator reaches the end of the Walk state: the behaviour raises its exit.
        animator.Play("Walk", 0, 0f);
        // The behaviour's update is called by hand with the state info for the Walk state just
        // played.
        animator.GetBehaviour<WalkState_DogAnimator>().OnStateUpdate(animator, animator.GetCurrentAnimatorStateInfo(0), 0);

        // The exit is handled exactly once.
        Assert.Equal(1, walker.walkEnds);
        // After the walk ends, the handler has put the animator's State parameter on SitState.
        Assert.Equal((int)DogAI.E_DogAniType.SitState, animator.GetInteger("State"));
    }

    // A walk-point query for a tag that no point carries gives -1 instead of throwing.
    [Fact]
    public void RandomPointsQueryForATagNoPointCarriesGivesMinusOne()
    {
        // A RandomPoints with no points under it.
        RandomPoints points = World.Add<RandomPoints>("RandomPoints");
        // CenterArea's tag is cast to uint as RandomQuery expects.
        Assert.Equal(-1, points.RandomQuery((uint)RandomPoints.PointTag.CenterArea));
    }
}
