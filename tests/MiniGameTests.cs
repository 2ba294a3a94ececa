using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

/// <summary>
/// P001-P004 rules: progress, finish bookkeeping, saved keys, diamonds, item states, wish bubbles. The scene
/// classes sit on "PBase" without their scene-building hooks (no scene content here); each test hands the
/// game the few objects it reads, and the job tests play the touches on them as NGUI delivers them.
/// </summary>
public class MiniGameTests
{
    // ---- hosts: the scene classes without their scene-building hooks ----
    public class Bath : P001Scene
    {
        protected override void SuperAwake() { }
        protected override void SuperStart() { }
        protected override void OnLoaded() { }
        // What Init leaves behind once the dog is made: the roots, the tray controller told the dog, the heart bar.
        public void Use(P001Dog dog, HeartProgressBar bar)
        {
            Art_Root = GameObject.Find("Art");
            UI_Root = GameObject.Find("UI Root");
            mDog = dog;
            p001TrayContorller = GetComponent<P001TrayContorller>();
            p001TrayContorller.SetDog(dog);
            mHeartProgressBar = bar;
            mUsedScrollItemNameList = new List<string>();
        }
        public void Begin() { StartGame(); }
        public void Finish() { GameFinish(); }
    }
    public class Dress : P002Scene
    {
        protected override void SuperAwake() { }
        protected override void SuperStart() { }
        protected override void OnLoaded() { }
        protected override void SuperDestroy() { }
        public void Use(HeartProgressBar bar) { mHeartProgressBar = bar; mUsedScrollItemNameList = new List<string>(); }
        public void Use(P002Dog dog) { mDog = dog; }
        // As InitDog and InitDressScroll leave the scene: the dog's animator entity, the list's drag events handled here, no wish pending.
        public void Open(ScrollContainer list, AnimatorEntity poses)
        {
            m_DressUpScrollContainer = list;
            list.OnItemDragMove += OnDragMovingItem;
            list.OnItemMoveEnd += OnDragMoveEnd;
            mAnimatorEntity = poses;
            mCurrentBubbleIconKey = "";
        }
        public void Save() { SaveDressUp(); }
    }
    public class MakeUp : P003Scene
    {
        protected override void SuperAwake() { }
        protected override void SuperStart() { }
        protected override void OnLoaded() { }
        // What Init, InitDog and the list's first show leave for the brush: its drag handlers, the face-part
        // colliders baked, no wish bubble showing.
        public void Use(HeartProgressBar bar, UIButton next, P003Dog dog, GameObject brushRoot)
        {
            mHeartProgressBar = bar; mNextButton = next; mUsedScrollItemNameList = new List<string>();
            mDog = dog; mBodyAnimatorCustom = dog.gameObject.AddComponent<CustomAnimator>(); mEyeAnimatorCustom = dog.gameObject.AddComponent<CustomAnimator>();
            mBrushRoot = brushRoot; mBrush = brushRoot.FindGameObjectByName("Brush"); brushFinger = brushRoot.FindGameObjectByName("finger");
            DragObject drag = mBrush.AddComponent<DragObject>();
            drag.OnTouchBegin += OnBrushBegin; drag.OnMoving += OnBrushMoving; drag.OnTouchEnd += OnBrushEnd; drag.OnGoBack += OnBrushReturn;
            mCurrentBubbleIconKey = string.Empty;
            RefreshRoleMeshCollider();
        }
        public void Choose(ScrollItem item) { OnItemSelectedSolver(item); }
    }
    public class FaceDog : P003Dog
    {
        protected override void SuperAwake() { }
        protected override void SuperStart() { InitMakeUp(); }
    }
    public class Nails : P004Scenes
    {
        protected override void SuperAwake() { }
        protected override void SuperStart() { }
        protected override void OnLoaded() { }
        public void Use(HeartProgressBar bar) { mHeartProgressBar = bar; mUsedScrollItemNameList = new List<string>(); }
        // As Init and BeginNail leave them: the list (whose relay, ScrollContainer.cs:312-328, hands a tile's
        // drag-out and moves to these handlers), no wished item, the two paws HandAnimatorPlay nods.
        public void Use(ScrollItem tile, GameObject leftPaw, GameObject rightPaw)
        {
            m_ScrollContainer = Inactive<ScrollContainer>("P004ScrollContainer");
            mCurItemDic = new Dictionary<string, string>();
            mCurrentBubbleIconKey = string.Empty;
            handObject01 = leftPaw;
            handObject02 = rightPaw;
            tile.OnDragOut += OnDragOutItem;
            tile.OnMoving += OnMovingItem;
        }
        public void Finish() { GameFinish(); }
        public void UseHands(GameObject left, GameObject right) { diamondRoot01 = left; diamondRoot02 = right; InitDiamondDic(); }
        public void Tap(ScrollItem diamond) { GetDiamondDate(diamond); }
    }
    public class SpaDog : P001Dog
    {
        protected override void SuperAwake() { }
        protected override void SuperStart() { }
        // The part of Init the bath reads: the animator, and the branches on the dog's slots (with the skin collider).
        public void Use(CustomAnimator animator, string key) { mCustomAnimator = animator; dogKey = key; LoadDogBranch(); }
    }
    public class DressedDog : P002Dog
    {
        protected override void SuperAwake() { }
        protected override void SuperStart() { }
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
    // P002DogAI as InitDog adds it, without the tip bubble and touch (art).
    public class DressUpAI : P002DogAI
    {
        protected override void SuperAwake() { }
        protected override void SuperStart() { }
    }
    public class Lists : ScrollContainer
    {
        public void Use(string type, List<ScrollItem> items) { mLocationScrollItems = new Dictionary<string, List<ScrollItem>> { { type, items } }; }
    }

    static GameObject Obj(string name) { return new GameObject { name = name }; }

    // The chain of objects named path under parent; the last.
    static GameObject Under(GameObject parent, params string[] path)
    {
        foreach (string name in path)
        {
            GameObject child = Obj(name);
            child.transform.SetParent(parent.transform, false);
            parent = child;
        }
        return parent;
    }

    // The main camera, 10 units before the scene.
    static Camera MainCamera()
    {
        Camera cam = World.Add<Camera>("Main Camera");
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
        return cam;
    }

    // NGUI's root, scaled as NGUI scales it: a unit a screen pixel.
    static GameObject UiRoot()
    {
        GameObject ui = World.Add<UIRoot>("UI Root").gameObject;
        ui.transform.localScale = Vector3.one * (10f / Screen.height);
        return ui;
    }

    // A page of the item list (a scroll view on its own panel) inside the panel a dragged icon moves to.
    static GameObject ListPage(string name)
    {
        GameObject page = World.Add<UIPanel>(name, World.Add<UIPanel>("ItemsBoxs", UiRoot()).gameObject).gameObject;
        page.AddComponent<UIScrollView>();
        return page;
    }

    // A tile of the list as its prefab holds it: its badges, the selection effect, the icon the finger drags.
    static ScrollItem Tile(string key, GameObject page)
    {
        GameObject tile = Under(page, key);
        foreach (string badge in new[] { "New", "Lock", "GetFree", "Selected", "Level", "Cost" }) World.Add<UISprite>(badge, tile);
        World.Add<UILabel>("LevelLab", tile);
        World.Add<UILabel>("CostLab", tile);
        World.Add<ParticleSystem>("general_Iconcho", tile.transform.Find("Selected").gameObject);
        UISprite icon = World.Add<UISprite>("Icon", tile);
        icon.gameObject.AddComponent<UIDragScrollView>().scrollView = page.GetComponent<UIScrollView>();
        icon.gameObject.AddComponent<DragObject>();
        ScrollItem item = tile.AddComponent<ScrollItem>();
        item.Template = ScrollItemTemplate.Tem(key);
        item.key = key;
        return item;
    }

    // An item of a list that is not shown.
    static ScrollItem Item(string key)
    {
        ScrollItem item = Inactive<ScrollItem>(key);
        item.Template = ScrollItemTemplate.Tem(key); item.key = key; item.mIcon = Inactive<UISprite>("Icon");
        return item;
    }

    static T Host<T>() where T : PMiniGame { return World.Add<T>("PBase"); }

    static HeartProgressBar Bar()
    {
        GameObject go = Obj("HeartProgressBar");
        go.AddComponent<UIProgressBar>().foregroundWidget = World.Add<UISprite>("Foreground", go);
        return go.AddComponent<HeartProgressBar>();
    }

    static T Inactive<T>(string name) where T : Component
    {
        GameObject go = Obj(name);
        go.SetActive(false);
        return go.AddComponent<T>();
    }

    static float Settle(HeartProgressBar bar) { UnityEngine.Host.RunFrames(30, 0.05f); return bar.GetCurProgressBarValue(); }

    // ---- P001 bath ----
    [Fact]
    public void BrushingOffEveryBranchRaisesTheHeartBarAndFinishMarksTheSpaDoneWithCoins()
    {
        World.Fresh();
        GameProgressData.CleanSpaState();
        P001TrayContorller.bubbleShowIndex = 0;
        // Scene content: the camera, the UI root at NGUI's scale (a unit a pixel), the objects the bath looks up by name.
        MainCamera();
        GameObject ui = UiRoot(), art = Obj("Art");
        UIAnchor left = World.Add<UIAnchor>("Screen_BottomLeft", ui); left.side = UIAnchor.Side.BottomLeft;
        GameObject tray = Under(left.gameObject, "TrayContainer_01");
        GameObject brush = World.Add<ParticleSystem>("P001_PR_Brush_01", Under(tray, "ControlRoot")).gameObject;
        brush.AddComponent<TweenRotation>(); Under(brush, "Collision"); Under(tray, "BgRoot", "finger");
        GameObject bubble = Under(ui, "BubblePanel", "Bubble");
        bubble.AddComponent<TweenScale>(); World.Add<UISprite>("Icon", bubble); bubble.transform.parent.gameObject.AddComponent<P001WantBubble>();
        World.Add<DragObject>("DragOil", ui);
        World.Add<NGUIEventDelegate>("collider", art).gameObject.AddComponent<BoxCollider>();
        World.Add<MeshRenderer>("P001_PR_Oil_1", art); World.Add<MeshRenderer>("P001_PR_Oil_2", art);
        GameObject oilPoint = Under(art, "oilPoint"); Under(oilPoint, "01"); Under(oilPoint, "02");
        // Dog 2 (a 1002): skin, dirt, oil slot and six branch slots in a row right of the brush, a unit (76.8 px) apart.
        GameObject dog = Under(art, "2");
        World.Add<SkinnedMeshRenderer>("Skin", dog); Under(dog, "P001_PR_Dirty"); Under(dog, "location_PR_Oil");
        for (int i = 1; i <= 6; i++) Under(dog, "location_Branch_0" + i).transform.position = new Vector3(i, 0, 0);
        foreach (int n in new[] { 7, 8, 9, 10 }) // a 1002's branch prefabs: a collider, tagged "branch"
        {
            GameObject prefab = Resources.Load<GameObject>("Entities/Items/Prefab/P001_PR_Branch_" + n.ToString("00"));
            prefab.AddComponent<BoxCollider>(); prefab.tag = "branch";
        }
        SpaDog spa = dog.AddComponent<SpaDog>();
        spa.Use(dog.AddComponent<CustomAnimator>(), "1002");
        tray.AddComponent<TrayContainer>().mTargetFingerPosObj = dog;
        Bath game = Host<Bath>();
        game.gameObject.AddComponent<P001TrayContorller>();
        HeartProgressBar bar = Bar();
        game.Use(spa, bar);

        game.Begin();
        UnityEngine.Host.RunFrames(30, 0.05f); // the brush tray slides in
        UICamera.Press(brush, true);
        // Each stroke casts the ray where the brush is, then moves it a unit right: the first misses, five brush off a branch.
        for (int stroke = 0; stroke < 6; stroke++)
        {
            UICamera.Drag(brush, new Vector2(76.8f, 0));
            UnityEngine.Host.RunFrames(4, 0.05f);
        }
        Assert.Equal(1, P001Dog.branchRootList.Count(t => t.childCount > 0));
        Assert.Equal(0f, Settle(bar), 3);
        UICamera.Drag(brush, new Vector2(76.8f, 0)); // the last branch: the game lets go of the brush and it goes back
        UICamera.Press(brush, false);
        Assert.Equal(0.1f, Settle(bar), 3);
        Assert.True(tray == null && !P001TrayContorller.CanNext); // the brush tray has left, the next step waits for its tool

        game.nextButton = Obj("next");
        game.nextButton.SetActive(false);
        game.Finish();
        Assert.True(GameProgressData.SpaFinish && GameProgressData.spaHaveCoin);
        Assert.True(game.nextButton.activeSelf);
        Assert.Equal(1, GameProgressData.Instance.GetAchievementItemCount("Achievement_05"));
        GameProgressData.CleanSpaState();
        P001TrayContorller.bubbleShowIndex = 0;
    }

    // ---- P002 dress-up ----

    // A tile whose drag is relayed to the list as ScrollContainer.SetItemList relays the tiles it builds; the
    // item's model (art) has a renderer.
    static ScrollItem DressTile(string key, GameObject page, ScrollContainer list)
    {
        ScrollItem item = Tile(key, page);
        item.OnMoving += (it, at) => list.OnItemDragMove(it, at);
        item.OnMoveEnd += (it, at) => list.OnItemMoveEnd(it, at);
        Resources.Load<GameObject>("Entities/DressUp/Prefab/" + DressupTemplate.Tem(key).ResName).AddComponent<MeshRenderer>();
        return item;
    }

    // A finger pulls the item's icon out of the list, carries it to screen point `to` and lets go there. Each move
    // after the pull-out reports where the icon is, which follows the finger by a 0.15 s tween.
    static void Drop(ScrollItem item, Vector2 to)
    {
        GameObject icon = item.mIcon.gameObject;
        UICamera.Press(icon, true);
        UICamera.Drag(icon, new Vector2(0, 40));
        UICamera.Drag(icon, to - UICamera.currentTouch.pos);
        UnityEngine.Host.RunFrames(10, 0.05f);
        UICamera.Drag(icon, Vector2.one);
        UICamera.Press(icon, false);
    }

    [Fact]
    public void DressUpCountsEachItemDroppedOnTheDogAndFillsTheBarAtTheSixth()
    {
        World.Fresh();
        Dress game = Host<Dress>();
        HeartProgressBar bar = Bar();
        game.Use(bar);
        MainCamera();
        // The dog at the origin, before the list; its hat slot empty, as InitDresses leaves it with nothing saved.
        DressedDog dog = World.Add<DressedDog>("1");
        dog.Wear(Dog.E_DressUpType.Hat, "");
        dog.gameObject.AddComponent<BoxCollider>().size = Vector3.one * 2;
        dog.gameObject.AddComponent<DressUpAI>();
        dog.gameObject.AddComponent<Animator>();
        game.Use(dog);
        Lists list = Inactive<Lists>("DressUpScrollContainer");
        game.Open(list, dog.gameObject.AddComponent<AnimatorEntity>());
        GameObject page = ListPage("HatBox");
        page.transform.localPosition = new Vector3(0, -300, 0);
        ScrollItem[] hats = Enumerable.Range(2, 6).Select(n => DressTile("Hat_0" + n, page, list)).ToArray();
        Vector2 onDog = Camera.main.WorldToScreenPoint(dog.transform.position), offDog = onDog + new Vector2(300, 0);

        Drop(hats[0], offDog);
        Assert.Equal(0f, Settle(bar), 3);
        Assert.Equal("", dog.QueryDress(Dog.E_DressUpType.Hat));
        Drop(hats[0], onDog);
        Assert.Equal(0.17f, Settle(bar), 3);
        Assert.Equal("Hat_02", dog.QueryDress(Dog.E_DressUpType.Hat));
        for (int i = 1; i < 5; i++) Drop(hats[i], onDog);
        Assert.Equal(0.85f, Settle(bar), 3);
        Drop(hats[5], onDog);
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

    // A colour's icon reports a tap; the palette's First and Last end entries take no touch.
    [Fact]
    public void ColourItemsReportATapAndTheEndEntriesDoNot()
    {
        World.Fresh();
        GameObject prefab = Resources.Load<GameObject>("UI/Game/Prefabs/P002/ColorItem");
        GameObject icon = World.Add<UISprite>("Icon", prefab).gameObject;
        icon.AddComponent<BoxCollider>();
        icon.AddComponent<DragObject>();
        World.Add<UISprite>("Selected", prefab);
        GameObject list = Obj("ColorItemsList");
        string tapped = null;
        foreach (string name in new[] { "First", "dress_color01" })
        {
            P002ColorItem item = P002ColorItem.Generate("UI/Game/Prefabs/P002/ColorItem", name, -1, list.transform, Vector3.zero);
            item.OnClick += (P002ColorItem _item) => tapped = _item.mIconName;
            UnityEngine.Host.Step();
            GameObject tap = item.transform.Find("Icon").gameObject;
            UICamera.Press(tap, true);
            UICamera.Press(tap, false);
            Assert.Equal(name == "First" ? null : name, tapped);
        }
    }

    // ---- P003 make-up ----
    // The dog as its prefab has it: the face bones and the seven make-up planes (skinned mesh, mesh collider,
    // canvas), all a unit square round the dog's origin.
    static P003Dog MadeUpDog()
    {
        GameObject dog = Obj("1");
        dog.AddComponent<BoxCollider>();
        foreach (string bone in new[] { "Eye_l_01", "Eye_r_01", "Bip01_Head" }) Obj(bone).transform.SetParent(dog.transform, false);
        foreach (string part in new[] { "Eyeshadow_r", "Eyeshadow_l", "Eyelash_r", "Eyelash_l", "Blusher_r", "Blusher_l", "Facepaint" })
        {
            GameObject go = Obj(part);
            go.transform.SetParent(dog.transform, false);
            SkinnedMeshRenderer skin = go.AddComponent<SkinnedMeshRenderer>();
            skin.sharedMesh = new Mesh { bounds = new Bounds(Vector3.zero, new Vector3(1, 1, 0)) };
            skin.sharedMaterial = new Material(Shader.Find("Standard")) { mainTexture = new Texture2D(256, 256) };
            go.AddComponent<MeshCollider>();
            go.AddComponent<XMCanvas>();
        }
        return dog.AddComponent<FaceDog>();
    }

    // A finger presses the brush, drags it by move pixels and a little more, and lets go; the brush springs back.
    static void Stroke(GameObject brush, Vector2 move)
    {
        UICamera.Press(brush, true);
        UICamera.Drag(brush, move);
        UICamera.Drag(brush, Vector2.one);
        UICamera.Press(brush, false);
        UnityEngine.Host.RunFrames(15, 0.05f);
    }

    [Fact]
    public void MakeUpCountsABrushStrokeOnTheFaceOnlyAndOffersNextOnceTheBarShowsFiveItems()
    {
        World.Fresh();
        MainCamera();
        MakeUp game = Host<MakeUp>();
        HeartProgressBar bar = Bar();
        UIButton next = Inactive<UIButton>("NextButton");
        P003Dog dog = MadeUpDog();
        GameObject ui = UiRoot();
        GameObject brushRoot = Under(ui, "BrushRoot");
        brushRoot.transform.localPosition = new Vector3(300, 0, 0); // the brush rests 300 px right of the face
        GameObject brush = Under(brushRoot, "Brush");
        Under(brushRoot, "finger");
        GameObject tip = Under(brush, "brush_1");
        tip.AddComponent<UISprite>();
        tip.AddComponent<TweenPosition>();
        Under(brush, "collision");
        Under(brush, "P003_operating").AddComponent<ParticleSystem>();
        UnityEngine.Host.Step(); // the dog's Start makes its make-up canvases and face boxes (InitMakeUp)
        game.Use(bar, next, dog, brushRoot);

        game.Choose(Item("Facepaint_02"));
        Stroke(brush, new Vector2(0, 200)); // over the head, off the face
        Assert.Equal(0f, Settle(bar), 3);
        foreach (string key in new[] { "Facepaint_02", "Eyeshadow_03", "Eyelash_04", "Facepaint_05" })
        {
            game.Choose(Item(key));
            Stroke(brush, new Vector2(-300, 0));
        }
        Assert.Equal(0.6f, Settle(bar), 3);
        Assert.False(next.gameObject.activeSelf);
        foreach (string key in new[] { "Eyeshadow_06", "Facepaint_07", "Eyelash_08" })
        {
            game.Choose(Item(key));
            Stroke(brush, new Vector2(-300, 0));
        }
        Assert.Equal(0.9f, Settle(bar), 3);
        Assert.True(next.gameObject.activeSelf);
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

    // ---- P004 nails ----
    [Fact]
    public void ShapeDraggedOntoANailMovesTheBarAMissDoesNotAndFinishMarksTheNailDoneWithCoins()
    {
        World.Fresh();
        GameProgressData.CleanNailState();
        Nails game = Host<Nails>();
        HeartProgressBar bar = Bar();
        game.Use(bar);
        GameObject gems = Obj("TouchDiamond");   // the gem touch layer, which a drag-out switches off
        gems.AddComponent<MeshCollider>();
        gems.AddComponent<NGUIEventDelegate>();
        gems.AddComponent<TouchDiamond>();
        MainCamera();
        // The left paw 2.5 units right of the screen centre (192 px), its first nail (root A_1) wearing shape 2.
        GameObject left = Obj("CH_DogHands_01"), right = Obj("CH_DogHands_02");
        left.AddComponent<CustomAnimator>();
        right.AddComponent<CustomAnimator>();
        left.transform.position = new Vector3(2.5f, 0f, -5f);
        Under(left, "A_1", "CH_DogNail", "CH_DogNail_02").AddComponent<MeshCollider>().sharedMesh = new Mesh { bounds = new Bounds(Vector3.zero, Vector3.one) };
        // The item list at the screen centre.
        ScrollItem tile = Tile("Shape_02", ListPage("ShapeBox"));
        game.Use(tile, left, right);

        GameObject icon = tile.mIcon.gameObject;
        UICamera.Press(icon, true);
        Move(icon, 0, 20);      // pulls the shape out of the list
        Move(icon, 96, -20);    // the icon glides to 96 px right, beside the nail
        Move(icon, 1, 0);       // each move reports where the icon is: beside the nail, the ray misses
        Assert.Equal(0f, Settle(bar), 3);
        Move(icon, 95, 0);      // glides to 192 px, onto the nail
        Move(icon, 1, 0);       // the ray hits CH_DogNail_02 (already shape 2: counted, not rebuilt)
        Assert.Equal(0.167f, Settle(bar), 3);

        game.nextButton = Obj("next");
        game.nextButton.SetActive(false);
        game.Finish();
        Assert.True(GameProgressData.NailFinish && GameProgressData.nailHaveCoin && game.nextButton.activeSelf);
        GameProgressData.CleanNailState();
    }

    static void Move(GameObject finger, float dx, float dy) { UICamera.Drag(finger, new Vector2(dx, dy)); UnityEngine.Host.RunFrames(10, 0.05f); }

    // The page's trays as the rinse's go-back leaves them: the clipper's tray (tray 3) sliding in.
    public class NailTrays : P004TrayManager
    {
        public void Clipper() { TrayMoveIn(mTrayContainer[2]); }
    }

    [Fact]
    public void TheClipperTrimsTheBrokenNailItPassesOverAndStaysInWhileNailsRemain()
    {
        World.Fresh();
        P004TrayManager.CanNext = false;
        Nails game = Host<Nails>();
        HeartProgressBar bar = Bar();
        game.Use(bar);
        MainCamera();
        // The three trays at the bottom left, each with its tool and hint finger; the clipper has its snips, its
        // animator and the point that cuts.
        GameObject ui = UiRoot(), art = Obj("Art"), clipper = null;
        UIAnchor side = World.Add<UIAnchor>("Screen_BottomLeft", ui); side.side = UIAnchor.Side.BottomLeft;
        for (int i = 1; i <= 3; i++)
        {
            GameObject tray = Under(side.gameObject, "TrayContainer_0" + i);
            clipper = Under(tray, "ControlRoot", "P004_PR_Tool_0" + i);
            clipper.AddComponent<TweenRotation>();
            Under(tray, "BgRoot", "finger");
            tray.AddComponent<TrayContainer>().mTargetFingerPosObj = art;
        }
        World.Add<ParticleSystem>("P004_Scissors", clipper);
        clipper.AddComponent<AnimatorEntity>();
        Under(clipper, "Collision");
        // The paws 5 units before the UI, as the models hold them: four nail roots each in a row one unit above the
        // centre, each with its effect, five shapes and a broken nail that has its mesh.
        Under(art, "BubbleRootL"); Under(art, "BubbleRootR");
        GameObject hand = Under(art, "Hand");
        GameObject right = Under(hand, "CH_DogHands_02"), left = Under(hand, "CH_DogHands_01");
        Under(right, "P004_PR_Dirty_r"); Under(left, "P004_PR_Dirty_l");
        for (int n = 0; n < 8; n++)
        {
            GameObject root = Under(n < 4 ? left : right, "location_Dognail_0" + (n % 4 + 1));
            root.transform.position = new Vector3(n - 4, 1, -5);
            World.Add<ParticleSystem>("Effect", root);
            GameObject nail = Under(root, "CH_DogNail");
            for (int shape = 1; shape <= 5; shape++) Under(nail, "CH_DogNail_0" + shape);
            Under(nail, "CH_DogNailbroken").AddComponent<MeshFilter>().sharedMesh = new Mesh { bounds = new Bounds(Vector3.zero, Vector3.one * 0.5f) };
        }
        FingernailManager.Init(hand);   // as the page's Init: shapes hidden, paw roots renamed A_1..A_8, colliders added
        NailTrays trays = game.gameObject.AddComponent<NailTrays>();
        trays.Clipper();
        UnityEngine.Host.RunFrames(50, 0.05f);

        // Carry the clipper onto A_1's nail (4 units left of the centre, one up), then move it a pixel there.
        UICamera.Press(clipper, true);
        UICamera.Drag(clipper, new Vector2(512 - 4 * 76.8f, 384 + 76.8f) - UICamera.currentTouch.pos);
        Move(clipper, 1, 0);
        Move(clipper, 0, 1);
        GameObject a1 = GameObject.Find("A_1").FindGameObjectByName("CH_DogNail");
        Assert.False(a1.FindGameObjectByName("CH_DogNailbroken").activeSelf);
        Assert.True(a1.transform.GetChild(0).gameObject.activeSelf);
        Assert.Single(FingernailManager.brokenNailList, x => !x.activeSelf);
        UICamera.Press(clipper, false);
        Assert.Equal(0f, Settle(bar), 3);
        Assert.True(!P004TrayManager.CanNext && clipper.GetComponent<BoxCollider>().enabled);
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

    // ---- item lists ----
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
        ScrollItem item = Item(t.key);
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

    // ---- wish bubbles ----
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

    // An item unlocked by a watched video or by its bought pack is New once; using it clears the badge for good.
    [Theory]
    [InlineData("video")]
    [InlineData("pack")]
    public void AnUnlockedItemIsNewUntilUsedAndStaysClearedAfter(string unlock)
    {
        World.Fresh();
        Singleton<GameProgressData>.Instance.clothdata = new Game_ClothData_List();
        ScrollItemTemplate t = ScrollItemTemplate.Dic().Values.First(x => x.IsLocked && x.CanGetFree && x.Costed == 0);
        string other = ScrollItemTemplate.Dic().Values.First(x => x.Type == t.Type && x.key != t.key).key;
        ScrollItem item = Item(t.key);
        Lists list = Inactive<Lists>("Scroll");
        list.Use(t.Type, new List<ScrollItem> { item });
        string sel = string.Empty;
        list.OnQueryItem += type => sel;
        list.ResetItemState(t.Type);
        if (unlock == "video") WJUtils.StandInSetGetFreeUnlocked(item.GetFreeKey, true);
        else WJUtils.StandInSetPurchased(StoreTemplate.Tem(t.LockType).IapId, true);
        list.ResetItemState(t.Type);
        Assert.Equal(ScrollItem.State.New, item.CurState);
        sel = t.key; list.ResetItemState(t.Type);
        Assert.Equal(ScrollItem.State.Selected, item.CurState);
        sel = other; list.ResetItemState(t.Type);
        Assert.Equal(ScrollItem.State.Normal, item.CurState);
        Assert.False(list.IsNewSign(t.key));
    }
}
