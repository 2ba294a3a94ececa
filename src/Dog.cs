/*
 * A MonoBehaviour that puts outfits and make-up on a dog model and keeps them in step with
 * GameProgressData. Static Generate and Replace overloads instantiate the prefab and attach the
 * component. Awake then caches the bones and animator, and Start rebuilds the outfit, the make-up
 * canvases and the eye materials from saved progress, according to the current page of the
 * PMiniGame scene. Outfit changes go through PutonDress into LoadDress or LoadDefaultDress, which
 * swap child objects, animator layer weights and particle effects, and SetDressHue tints the
 * result. Make-up changes go through PutOnMakeUp into XMCanvas paint surfaces, which PaintBrush
 * draws on and SavePaint and SaveMakeUp bake and persist; snapshots taken before a full set or
 * make-up suit let the earlier pieces come back when it is removed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Dog : MonoBehaviour
{
    /// <summary>
    /// Slot and make-up categories. Their numeric order matters: loops walk Hat through Shoes (five
    /// outfit slots) and Eyelash up to MakeSuit. Wing and Dress therefore fall outside the outfit
    /// loops, and inserting or reordering a value changes which slots those loops touch.
    /// </summary>
    public enum E_DressUpType {
        Hat,
        Glass,
        Collar,
        Clothes,
        Shoes,
        Wing,
        Dress,
        Eyelash,
        EyeColors_EyeLeft,
        EyeColors_EyeRight,
        FacePaint,
        EyeShadow,
        Blusher,
        MakeSuit
    };

    public enum ShadowType {
        Projector,
        Plane,
        None
    };

    #region Var

    //---------------------------------//
    public int mDogIndexKey;

    protected Dictionary<string, GameObject> mEffectPoints = new Dictionary<string, GameObject>();

    protected Dictionary<string, GameObject> mClothFxs = null;

    public ShadowType CurShadowType;

    //---------------------------------//
    protected Dictionary<string, GameObject> mDresses = null;  //所有穿戴物件对象

    protected Dictionary<E_DressUpType, GameObject> mLocations = null; //所以位置节点下对象

    /// <summary>
    /// Default role key. Every Generate overload overwrites it, and it is part of every
    /// GameProgressData query and every persisted texture name.
    /// </summary>
    public string mRoleKey = "1001";

    //---------------------------------//
    protected GameObject mClothes = null;
    /// <summary>
    /// Live instances per outfit slot. RemoveDress destroys these but does not set them to null, so
    /// they keep referring to the destroyed object until the next LoadDress replaces them.
    /// </summary>
    protected GameObject mHat = null;
    protected GameObject mShoes = null;
    protected GameObject mGlass = null;
    protected GameObject mCollar = null;
    protected GameObject mWing = null;

    /// <summary>
    /// Every Transform under the Bip01 bone, including Bip01 itself. Skin2Skeleton uses it to bind
    /// the clothes and shoes meshes to this dog's skeleton.
    /// </summary>
    protected Transform[] mBoneArray = null;

    protected GameObject BonesRoot = null;

    /// <summary>
    /// Particle effects for clothes, hat, glasses and collar. LoadNewDress replaces them and
    /// LoadDefaultDress destroys them per slot.
    /// </summary>
    protected ParticleSystem mClothesEffect = null;
    protected ParticleSystem mHatEffect = null;
    protected ParticleSystem mGlassEffect = null;
    protected ParticleSystem mCollarEffect = null;

    //---------------------------------//
    protected bool mIsSaveDress = true;
    /// <summary>
    /// mIsSaveDress above gates the outfit snapshot in PutonDressByDresses. Once a set is worn it
    /// stays false, so going from one set to another keeps the original single pieces;
    /// PutonDressByDressItem sets it again. This flag plays the same role for make-up and is set
    /// again by PutOnMakeUp.
    /// </summary>
    protected bool mIsSaveMakeUp = true;
    /// <summary>
    /// True only while a make-up suit applied by PutOnMakeUpByMakeSuit is active; PutOnMakeUp and
    /// TakeOffMakeUpByMakeSuit clear it.
    /// </summary>
    protected bool mIsAllFaceState = false;

    /// <summary>
    /// Left and right eye materials from the Skin renderer, filled by InitLocationMaterialDic.
    /// Eye-colour changes swap their _MainTex.
    /// </summary>
    protected Dictionary<E_DressUpType, Material> mLocationMaterialMat = null;

    /// <summary>
    /// Live object per outfit slot, read by SetDressHue. InitDresses adds the five Hat..Shoes keys
    /// with Add, so it must run only once per instance. Wing gets its key when LoadDress or
    /// RemoveDress first assigns it.
    /// </summary>
    protected Dictionary<E_DressUpType, GameObject> mCurrentDressGos = new Dictionary<E_DressUpType, GameObject>();
    /// <summary>
    /// Current key per slot, including Dress for a full set. An empty string means the slot shows
    /// the model's default.
    /// </summary>
    protected Dictionary<E_DressUpType, string> mCurrentDresses = new Dictionary<E_DressUpType, string>();
    /// <summary>
    /// Paintable canvas elements per make-up type, built by InitMakeUp: two each for Eyelash,
    /// EyeShadow and Blusher (right, then left) and one for FacePaint.
    /// </summary>
    protected Dictionary<E_DressUpType, List<MakeUpElement>> mMakeUpElements = new Dictionary<E_DressUpType, List<MakeUpElement>>();
    /// <summary>
    /// Current make-up key per type from Eyelash to MakeSuit, empty when nothing is applied.
    /// </summary>
    protected Dictionary<E_DressUpType, string> mCurrentMakeup = new Dictionary<E_DressUpType, string>();

    /// <summary>
    /// Page controller found on PBase. It is null when that object is absent, and then
    /// page-specific loading is skipped.
    /// </summary>
    protected PMiniGame mCurScene = null;

    protected Animator mAnimator = null;

    /// <summary>
    /// Last-applied make-up markers. They start empty, and ResetmakeUp sets them to the
    /// &lt;Type&gt;_00 form, which LoadMakeUp and LoadCanvas treat as a reset state when they
    /// choose a base texture.
    /// </summary>
    protected string lastEyelashKey = string.Empty;
    protected string lastEyeShadowKey = string.Empty;
    protected string lastBlusherKey = string.Empty;
    protected string lastFacePaintKey = string.Empty;
    #endregion

    #region StaticFunc
    /// <summary>
    /// Generic overload with no offset, so derived classes can create their own component type.
    /// </summary>
    protected static T Generate<T>(int key, int index, GameObject parent) where T : Dog
    {
        return (Generate<T>(key, index, parent, Vector3.zero));
    }

    /// <summary>
    /// Instantiates the prefab named by DogTemplate for the key under parent, names it after the
    /// key and adds a T component. AddComponent on an active object runs Awake at once, before
    /// mRoleKey and mDogIndexKey are set here, so SuperAwake must not rely on them. Start reads
    /// them through InitDresses and runs later.
    /// </summary>
    protected static T Generate<T>(int key, int index, GameObject parent, Vector3 offect) where T : Dog
    {
        GameObject go = WJUtils.InstantiatePrefab(DogTemplate.Tem(key.ToString()).PrefabPathName, parent);
        go.transform.localPosition = offect;
        go.name = key.ToString();

        T t = null;
        t = go.AddComponent<T>();
        t.mRoleKey = "" + key;
        t.mDogIndexKey = index;

		return t;
    }

    /// <summary>
    /// String-key overload. The prefab comes from MainSceneDogTemplate looked up by the parsed key,
    /// while the role key comes from the template at index. A non-numeric key makes int.Parse throw
    /// before anything is created.
    /// </summary>
    protected static T Generate<T>(string key, int index, GameObject parent, Vector3 offect) where T : Dog
    {
        GameObject go = WJUtils.InstantiatePrefab(MainSceneDogTemplate.Tem(int.Parse(key)).PrefabPathName, parent);
        go.transform.localPosition = offect;
        go.name = key.ToString();

        T t = null;
        t = go.AddComponent<T>();
        t.mDogIndexKey = index;
        t.mRoleKey = MainSceneDogTemplate.Tem(index).DogKey;

		return t;
    }


    /// <summary>
    /// Creates a dog as a sibling of replaceTarget and copies its local position, rotation and
    /// scale, so the new model takes the old one's place in the hierarchy. replaceTarget must have
    /// a parent. Unity defers Destroy to the end of the frame, so the old object is still present
    /// for the rest of this frame.
    /// </summary>
    protected static T Replace<T>(int key, int index, GameObject replaceTarget, bool autoDesrotyTarget = true) where T : Dog
    {
        T dog = Generate<T>(key, index, replaceTarget.transform.parent.gameObject);

        dog.transform.localPosition = replaceTarget.transform.localPosition;
        dog.transform.localRotation = replaceTarget.transform.localRotation;
        dog.transform.localScale = replaceTarget.transform.localScale;

        if (autoDesrotyTarget)
        {
            Destroy(replaceTarget);
        }

		return dog;
    }

    /// <summary>
    /// Public non-generic entry points that fix T to Dog.
    /// </summary>
    public static Dog Generate(int key, int index, GameObject parent)
    {
        return (Generate<Dog>(key, index, parent, Vector3.zero));
    }

    public static Dog Generate(int key, int index, GameObject parent, Vector3 offect)
    {
        return (Generate<Dog>(key, index, parent, offect));
    }

	/// <summary>
	/// Uses the string overload, so both the prefab and the role key come from MainSceneDogTemplate
	/// rather than DogTemplate.
	/// </summary>
	public static Dog Generate(string key, int index, GameObject parent)
	{
		return (Generate<Dog>(key, index, parent, Vector3.zero));
    }


    public static Dog Replace(int key, int index, GameObject replaceTarget, bool autoDesrotyTarget = true)
    {

        return Replace<Dog>(key, index, replaceTarget, autoDesrotyTarget);
    }

	/// <summary>
	/// Builds a per-slot key. For example, Hat with dogKey 1001 gives "[Dress]_1001_Hat".
	/// </summary>
	public static string ToDogDressKey(E_DressUpType location, int dogKey)
	{
		return "[Dress]_" + dogKey + "_" + location.ToString();
	}

	/// <summary>
	/// Key under which SetDressHue stores a hue. For example, Hat, "1001" and "Hat_01" give
	/// "[DressHue]_1001_Hat_Hat_01", so each item keeps its own hue per role.
	/// </summary>
	public static string ToDogDressHueKey(E_DressUpType location, string dogKey, string dressKey)
	{
		return "[DressHue]_" + dogKey + "_" + location.ToString() + "_" + dressKey;
	}

    #endregion

    /// <summary>
    /// Index of this dog instance. Together with RoleKey it scopes every GameProgressData entry and
    /// persisted texture name.
    /// </summary>
    public int DogIndexKey
    {
        get { return mDogIndexKey; }
        set { mDogIndexKey = value; }
    }

    /// <summary>
    /// Awake and Start only forward to virtual methods, so subclasses can extend setup while Unity
    /// still calls these private messages.
    /// </summary>
    void Awake()
    {
        SuperAwake();
    }

    void Start()
    {
        SuperStart();
    }

    public LBIK.IKAnim LeftIk { get; set; }
    public LBIK.IKAnim ReftIk { get; set; }

    public string RoleKey
    {
        get
        {
            return mRoleKey;
        }
    }

    public bool IsSaveDress
    {
        get { return mIsSaveDress; }
        set { mIsSaveDress = value; }
    }

    public bool IsSaveMakeUp
    {
        get { return mIsSaveMakeUp; }
        set { mIsSaveMakeUp = value; }
    }

    public bool IsAllFaceState
    {
        get { return mIsAllFaceState; }
        set { mIsAllFaceState = value; }
    }

    /**
   * Init Dog Data
 */
    protected virtual void SuperAwake()
    {
        // The scene controller is optional; without a PBase object, page-dependent setup is
        // skipped. InitDresses also checks mCurScene for null before reading the page.
        GameObject PBbase = GameObject.Find("PBase");
        if (PBbase != null)
        {
            mCurScene = PBbase.GetComponent<PMiniGame>();
        }

        // The animator is cached here for LoadNewDress. Bones are collected now so that clothes
        // loaded in Start can be skinned. The two InitStaticDic calls run before Start, whose
        // InitDresses and InitLocationMaterialDic write into InitStaticDic.mDressUpResetDic and
        // mDMakeUpRecoverDic.
        mAnimator = gameObject.GetComponent<Animator>();
        InitBoneArray();
        InitStaticDic.SetDressUpResetDic();
        InitStaticDic.SetMakeUpCoverDic();
    }

    /// <summary>
    /// Order matters. Outfits come first. InitMakeUp builds mMakeUpElements and mCurrentMakeup,
    /// which InitLocationMaterialDic needs when it reapplies saved make-up through PutOnMakeUp and
    /// LoadMakeUpByMakeSuit.
    /// </summary>
    protected virtual void SuperStart()
    {
        InitDresses();
        InitMakeUp();
        InitLocationMaterialDic();
        InitDogDirty();
        InitShadow();
    }

    /// <summary>
    /// Rebuilds the outfit from GameProgressData. It reads the full-set key first, then puts on
    /// each slot from Hat to Shoes with its saved colour choice, and finally records or blanks the
    /// shared reset dictionary depending on the page.
    /// </summary>
    protected void InitDresses()
    {
        mCurrentDresses = new Dictionary<E_DressUpType, string>();
        for (int i = (int)E_DressUpType.Hat; i <= (int)E_DressUpType.Shoes; i++)
        {
            E_DressUpType type = (E_DressUpType)i;
            mCurrentDressGos.Add(type, null);
        }

        mCurrentDresses.Add(E_DressUpType.Dress, string.Empty);

        // The Dress key must be known before the slot loop, because the Clothes slot takes its
        // colour from the set when one is worn.
        if (GameProgressData.Instance.QueryDress(mRoleKey, mDogIndexKey, "Dress") != string.Empty)
        {
            mCurrentDresses[E_DressUpType.Dress] = GameProgressData.Instance.QueryDress(RoleKey, mDogIndexKey, "Dress");
        }

        for (int i = (int)E_DressUpType.Hat; i <= (int)E_DressUpType.Shoes; i++)
        {

            E_DressUpType type = (E_DressUpType)i;
            string dresskey = GameProgressData.Instance.QueryDress(RoleKey, mDogIndexKey, type.ToString());
            // && binds tighter than ||, so this matches page P003, or page Photo entered from the
            // MakeUp state. On those pages saved glasses are not put on. Every other slot, and
            // glasses with no saved key, go through PutonDress.
            if (mCurScene != null && (mCurScene.QueryCurrentPage() == "P003" || mCurScene.QueryCurrentPage() == "Photo" && GameProgressData.Instance.GetEnterPhotoSceneLastStete() == "MakeUp")
                && type == E_DressUpType.Glass && dresskey != string.Empty)
            {

            }
            else
            {
                PutonDress(type, dresskey);

                // With a full set worn, the clothes colour is looked up under the set key, since
                // SetDressHueByDresses targets the Clothes slot with the Dress key. Otherwise it
                // is looked up under the clothes item key.
                if (type == E_DressUpType.Clothes)
                {
                    if (mCurrentDresses[E_DressUpType.Dress] != string.Empty)
                    {
                        SetDressHueByDresses(GameProgressData.Instance.QueryColorItemIndex(mRoleKey, mDogIndexKey, type.ToString(), mCurrentDresses[E_DressUpType.Dress]));
                    }
                    else
                    {
                        SetDressHueByColorItem(type, dresskey, GameProgressData.Instance.QueryColorItemIndex(mRoleKey, mDogIndexKey, type.ToString(), dresskey));
                    }
                }
                else
                {
                    SetDressHueByColorItem(type, dresskey, GameProgressData.Instance.QueryColorItemIndex(mRoleKey, mDogIndexKey, type.ToString(), dresskey));
                }
            }
            
        }

        // On P002 the current slot keys are copied into the shared reset dictionary. On any other
        // page, or with no scene controller, its entries are blanked.
        if (mCurScene != null && mCurScene.QueryCurrentPage() == "P002")
        {
            SaveDressUpResetDic();
        }
        else
        {
            ClearDressUpResetDic();
        }

    }

    /// <summary>
    /// Collects the skeleton Skin2Skeleton binds to. GetComponentsInChildren includes the Bip01
    /// transform itself.
    /// </summary>
    protected void InitBoneArray()
    {
        BonesRoot = WJUtils.FindGameObjectByName(gameObject, "Bip01");
        mBoneArray = BonesRoot.GetComponentsInChildren<Transform>();
    }

    /// <summary>
    /// For each paintable make-up type, builds the canvas elements. Every make-up type gets an
    /// empty current key and has its pre-suit snapshot in GameProgressData cleared. Last, it adds
    /// the eye and face trigger colliders.
    /// </summary>
    protected void InitMakeUp()
    {

        mMakeUpElements = new Dictionary<E_DressUpType, List<MakeUpElement>>();
        mCurrentMakeup = new Dictionary<E_DressUpType, string>();

        #region Add MakeElement
        List<MakeUpElement> makeUps = new List<MakeUpElement>();
        // The right-side element comes first. LoadMakeUpByMakeSuit relies on this order when it
        // gives element i entry 1 - i of a split eye-shadow resource.
        makeUps.Add(new MakeUpElement(WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Eyelash_r")));
        makeUps.Add(new MakeUpElement(WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Eyelash_l")));

        mMakeUpElements.Add(E_DressUpType.Eyelash, makeUps);

        makeUps = new List<MakeUpElement>();
        makeUps.Add(new MakeUpElement(WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Eyeshadow_r")));
        makeUps.Add(new MakeUpElement(WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Eyeshadow_l")));

        mMakeUpElements.Add(E_DressUpType.EyeShadow, makeUps);

        makeUps = new List<MakeUpElement>();
        makeUps.Add(new MakeUpElement(WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Blusher_r")));
        makeUps.Add(new MakeUpElement(WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Blusher_l")));

        mMakeUpElements.Add(E_DressUpType.Blusher, makeUps);

        makeUps = new List<MakeUpElement>();
        makeUps.Add(new MakeUpElement(WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Facepaint")));

        mMakeUpElements.Add(E_DressUpType.FacePaint, makeUps);

        // Runs over all seven types including MakeSuit, so mCurrentMakeup has every key that
        // QuerMakeUp, SaveMakeUpBeforeMakeSuit and PutOnMakeUpByMakeSuit index. Only the four
        // canvas types have elements whose material is reset.
        for (int i = (int)E_DressUpType.Eyelash; i <= (int)E_DressUpType.MakeSuit; i++)
        {

            E_DressUpType type = (E_DressUpType)i;

            mCurrentMakeup.Add(type, string.Empty);
            GameProgressData.Instance.SetDressBeforeDresses(RoleKey, mDogIndexKey, type.ToString(), string.Empty);

            if (type == E_DressUpType.Eyelash || type == E_DressUpType.EyeShadow || type == E_DressUpType.Blusher || type == E_DressUpType.FacePaint)
            {
                List<MakeUpElement> targetElements = mMakeUpElements[type];
                for (int j = 0; j < targetElements.Count; j++)
                {
                    GameObject targetGO = targetElements[j].target;
                    targetGO.GetComponent<XMCanvas>().SetDefaultCanvasMaterial();
                }
            }
        }
        #endregion

        #region Add Eyes Box Col
        // Adds a 0.1-sized box collider on layer Eyes under each eye bone, offset 0.057 along the
        // bone's negative local x. Each child has unit scale and identity rotation relative to its
        // bone.
        GameObject eyebone_l = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Eye_l_01");
        GameObject eyebone_r = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Eye_r_01");

        GameObject eyes_l = new GameObject();
        eyes_l.name = "Eyes_l";
        eyes_l.layer = LayerMask.NameToLayer("Eyes");
        eyes_l.transform.SetParent(eyebone_l.transform);
        eyes_l.transform.localPosition = new Vector3(-0.057f, 0, 0);
        eyes_l.transform.localScale = Vector3.one;
        eyes_l.transform.localRotation = Quaternion.identity;
        BoxCollider coll_l = eyes_l.AddComponent<BoxCollider>();
        coll_l.size = Vector3.one * 0.1f;

        GameObject eyes_r = new GameObject();
        eyes_r.name = "Eyes_r";
        eyes_r.layer = LayerMask.NameToLayer("Eyes");
        eyes_r.transform.SetParent(eyebone_r.transform);
        eyes_r.transform.localPosition = new Vector3(-0.057f, 0, 0);
        eyes_r.transform.localScale = Vector3.one;
        eyes_r.transform.localRotation = Quaternion.identity;
        BoxCollider coll_r = eyes_r.AddComponent<BoxCollider>();
        coll_r.size = Vector3.one * 0.1f;
        #endregion

        #region Add Face Box Col
        // Same pattern for the face: a 0.3-sized box on layer Face under the head bone, at local
        // (-0.14, -0.01, 0).
        GameObject face = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Bip01_Head");
        GameObject faceBoxCol = new GameObject();
        faceBoxCol.name = "Face";
        faceBoxCol.layer = LayerMask.NameToLayer("Face");
        faceBoxCol.transform.SetParent(face.transform);
        faceBoxCol.transform.localPosition = new Vector3(-0.14f, -0.01f, 0);
        faceBoxCol.transform.localScale = Vector3.one;
        faceBoxCol.transform.localRotation = Quaternion.identity;
        BoxCollider faceCol = faceBoxCol.AddComponent<BoxCollider>();
        faceCol.size = Vector3.one * 0.3f;
        #endregion

    }

    /// <summary>
    /// Picks the eye materials. Then, on a page with a controller, it either resets make-up (P003)
    /// or reapplies the saved make-up of each of the six types from Eyelash to Blusher.
    /// </summary>
    protected virtual void InitLocationMaterialDic()
    {
        mLocationMaterialMat = new Dictionary<E_DressUpType, Material>();

        GameObject cutton = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Skin");

        // Renderer.materials returns this renderer's own material instances, so eye texture
        // changes stay on this dog. Materials 1 and 2 are taken as the left and right eye, so the
        // renderer needs at least three.
        mLocationMaterialMat.Add(E_DressUpType.EyeColors_EyeLeft, cutton.GetComponent<Renderer>().materials[1]);
        mLocationMaterialMat.Add(E_DressUpType.EyeColors_EyeRight, cutton.GetComponent<Renderer>().materials[2]);
        if (mCurScene != null)
        {
            // On P003 the saved make-up is copied into the shared recover dictionary before
            // ResetmakeUp clears it.
            if (mCurScene.QueryCurrentPage() == "P003")
            {
                SaveMakeUpRecoverDic();

                ResetmakeUp();
            }
            else
            {
                if (InitStaticDic.mDMakeUpRecoverDic != null)
                {
                    ClearMakeUpRecoverDic();
                }

                // Uses < MakeSuit, so the suit key itself is not reapplied. Only its parts are,
                // which LoadMakeUpByMakeSuit wrote per type.
                for (int i = (int)E_DressUpType.Eyelash; i < (int)E_DressUpType.MakeSuit; i++)
                {
                    E_DressUpType type = (E_DressUpType)i;
                    string key = GameProgressData.Instance.QueryDress(RoleKey, mDogIndexKey, ConversionDressUpToString(type));

                    if (type == E_DressUpType.Eyelash || type == E_DressUpType.EyeShadow || type == E_DressUpType.FacePaint)
                    {
                        if (type == E_DressUpType.Eyelash)
                        {
                            // The number after the first underscore separates suit parts from
                            // single items: above 30 for eyelashes, above 31 for eye shadow and
                            // face paint. For example, Eyelash_31 gives 31 > 30 and loads as a
                            // suit part, while EyeShadow_31 gives 31 > 31, false, and goes through
                            // PutOnMakeUp. A non-empty key without a numeric second part makes
                            // int.Parse throw.
                            if (key != string.Empty && int.Parse(key.Split('_')[1]) > 30)
                            {
                                LoadMakeUpByMakeSuit(type, key);
                            }
                            else
                            {
                                PutOnMakeUp(type, key);
                            }
                        }
                        else
                        {
                            if (key != string.Empty && int.Parse(key.Split('_')[1]) > 31)
                            {
                                LoadMakeUpByMakeSuit(type, key);
                            }
                            else
                            {
                                PutOnMakeUp(type, key);
                            }
                        }
                    }
                    else
                    {
                        // Blusher and eye colours always use PutOnMakeUp, which also handles an
                        // empty key by removing the make-up.
                        PutOnMakeUp(type, key);
                    }
                }
            }
        }

    }

    //还原妆容
    public void ResetmakeUp()
    {
        // The suit key is cleared at once, but the texture cleanup and the per-type resets run as
        // coroutines from the next frame. The last*Key markers below are set synchronously, so
        // they are already in place when those coroutines, and any later LoadMakeUp or LoadCanvas
        // call, read them.
        GameProgressData.Instance.SetDress(mRoleKey, mDogIndexKey, "MakeSuit", string.Empty);
        StartCoroutine(CleanMake());
        for (int i = (int)E_DressUpType.Eyelash; i < (int)E_DressUpType.MakeSuit; i++)
        {
            E_DressUpType type = (E_DressUpType)i;
            StartCoroutine(ResetMakeUpItem(type));
        }

        lastEyelashKey = "Eyelash_00";
        lastEyeShadowKey = "EyeShadow_00";
        lastBlusherKey = "Blusher_00";
        lastFacePaintKey = "FacePaint_00";
    }

    /// <summary>
    /// Waits one frame and clears isSaved on the canvas elements, so LoadMakeUp and LoadCanvas stop
    /// reusing the painted texture. Then it removes the make-up. Eye colours have no canvas
    /// elements and skip the flag reset.
    /// </summary>
    private IEnumerator ResetMakeUpItem(E_DressUpType dressType)
    {
        yield return null;
        if (dressType != E_DressUpType.EyeColors_EyeLeft && dressType != E_DressUpType.EyeColors_EyeRight)
        {
            List<MakeUpElement> targetElements = mMakeUpElements[(E_DressUpType)dressType];
            for (int j = 0; j < targetElements.Count; j++)
            {
                targetElements[j].isSaved = false;
            }
        }
        PutOnMakeUp(dressType, string.Empty);
    }

    /// <summary>
    /// ClearMakeUp only deletes files for elements still marked isSaved, while ResetMakeUpItem
    /// clears that flag in the same later frame. The order in which these coroutines resume
    /// therefore decides which files are removed.
    /// </summary>
    private IEnumerator CleanMake()
    {
        yield return null;
        ClearMakeUp(mDogIndexKey);
    }

    /// <summary>
    /// Hides the dirt object only on P002, P003 and P004; on other pages, or without a controller,
    /// it stays as the prefab has it. On those three pages the dirt child must exist, because
    /// SetActive is called on it without a check.
    /// </summary>
    protected void InitDogDirty()
    {
        if (mCurScene != null)
        {
            GameObject dirty = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "P001_PR_Dirty");
            if (mCurScene.QueryCurrentPage() == "P002" || mCurScene.QueryCurrentPage() == "P003"
                || mCurScene.QueryCurrentPage() == "P004")
            {
                dirty.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Spawns the shadow prefab as a child, only on P002. The instance is not kept in a field, so
    /// it lives and dies with the dog.
    /// </summary>
    private void InitShadow()
    {
        if (mCurScene != null && mCurScene.QueryCurrentPage() == "P002")
        {
            GameObject shadow = WJUtils.InstantiatePrefab("Entities/Items/Prefab/Shadow_Dog", gameObject);
        }
    }

    #region 穿脱Dress
    /// <summary>
    /// 加载新衣服
    /// </summary>
    /// <param name="resName"></param>
    /// <param name="locationAdjust"></param>
    protected void LoadDress(E_DressUpType dressType, string resName, string locationAdjust)
    {
        // Instantiates resName from Entities/DressUp/Prefab into the slot's mount and records it
        // in mCurrentDressGos. Every case does nothing for an empty resName, and slots outside
        // these six are ignored.
        switch (dressType)
        {
            case E_DressUpType.Hat:
                {
                    if (resName != string.Empty)
                    {
                        GameObject locationHat = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "location_Hats");
                        // The mount under location_Hats is chosen by the third
                        // underscore-separated part of resName. For "Hat_01_A" that is the child
                        // named "_A"; a name with fewer than three parts throws.
                        string locationKey = "_" + resName.Split('_')[2];
                        mHat = WJUtils.InstantiatePrefab("Entities/DressUp/Prefab/" + resName, WJUtils.FindGameObjectByName(locationHat, locationKey));
                        mHat.name = "NewHat";
                        mCurrentDressGos[dressType] = mHat;
                    }
                    break;
                }
            case E_DressUpType.Glass:
                {
                    if (resName != string.Empty)
                    {
                        GameObject locationGlass = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "location_Glasses");

                        mGlass = WJUtils.InstantiatePrefab("Entities/DressUp/Prefab/" + resName, locationGlass);
                        mGlass.name = "NewGlass";
                        mCurrentDressGos[dressType] = mGlass;
                    }
                    break;
                }
            case E_DressUpType.Collar:
                {
                    if (resName != string.Empty)
                    {
                        GameObject locationCollar = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "location_Collar");

                        mCollar = WJUtils.InstantiatePrefab("Entities/DressUp/Prefab/" + resName, locationCollar);
                        mCollar.name = "NewCollar";
                        mCurrentDressGos[dressType] = mCollar;
                    }
                    break;
                }
            case E_DressUpType.Clothes:
                {
                    if (resName != string.Empty)
                    {
                        GameObject tClsTemp = WJUtils.InstantiatePrefab("Entities/DressUp/Prefab/" + resName, gameObject);
                        // Clothes and shoes are skinned meshes. They are instantiated under the
                        // dog and rebound to this dog's bones through mBoneArray, and the object
                        // stored is the one Skin2Skeleton returns.
                        mClothes = WJUtils.Skin2Skeleton(tClsTemp, mBoneArray).gameObject;
                        mClothes.name = "NewCloth";
                        mCurrentDressGos[dressType] = mClothes;
                    }
                    break;
                }
            case E_DressUpType.Shoes:
                {
                    if (resName != string.Empty)
                    {
                        GameObject tShoesTemp = WJUtils.InstantiatePrefab("Entities/DressUp/Prefab/" + resName, gameObject);
                        mShoes = WJUtils.Skin2Skeleton(tShoesTemp, mBoneArray).gameObject;
                        mShoes.name = "NewShoes";
                        mCurrentDressGos[dressType] = mShoes;
                    }
                    break;
                }
            case E_DressUpType.Wing:
                {
                    if (resName != string.Empty)
                    {
                        GameObject locationFly = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "location_Fly");

                        mWing = WJUtils.InstantiatePrefab("Entities/DressUp/Prefab/" + resName, locationFly);
                        mWing.name = "NewWing";
                        mCurrentDressGos[dressType] = mWing;
                    }
                    break;
                }
        }
    }


    /// <summary>
    /// Destroys the slot's current object and sets its mCurrentDressGos entry to null, adding the
    /// key if it is absent. Unity defers Destroy to the end of the frame, so the object stays
    /// visible until then. Types without a case only get the dictionary entry cleared.
    /// </summary>
    protected void RemoveDress(E_DressUpType dressType)
    {

        switch (dressType)
        {
            case E_DressUpType.Hat:
                {
                    Destroy(mHat);
                    break;
                }
            case E_DressUpType.Glass:
                {
                    Destroy(mGlass);
                    break;
                }
            case E_DressUpType.Collar:
                {
                    Destroy(mCollar);
                    break;
                }
            case E_DressUpType.Clothes:
                {
                    Destroy(mClothes);
                    break;
                }
            case E_DressUpType.Shoes:
                {
                    Destroy(mShoes);
                    break;
                }
            case E_DressUpType.Wing:
                {
                    Destroy(mWing);
                    break;
                }
        }

        mCurrentDressGos[dressType] = null;

    }

    /// <summary>
    /// Restores the model's default look for a slot and returns the empty key that PutonDress
    /// stores.
    /// </summary>
    protected string LoadDefaultDress(E_DressUpType dressType)
    {
        RemoveDress(dressType);
		// The ear, tail and hair layers are zeroed only when no full set is worn. These are the
		// layers LoadNewDress raises when clothes hide those parts, and the zeroing happens for
		// any slot, not only clothes.
		if (mCurrentDresses[E_DressUpType.Dress] == string.Empty)
		{
			Animator animator = gameObject.GetComponent<Animator>();
			animator.SetLayerWeight(animator.GetLayerIndex("LeftEar"), 0);
			animator.SetLayerWeight(animator.GetLayerIndex("RightEar"), 0);
			animator.SetLayerWeight(animator.GetLayerIndex("Tail"), 0);
			animator.SetLayerWeight(animator.GetLayerIndex("Hair"), 0);
		}

		// Wings come with clothes, so removing clothes also removes the wing.
		if (dressType == E_DressUpType.Clothes && mWing != null)
		{
			RemoveDress(E_DressUpType.Wing);
		}

		// Destroys the particle effect that belongs to this slot, if there is one.
		if (dressType == E_DressUpType.Clothes)
		{
			if (mClothesEffect != null)
			{
				Destroy(mClothesEffect.gameObject);
			}
		}
		else if (dressType == E_DressUpType.Hat)
		{
			if (mHatEffect != null)
			{
				Destroy(mHatEffect.gameObject);
			}
		}
		else if (dressType == E_DressUpType.Glass)
		{
			if (mGlassEffect != null)
			{
				Destroy(mGlassEffect.gameObject);
			}
		}
		else if (dressType == E_DressUpType.Collar)
		{
			if (mCollarEffect != null)
			{
				Destroy(mCollarEffect.gameObject);
			}
		}

        return string.Empty;
    }

    /// <summary>
    /// Looks up the dress template and loads its prefab; a key with no template leaves the slot
    /// empty. For clothes it also sets the hide layers, the wing and the effect. For hat, glasses
    /// and collar it sets only the effect.
    /// </summary>
    protected void LoadNewDress(E_DressUpType dressType, string dressKey, bool isParticles = false)
    {
        DressupTemplate dress = DressupTemplate.Tem(dressKey.ToString());

        if (dress != null)
        {
            LoadDress(dressType, dress.ResName, dress.LocationAdjust);

            if (dressType == E_DressUpType.Clothes)
            {
                // Weight 1 on a layer when the template hides that part, 0 otherwise.
                // LoadDefaultDress resets all four to 0.
                mAnimator.SetLayerWeight(mAnimator.GetLayerIndex("LeftEar"), dress.IsHideLeftEar ? 1 : 0);
                mAnimator.SetLayerWeight(mAnimator.GetLayerIndex("RightEar"), dress.IsHideRightEar ? 1 : 0);
                mAnimator.SetLayerWeight(mAnimator.GetLayerIndex("Hair"), dress.IsHideHair ? 1 : 0);
                mAnimator.SetLayerWeight(mAnimator.GetLayerIndex("Tail"), dress.IsHideTail ? 1 : 0);


                // The old wing is removed in both branches, so a wing never survives a change of
                // clothes. A winged outfit loads WingResName into the Wing slot.
                if (dress.IsHaveWing)
                {
                    RemoveDress(E_DressUpType.Wing);
                    LoadDress(E_DressUpType.Wing, dress.WingResName, dress.LocationAdjust);
                }
                else
                {
                    RemoveDress(E_DressUpType.Wing);
                }

                // An existing effect is destroyed before a new one is shown on the child named by
                // EffectPoint. An empty EffectName just removes the old one.
                if (dress.EffectName != string.Empty)
                {
                    if (mClothesEffect != null)
                    {
                        Destroy(mClothesEffect.gameObject);
                    }
                    mClothesEffect = Common.ShowParticles("Particles/P002_Dress/" + dress.EffectName, WJUtils.FindGameObjectByNameInAllChildren(gameObject, dress.EffectPoint), -1, false);
                    mClothesEffect.name = "NewClothesEffect";
                }
                else
                {
                    if (mClothesEffect != null)
                    {
                        Destroy(mClothesEffect.gameObject);
                    }
                }
            }
            else if (dressType == E_DressUpType.Hat)
            {
                if (dress.EffectName != string.Empty)
                {
                    if (mHatEffect != null)
                    {
                        Destroy(mHatEffect.gameObject);
                    }
                    mHatEffect = Common.ShowParticles("Particles/P002_Dress/" + dress.EffectName, WJUtils.FindGameObjectByNameInAllChildren(gameObject, dress.EffectPoint), -1, false);
                    mHatEffect.name = "NewHatEffect";
                }
                else
                {
                    if (mHatEffect != null)
                    {
                        Destroy(mHatEffect.gameObject);
                    }
                }
            }
            else if (dressType == E_DressUpType.Glass)
            {
                if (dress.EffectName != string.Empty)
                {
                    if (mGlassEffect != null)
                    {
                        Destroy(mGlassEffect.gameObject);
                    }
                    mGlassEffect = Common.ShowParticles("Particles/P002_Dress/" + dress.EffectName, WJUtils.FindGameObjectByNameInAllChildren(gameObject, dress.EffectPoint), -1, false);
                    mGlassEffect.name = "NewHatEffect";
                }
                else
                {
                    if (mGlassEffect != null)
                    {
                        Destroy(mGlassEffect.gameObject);
                    }
                }
            }
            else if (dressType == E_DressUpType.Collar)
            {
				
                if (dress.EffectName != string.Empty)
                {
                    if (mCollarEffect != null)
                    {
                        Destroy(mCollarEffect.gameObject);
                    }
					mCollarEffect = Common.ShowParticles("Particles/P002_Dress/" + dress.EffectName, WJUtils.FindGameObjectByNameInAllChildren(gameObject, dress.EffectPoint), -1, false);

                    mCollarEffect.name = "NewHatEffect";
                }
                else
                {
                    if (mCollarEffect != null)
                    {
                        Destroy(mCollarEffect.gameObject);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Core slot switch. It removes what is worn, loads the default for an empty key or the
    /// template item otherwise, and records the key. It does not write GameProgressData.
    /// </summary>
    protected void PutonDress(E_DressUpType dressType, string dressKey, bool isParticles = false)
    {
        RemoveDress(dressType);
        if (dressKey == string.Empty)
        {
            string preKey = LoadDefaultDress(dressType);//No Suit
            mCurrentDresses[dressType] = preKey;
        }
        else
        {
            LoadNewDress(dressType, dressKey, isParticles);
			mCurrentDresses[dressType] = dressKey;
        }
    }


    /// <summary>
    /// 穿上换装 （dressKey = 0 为脱）
    /// </summary>
    /// <param name="dressKey"></param>
    /// <param name="isEffection">对上外部特效， 脱衣服不上</param>
    public virtual void PutonDressByDressItem(E_DressUpType dressType, string dressKey, bool isParticles = false)
    {
        // Putting on any single piece other than glasses first takes off a worn full set. It does
        // the same when the saved clothes item's ResName contains "Clothes". TakeOffDressByDresses
        // itself does nothing unless a set is recorded in mCurrentDresses.
        if (dressType != E_DressUpType.Glass)
        {
            if (GameProgressData.Instance.QueryDress(mRoleKey, mDogIndexKey, "Dress") != string.Empty
                || (GameProgressData.Instance.QueryDress(mRoleKey, mDogIndexKey, "Clothes") != string.Empty
                && DressupTemplate.Tem(GameProgressData.Instance.QueryDress(mRoleKey, mDogIndexKey, "Clothes")).ResName.Contains("Clothes")))
            {
                TakeOffDressByDresses();
            }
        }

        // Colour choice 0 (no tint) is recorded for the new key before it is worn, so a newly
        // chosen piece starts untinted.
        SetDressHueByColorItem(dressType, dressKey, 0);

        // Sets the flag again, so the next full set snapshots the current single pieces.
        mIsSaveDress = true;
        PutonDress(dressType, dressKey, isParticles);
    }

    /// <summary>
    /// Takes a slot name such as "Hat" and passes it to PutonDressByDressItem with an empty key. It
    /// therefore also takes off a worn set when that method's rule applies.
    /// </summary>
    public virtual void TakeOffDress(string dressType)
    {
        PutonDressByDressItem(ConversionDressUpToEnum(dressType), string.Empty, false);
    }


    /// <summary>
    /// 穿上一套服装
    /// </summary>
    /// <param name="dressKey"></param>
    public virtual void PutonDressByDresses(string dressKey)
    {
        // Snapshots the single pieces only if no snapshot was taken since the last single-piece
        // change. SaveDressBeforeDresses clears the flag, so going from one set to another keeps
        // the first snapshot.
        if (mIsSaveDress)
        {
            SaveDressBeforeDresses();
        }

        mCurrentDresses[E_DressUpType.Dress] = dressKey;
        GameProgressData.Instance.SetDress(mRoleKey, mDogIndexKey, "Dress", dressKey);

        SetDressHueByDresses(0);

        DressupTemplate dress = DressupTemplate.Tem(dressKey);

        // DressContainKeys holds four '|'-separated keys, worn in order in the Clothes, Shoes, Hat
        // and Collar slots; fewer than four parts makes the indexing throw. An empty value records
        // the set without changing any slot.
        if (dress.DressContainKeys != string.Empty)
        {
            string[] dressContents = dress.DressContainKeys.Split('|');
            string cloth = dressContents[0];
            string shoes = dressContents[1];
            string hat = dressContents[2];
            string glass = dressContents[3];

            PutonDress(E_DressUpType.Clothes, cloth);
            PutonDress(E_DressUpType.Shoes, shoes);
            PutonDress(E_DressUpType.Hat, hat);
            PutonDress(E_DressUpType.Collar, glass);
        }
    }

    /// <summary>
    /// 脱一套服装
    /// </summary>
    public virtual void TakeOffDressByDresses()
    {
        // Acts only when a set is worn. Each slot from Hat to Shoes, except glasses, gets back its
        // snapshot key and that key's saved colour choice; sets never change the glasses slot.
        if (mCurrentDresses[E_DressUpType.Dress] != string.Empty)
        {
            mCurrentDresses[E_DressUpType.Dress] = string.Empty;
            GameProgressData.Instance.SetDress(mRoleKey, mDogIndexKey, "Dress", string.Empty);
            for (int i = (int)E_DressUpType.Hat; i <= (int)E_DressUpType.Shoes; i++)
            {
                E_DressUpType type = (E_DressUpType)i;
                if (type != E_DressUpType.Glass)
                {

                    string preKey = GameProgressData.Instance.QueryDressBeforeDresses(RoleKey, mDogIndexKey, type.ToString());

                    PutonDress(type, preKey, false);

                    SetDressHueByColorItem(type, preKey, GameProgressData.Instance.QueryColorItemIndex(RoleKey, mDogIndexKey, type.ToString(), preKey));
                }
            }
        }
    }
    //清空所有时装
    public virtual void CleanDress()
    {
        // Clears the set and resets all five slots to their defaults. The pre-set snapshot in
        // GameProgressData is left unchanged.
        mCurrentDresses[E_DressUpType.Dress] = string.Empty;
        GameProgressData.Instance.SetDress(mRoleKey, mDogIndexKey, "Dress", string.Empty);
        for (int i = (int)E_DressUpType.Hat; i <= (int)E_DressUpType.Shoes; i++)
        {
            E_DressUpType type = (E_DressUpType)i;
            PutonDress(type, string.Empty);
        }
    }

    /// <summary>
    /// Stores each of the five slot keys and their colour choices as the pre-set snapshot that
    /// TakeOffDressByDresses restores. Every slot key must already exist in mCurrentDresses.
    /// </summary>
    public virtual void SaveDressBeforeDresses()
    {
        mIsSaveDress = false;
        for (int i = (int)E_DressUpType.Hat; i <= (int)E_DressUpType.Shoes; i++)
        {
            E_DressUpType type = (E_DressUpType)i;
            GameProgressData.Instance.SetDressBeforeDresses(mRoleKey, mDogIndexKey, type.ToString(), mCurrentDresses[type]);
            GameProgressData.Instance.SetDressBeforeDressesColorItemIndex(mRoleKey, mDogIndexKey, type.ToString(), mCurrentDresses[type], GameProgressData.Instance.QueryColorItemIndex(mRoleKey, mDogIndexKey, type.ToString(), mCurrentDresses[type]));
        }
    }

    /// <summary>
    /// Throws KeyNotFoundException for a slot that was never set, such as Wing.
    /// </summary>
    public string QueryDress(E_DressUpType dressType)
    {
        return mCurrentDresses[dressType];
    }

    /// <summary>
    /// The string must be an exact enum name, or Enum.Parse throws.
    /// </summary>
    public string QueryDress(string dressTypeStr)
    {
        return mCurrentDresses[ConversionDressUpToEnum(dressTypeStr)];
    }

    /// <summary>
    /// Set Dress Hue By Color Item
    /// </summary>
    /// <param name="colorItemIndex">Index = 0 -> Base (Close Color Function),Index = 1 ~ 8 -> Fit Color Default Hue data.</param>
    public void SetDressHueByColorItem(E_DressUpType dressType, string dressKey, int colorItemIndex, bool updateValue = true)
    {
        // Turns a colour choice into a hue and a strength. Choice 0 turns tinting off (hue -1).
        // Choices 1 to 8 read ColorN and HueFactorN from the item's colour template, falling back
        // to hues 60, 151, 30, 212, 0, 310, 184 and 288, and to factor 0.75, when a field is empty
        // or zero. Any other index keeps hue -1. For example, index 3 with an empty Color3 and a
        // HueFactor3 of 0 gives hue 30 and factor 0.75.
        ColorChangeTemplate ct = ColorChangeTemplate.Tem(dressKey);
        float hue = -1;
        float hueFactor = 0.75f;
        switch (colorItemIndex)
        {
            case 0:
                hue = -1;
                hueFactor = 0.75f;
                break;
            case 1:
                hue = ColorChangeTemplate.Tem(dressKey).Color1 == string.Empty ? 60 : GameUtils.ColorStringToHue(ColorChangeTemplate.Tem(dressKey).Color1);
                hueFactor = ColorChangeTemplate.Tem(dressKey).HueFactor1 == 0 ? 0.75f : ColorChangeTemplate.Tem(dressKey).HueFactor1;
                break;
            case 2:
                hue = ColorChangeTemplate.Tem(dressKey).Color2 == string.Empty ? 151 : GameUtils.ColorStringToHue(ColorChangeTemplate.Tem(dressKey).Color2);
                hueFactor = ColorChangeTemplate.Tem(dressKey).HueFactor2 == 0 ? 0.75f : ColorChangeTemplate.Tem(dressKey).HueFactor2;
                break;
            case 3:
                hue = ColorChangeTemplate.Tem(dressKey).Color3 == string.Empty ? 30 : GameUtils.ColorStringToHue(ColorChangeTemplate.Tem(dressKey).Color3);
                hueFactor = ColorChangeTemplate.Tem(dressKey).HueFactor3 == 0 ? 0.75f : ColorChangeTemplate.Tem(dressKey).HueFactor3;
                break;
            case 4:
                hue = ColorChangeTemplate.Tem(dressKey).Color4 == string.Empty ? 212 : GameUtils.ColorStringToHue(ColorChangeTemplate.Tem(dressKey).Color4);
                hueFactor = ColorChangeTemplate.Tem(dressKey).HueFactor4 == 0 ? 0.75f : ColorChangeTemplate.Tem(dressKey).HueFactor4;
                break;
            case 5:
                hue = ColorChangeTemplate.Tem(dressKey).Color5 == string.Empty ? 0 : GameUtils.ColorStringToHue(ColorChangeTemplate.Tem(dressKey).Color5);
                hueFactor = ColorChangeTemplate.Tem(dressKey).HueFactor5 == 0 ? 0.75f : ColorChangeTemplate.Tem(dressKey).HueFactor5;
                break;
            case 6:
                hue = ColorChangeTemplate.Tem(dressKey).Color6 == string.Empty ? 310 : GameUtils.ColorStringToHue(ColorChangeTemplate.Tem(dressKey).Color6);
                hueFactor = ColorChangeTemplate.Tem(dressKey).HueFactor6 == 0 ? 0.75f : ColorChangeTemplate.Tem(dressKey).HueFactor6;
                break;
            case 7:
                hue = ColorChangeTemplate.Tem(dressKey).Color7 == string.Empty ? 184 : GameUtils.ColorStringToHue(ColorChangeTemplate.Tem(dressKey).Color7);
                hueFactor = ColorChangeTemplate.Tem(dressKey).HueFactor7 == 0 ? 0.75f : ColorChangeTemplate.Tem(dressKey).HueFactor7;
                break;
            case 8:
                hue = ColorChangeTemplate.Tem(dressKey).Color8 == string.Empty ? 288 : GameUtils.ColorStringToHue(ColorChangeTemplate.Tem(dressKey).Color8);
                hueFactor = ColorChangeTemplate.Tem(dressKey).HueFactor8 == 0 ? 0.75f : ColorChangeTemplate.Tem(dressKey).HueFactor8;
                break;
        }

        // The hue is truncated to int. The choice index is stored even when SetDressHue returns
        // early because the key is empty or nothing is worn.
        SetDressHue(dressType, dressKey, (int)hue, hueFactor, updateValue);

        GameProgressData.Instance.SetColorItemIndex(mRoleKey, mDogIndexKey, dressType.ToString(), dressKey, colorItemIndex);
    }

    /// <summary>
    /// Set Dress Hue Color
    /// </summary>
    /// <param name="dressType">Dress Type</param>
    /// <param name="dressKey">Dress Key</param>
    /// <param name="hue">From 0 to 360. if hue Is - 1, Color will close. </param>
    /// <param name="updateValue">Whether save Hue value. </param>
    public void SetDressHue(E_DressUpType dressType, string dressKey, int hue = -1, float hueFactor = 0.75f, bool updateValue = true)
    {
        // Nothing is saved or tinted for an empty key or an empty slot.
        if (dressKey == string.Empty)
        {
            return;
        }

        if (mCurrentDressGos[dressType] == null)
        {
            return;
        }

        if (updateValue)
        {
            GameProgressData.Instance.SetDressHue(ToDogDressHueKey(dressType, RoleKey, dressKey), hue);
        }

        // A negative hue writes _HueFactor -0.1 instead of setting a colour. The wing follows only
        // when the clothes template has one.
        if (hue < 0)
        {
            mCurrentDressGos[dressType].GetComponent<Renderer>().material.SetFloat("_HueFactor", -0.1f);

            if (dressType == E_DressUpType.Clothes && DressupTemplate.Tem(dressKey).IsHaveWing && mCurrentDressGos[E_DressUpType.Wing] != null)
            {
                mCurrentDressGos[E_DressUpType.Wing].GetComponentInChildren<Renderer>().material.SetFloat("_HueFactor", -0.1f);
            }

        }
        else
        {
            // Renderer.material gives this object its own material instance, so tinting one dog
            // leaves shared materials unchanged. The wing is tinted with the clothes whenever a
            // wing object exists.
            mCurrentDressGos[dressType].GetComponent<Renderer>().material.SetFloat("_HueFactor", hueFactor);
            mCurrentDressGos[dressType].GetComponent<Renderer>().material.color = WJUtils.Hue2RGB(hue, 1.0f);

            if (dressType == E_DressUpType.Clothes && mCurrentDressGos[E_DressUpType.Wing] != null)
            {
                mCurrentDressGos[E_DressUpType.Wing].GetComponentInChildren<Renderer>().material.SetFloat("_HueFactor", hueFactor);
                mCurrentDressGos[E_DressUpType.Wing].GetComponentInChildren<Renderer>().material.color = WJUtils.Hue2RGB(hue, 1.0f);
            }
        }
    }


    /// <summary>
    /// Colours the Clothes slot object using the full-set key, so a set's colour choice is stored
    /// under the set key rather than under the clothes piece.
    /// </summary>
    public void SetDressHueByDresses(int colorItemIndex)
    {
        SetDressHueByColorItem(E_DressUpType.Clothes, mCurrentDresses[E_DressUpType.Dress], colorItemIndex);

    }

    public int GetColorItemIndex(E_DressUpType dressType, string dressKey)
    {
        return GameProgressData.Instance.QueryColorItemIndex(RoleKey, mDogIndexKey, dressType.ToString(), dressKey);
    }

    #endregion

    #region 穿脱MakeUp

    /// <summary>
    /// Records the suit key and applies entries 1, 2 and 3 of the '|'-separated DressContainKeys to
    /// Eyelash, EyeShadow and FacePaint. Blusher and eye colours keep what they have.
    /// mIsAllFaceState stays true until PutOnMakeUp or TakeOffMakeUpByMakeSuit runs.
    /// </summary>
    public void PutOnMakeUpByMakeSuit(string dressKey)
    {
        mIsAllFaceState = true;
        mCurrentMakeup[E_DressUpType.MakeSuit] = dressKey;
        GameProgressData.Instance.SetDress(mRoleKey, mDogIndexKey, "MakeSuit", dressKey);
        DressupTemplate dress = DressupTemplate.Tem(dressKey);

        if (dress.DressContainKeys != string.Empty)
        {
            string[] dressContents = dress.DressContainKeys.Split('|');
            string color = dressContents[0];
            string eyelash = dressContents[1];
            string eyesShadow = dressContents[2];
            string faceUp = dressContents[3];

            LoadMakeUpByMakeSuit(E_DressUpType.Eyelash, eyelash);
            LoadMakeUpByMakeSuit(E_DressUpType.FacePaint, faceUp);
            LoadMakeUpByMakeSuit(E_DressUpType.EyeShadow, eyesShadow);
        }
    }

    /// <summary>
    /// 加载套装时眼影 睫毛 腮红 唇彩
    /// </summary>
    /// <param name="dressType"></param>
    /// <param name="dressKey"></param>
    public void LoadMakeUpByMakeSuit(E_DressUpType dressType, string dressKey)
    {
        // Writes the key to GameProgressData before loading, even if the template has no ResName.
        // mCurrentMakeup and the isSaved flags are not touched, so QuerMakeUp does not report suit
        // parts.
        DressupTemplate dress = DressupTemplate.Tem(dressKey);
        GameProgressData.Instance.SetDress(RoleKey, mDogIndexKey, dressType.ToString(), dressKey);
        switch (dressType)
        {
            case E_DressUpType.EyeColors_EyeLeft:
                {
                    if (dress.ResName != string.Empty)
                    {
                        Material tmpMat = mLocationMaterialMat[dressType];
                        tmpMat.SetTexture("_MainTex", Resources.Load<Texture>(dress.ResName));
                    }
                    break;
                }
            case E_DressUpType.EyeColors_EyeRight:
                {
                    if (dress.ResName != string.Empty)
                    {
                        Material tmpMat = mLocationMaterialMat[dressType];
                        tmpMat.SetTexture("_MainTex", Resources.Load<Texture>(dress.ResName));
                    }
                    break;
                }
            // Suit parts skip painting: each canvas gets a fresh default material with the same
            // texture as both _MainTex and _TargetTex.
            case E_DressUpType.Eyelash:
                {
                    if (dress.ResName != string.Empty)
                    {
                        List<MakeUpElement> targetElements = mMakeUpElements[dressType];
                        for (int i = 0; i < targetElements.Count; i++)
                        {
                            GameObject targetGO = targetElements[i].target;
                            XMCanvas canvas = targetGO.GetComponent<XMCanvas>();
                            Texture2D t2d = Resources.Load<Texture2D>(dress.ResName);
                            canvas.SetDefaultCanvasMaterial();
                            canvas.CanvasMaterial.SetTexture("_MainTex", t2d);
                            canvas.CanvasMaterial.SetTexture("_TargetTex", t2d);
                        }
                    }
                    break;
                }
            case E_DressUpType.EyeShadow:
                {
                    if (dress.ResName != string.Empty)
                    {
                        // A '|' in ResName gives a separate texture per side, and element i takes
                        // entry 1 - i. With "A|B", the right element (index 0) gets B and the left
                        // gets A. At least two entries are needed.
                        if (dress.ResName.Contains("|"))
                        {
                            string[] resArray = dress.ResName.Split(new string[] { "|" }, System.StringSplitOptions.RemoveEmptyEntries);
                            List<MakeUpElement> targetElements = mMakeUpElements[dressType];
                            for (int i = 0; i < targetElements.Count; i++)
                            {
                                GameObject targetGO = targetElements[i].target;
                                XMCanvas canvas = targetGO.GetComponent<XMCanvas>();
                                Texture2D t2d = Resources.Load<Texture2D>(resArray[1 - i]);
                                canvas.SetDefaultCanvasMaterial();
                                canvas.CanvasMaterial.SetTexture("_MainTex", t2d);
                                canvas.CanvasMaterial.SetTexture("_TargetTex", t2d);
                            }
                        }
                        else
                        {
                            List<MakeUpElement> targetElements = mMakeUpElements[dressType];
                            for (int i = 0; i < targetElements.Count; i++)
                            {
                                GameObject targetGO = targetElements[i].target;
                                XMCanvas canvas = targetGO.GetComponent<XMCanvas>();
                                Texture2D t2d = Resources.Load<Texture2D>(dress.ResName);
                                canvas.SetDefaultCanvasMaterial();
                                canvas.CanvasMaterial.SetTexture("_MainTex", t2d);
                                canvas.CanvasMaterial.SetTexture("_TargetTex", t2d);
                            }
                        }
                    }
                    break;
                }
            case E_DressUpType.FacePaint:
            case E_DressUpType.Blusher:
                {
                    if (dress.ResName != string.Empty)
                    {
                        List<MakeUpElement> targetElements = mMakeUpElements[dressType];
                        for (int i = 0; i < targetElements.Count; i++)
                        {
                            GameObject targetGO = targetElements[i].target;
                            XMCanvas canvas = targetGO.GetComponent<XMCanvas>();
                            Texture2D t2d = Resources.Load<Texture2D>(dress.ResName);
                            canvas.SetDefaultCanvasMaterial();
                            canvas.CanvasMaterial.SetTexture("_MainTex", t2d);
                            canvas.CanvasMaterial.SetTexture("_TargetTex", t2d);
                        }
                    }
                    break;
                }
            default:
                break;
        }
    }

    /// <summary>
    /// 穿妆容
    /// </summary>
    /// <param name="dressKey"></param>
    /// <param name="isEffection"></param>
    public void PutOnMakeUp(E_DressUpType dressType, string dressKey, bool isParticles = false)
    {
        // Sets the make-up snapshot flag again and leaves the all-face state, since a single item
        // replaces part of a suit.
        if (!mIsSaveMakeUp) mIsSaveMakeUp = true;

        mIsAllFaceState = false;

        // An empty key removes the make-up. Otherwise LoadNewMakeUp runs before the key is saved
        // below, so LoadMakeUp and LoadCanvas still read the previously saved key from
        // GameProgressData.
        if (dressKey == string.Empty)
        {
            string preKey = LoadDefaultMakeUp(dressType);//No Suit
            mCurrentMakeup[dressType] = preKey;
        }
        else
        {
            LoadNewMakeUp(dressType, dressKey, isParticles);
            mCurrentMakeup[dressType] = dressKey;
        }

        // The key is stored even when it has no template, and an empty key is stored as empty.
        GameProgressData.Instance.SetDress(RoleKey, mDogIndexKey, dressType.ToString(), dressKey);
    }

    /// <summary>
    /// String form of the call; the name must match an E_DressUpType value exactly.
    /// </summary>
    public void PutOnMakeUp(string dressType, string dressKey, bool isParticles = false)
    {
        PutOnMakeUp(ConversionDressUpToEnum(dressType), dressKey, isParticles);
    }

    /// <summary>
    /// Like LoadDefaultDress, it always returns the empty key for PutOnMakeUp to store.
    /// </summary>
    public string LoadDefaultMakeUp(E_DressUpType dressType)
    {
        RemoveMakeUp(dressType);
        return string.Empty;
    }

    /// <summary>
    /// A key with no template loads nothing, but PutOnMakeUp still records it.
    /// </summary>
    public void LoadNewMakeUp(E_DressUpType dressType, string dressKey, bool isParticles = false)
    {
        DressupTemplate dress = DressupTemplate.Tem(dressKey.ToString());

        if (dress != null)
        {
            LoadMakeUp(dressType, dressKey, dress.ResName, dress.LocationAdjust);
        }
    }

    /// <summary>
    /// Eye colours go back to the default eye texture. Each canvas type is reset to its origin
    /// texture at the given resource path and cleared. MakeSuit and the outfit types do nothing.
    /// </summary>
    public void RemoveMakeUp(E_DressUpType dressType)
    {
        switch (dressType)
        {
            case E_DressUpType.EyeColors_EyeLeft:
                {
                    Material tmpMat = mLocationMaterialMat[dressType];
                    tmpMat.SetTexture("_MainTex", Resources.Load<Texture>("Entities/Characters/Texture/Eye_00_d"));
                    break;
                }
            case E_DressUpType.EyeColors_EyeRight:
                {
                    Material tmpMat = mLocationMaterialMat[dressType];
                    tmpMat.SetTexture("_MainTex", Resources.Load<Texture>("Entities/Characters/Texture/Eye_00_d"));
                    break;
                }
            case E_DressUpType.FacePaint:
                {
                    List<MakeUpElement> targetElements = mMakeUpElements[dressType];
                    for (int i = 0; i < targetElements.Count; i++)
                    {
                        GameObject targetGO = targetElements[i].target;
                        XMCanvas canvas = targetGO.GetComponent<XMCanvas>();

                        canvas.SetOriginTexture("UI/Test_Texture/Clean1024");
                        canvas.Clear();
                    }
                    break;
                }
            case E_DressUpType.Eyelash:
                {
                    List<MakeUpElement> targetElements = mMakeUpElements[dressType];
                    for (int i = 0; i < targetElements.Count; i++)
                    {
                        GameObject targetGO = targetElements[i].target;
                        XMCanvas canvas = targetGO.GetComponent<XMCanvas>();

                        canvas.SetOriginTexture("Entities/Characters/Texture/Eyelash_01_d");
                        canvas.Clear();
                    }
                    break;
                }
            case E_DressUpType.EyeShadow:
                {
                    List<MakeUpElement> targetElements = mMakeUpElements[dressType];
                    for (int i = 0; i < targetElements.Count; i++)
                    {
                        GameObject targetGO = targetElements[i].target;
                        XMCanvas canvas = targetGO.GetComponent<XMCanvas>();

                        canvas.SetOriginTexture("UI/Test_Texture/Clean256");
                        canvas.Clear();
                    }
                    break;
                }
            case E_DressUpType.Blusher:
                {
                    List<MakeUpElement> targetElements = mMakeUpElements[dressType];
                    for (int i = 0; i < targetElements.Count; i++)
                    {
                        GameObject targetGO = targetElements[i].target;
                        XMCanvas canvas = targetGO.GetComponent<XMCanvas>();

                        canvas.SetOriginTexture("UI/Test_Texture/Clean256");
                        canvas.Clear();
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Sets each canvas's target texture to resName and clears it, after choosing its base
    /// _MainTex. The base is the texture from SavePaint if isSaved is set; otherwise it is chosen
    /// from the previously saved key. Eyelash does this inline, the other canvas types go through
    /// LoadCanvas, and eye colours only swap the material texture.
    /// </summary>
    public void LoadMakeUp(E_DressUpType dressType, string dressKey, string resName, string localtionAdjust)
    {
        switch (dressType)
        {
            case E_DressUpType.Eyelash:
                {
                    List<MakeUpElement> targetElements = mMakeUpElements[dressType];
                    for (int i = 0; i < targetElements.Count; i++)
                    {
                        GameObject targetGO = targetElements[i].target;
                        XMCanvas canvas = targetGO.GetComponent<XMCanvas>();
                        Texture2D t2d = null;

                        if (targetElements[i].isSaved)
                        {
                            t2d = targetElements[i].saveItemTexture;
                            canvas.GetComponent<Renderer>().material.SetTexture("_MainTex", t2d);
                        }
                        else
                        {
                            // Reads the key saved before PutOnMakeUp stores the new one. With no
                            // saved key, the base texture is left unchanged.
                            string saveItem = GameProgressData.Instance.QueryDress(mRoleKey, mDogIndexKey, ConversionDressUpToString(dressType));
                            if (saveItem != string.Empty)
                            {
                                // Below 31 the previous item was a single item, so its painted
                                // result is looked up first by the name SaveMakeUp writes, such as
                                // "Eyelash_r_1001_0". If none exists, the new item's texture is
                                // used, or Eyelash_02's texture right after ResetmakeUp. From 31
                                // up the previous item was a suit part, and Eyelash_02's texture
                                // is the base.
                                if (int.Parse(saveItem.Split('_')[1]) < 31)
                                {
                                    t2d = GameUtils.GetTextureFrom(targetGO.name + "_" + mRoleKey + "_" + mDogIndexKey);

                                    if (t2d != null)
                                    {
                                        canvas.GetComponent<Renderer>().material.SetTexture("_MainTex", t2d);
                                    }
                                    else
                                    {
                                        if (lastEyelashKey != "Eyelash_00")
                                        {
                                            canvas.GetComponent<Renderer>().material.SetTexture("_MainTex", Resources.Load<Texture>(resName));
                                        }
                                        else
                                        {
                                            canvas.GetComponent<Renderer>().material.SetTexture("_MainTex", Resources.Load<Texture>(DressupTemplate.Tem("Eyelash_02").ResName));
                                        }
                                    }
                                }
                                else
                                {
                                    canvas.GetComponent<Renderer>().material.SetTexture("_MainTex", Resources.Load<Texture>(DressupTemplate.Tem("Eyelash_02").ResName));
                                }
                            }
                        }
                        // Target and clear run for every element, whichever base was chosen.
                        canvas.SetTargetTexture(resName);
                        canvas.Clear();
                    }
                    break;
                }
            case E_DressUpType.EyeShadow:
                {
                    LoadCanvas(dressType, resName, lastEyeShadowKey);
                    break;
                }
            case E_DressUpType.FacePaint:
                {
                    LoadCanvas(dressType, resName, lastFacePaintKey);
                    break;
                }
            case E_DressUpType.Blusher:
                {
                    LoadCanvas(dressType, resName, lastBlusherKey);
                    break;
                }
            case E_DressUpType.EyeColors_EyeLeft:
                {
                    if (resName != string.Empty)
                    {
                        Material tmpMat = mLocationMaterialMat[dressType];
                        tmpMat.SetTexture("_MainTex", Resources.Load<Texture>(resName));
                    }
                    break;
                }
            case E_DressUpType.EyeColors_EyeRight:
                {
                    if (resName != string.Empty)
                    {
                        Material tmpMat = mLocationMaterialMat[dressType];
                        tmpMat.SetTexture("_MainTex", Resources.Load<Texture>(resName));
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Makes the same base-texture choice as the eyelash case for one canvas type, with two
    /// differences. Right after a reset (lastmakeupkey equal to "&lt;Type&gt;_00", such as
    /// "Blusher_00"), a missing persisted texture leaves the base unchanged. A previous suit part
    /// (number 31 or more) uses the type's _01 item texture.
    /// </summary>
    private void LoadCanvas(E_DressUpType dressType, string resName, string lastmakeupkey)
    {
        List<MakeUpElement> targetElements = mMakeUpElements[dressType];
        for (int i = 0; i < targetElements.Count; i++)
        {
            GameObject targetGO = targetElements[i].target;
            XMCanvas canvas = targetGO.GetComponent<XMCanvas>();
            Texture2D t2d = null;
            if (targetElements[i].isSaved)
            {
                t2d = targetElements[i].saveItemTexture;
                canvas.GetComponent<Renderer>().material.SetTexture("_MainTex", t2d);
            }
            else
            {
                string saveItem = GameProgressData.Instance.QueryDress(mRoleKey, mDogIndexKey, ConversionDressUpToString(dressType));
                if (saveItem != string.Empty)
                {
                    if (int.Parse(saveItem.Split('_')[1]) < 31)
                    {
                        t2d = GameUtils.GetTextureFrom(targetGO.name + "_" + mRoleKey + "_" + mDogIndexKey);

                        if (t2d != null)
                        {
                            canvas.GetComponent<Renderer>().material.SetTexture("_MainTex", t2d);
                        }
                        else
                        {
                            // dressType.ToString() plus "_00" matches what ResetmakeUp writes, for
                            // example "EyeShadow_00".
                            if (lastmakeupkey != dressType.ToString() + "_00")
                            {
                                canvas.GetComponent<Renderer>().material.SetTexture("_MainTex", Resources.Load<Texture>(resName));
                            }
                        }
                    }
                    else
                    {
                        string tryonname = string.Empty;

                        if (dressType == E_DressUpType.EyeShadow)
                        {
                            tryonname = "Eyeshadow_01";
                        }
                        else if (dressType == E_DressUpType.Blusher)
                        {
                            tryonname = "Blusher_01";
                        }
                        else if (dressType == E_DressUpType.FacePaint)
                        {
                            tryonname = "Facepaint_01";
                        }

                        canvas.GetComponent<Renderer>().material.SetTexture("_MainTex", Resources.Load<Texture>(DressupTemplate.Tem(tryonname).ResName));
                    }
                }
            }

            canvas.SetTargetTexture(resName);

            canvas.Clear();
        }
    }

    /// <summary>
    /// Paints a red dot on every canvas of the given type at collisionPos and returns true if any
    /// canvas accepted it. Eye colours and MakeSuit have no case and return false. Eyelash uses a
    /// 7-unit brush and the others use 4.
    /// </summary>
    public bool PaintBrush(Vector3 collisionPos, string dressTypeStr, string dressKey)
    {
        bool isCorrect = false;
        E_DressUpType dressType = ConversionDressUpToEnum(dressTypeStr);
        switch (dressType)
        {
            case E_DressUpType.Eyelash:
                {
                    List<MakeUpElement> targetElements = mMakeUpElements[dressType];
                    for (int i = 0; i < targetElements.Count; i++)
                    {
                        GameObject targetGO = targetElements[i].target;
                        XMCanvas canvas = targetGO.GetComponent<XMCanvas>();

                        if (canvas != null)
                        {
                            // The point is projected through the UI camera to screen pixels, then
                            // back into the main camera's world at its near clip plane. That is
                            // the position DrawPoint receives.
                            Vector3 tWorld = Vector3.zero;
							tWorld = UICamera.mainCamera.WorldToScreenPoint(collisionPos); // 将嘴中的数转化为屏幕坐标系 按像素点计算  
							tWorld.z = Camera.main.nearClipPlane;
							tWorld = Camera.main.ScreenToWorldPoint(tWorld);  //将屏幕坐标系转化为 世界坐标    

                            if (canvas.DrawPoint(tWorld, Color.red, Vector2.one * 7.0f))
                            {
                                isCorrect = true;
                            }
                        }
                    }
                    break;
                }
            case E_DressUpType.FacePaint:
                {
                    List<MakeUpElement> targetElements = mMakeUpElements[dressType];
                    for (int i = 0; i < targetElements.Count; i++)
                    {
                        GameObject targetGO = targetElements[i].target;
                        XMCanvas canvas = targetGO.GetComponent<XMCanvas>();

                        if (canvas != null)
                        {
							Vector3 tWorld = Vector3.zero;
							tWorld = UICamera.mainCamera.WorldToScreenPoint(collisionPos); // 将嘴中的数转化为屏幕坐标系 按像素点计算  
							tWorld.z = Camera.main.nearClipPlane;
							tWorld = Camera.main.ScreenToWorldPoint(tWorld);  //将屏幕坐标系转化为 世界坐标    

                            if (canvas.DrawPoint(tWorld, Color.red, Vector2.one * 4.0f))
                            {
                                isCorrect = true;
                            }
                        }
                    }
                    break;
                }
            case E_DressUpType.EyeShadow:
            case E_DressUpType.Blusher:
                {
                    List<MakeUpElement> targetElements = mMakeUpElements[dressType];
                    for (int i = 0; i < targetElements.Count; i++)
                    {
                        GameObject targetGO = targetElements[i].target;
                        XMCanvas canvas = targetGO.GetComponent<XMCanvas>();

                        if (canvas != null)
                        {
							Vector3 tWorld = Vector3.zero;
							tWorld = UICamera.mainCamera.WorldToScreenPoint(collisionPos); // 将嘴中的数转化为屏幕坐标系 按像素点计算  
							tWorld.z = Camera.main.nearClipPlane;
							tWorld = Camera.main.ScreenToWorldPoint(tWorld);  //将屏幕坐标系转化为 世界坐标    

                            if (canvas.DrawPoint(tWorld, Color.red, Vector2.one * 4.0f))
                            {
                                isCorrect = true;
                            }
                        }
                    }
                    break;
                }
        }

        return isCorrect;
    }

    /// <summary>
    /// Bakes the current paint of each canvas of this type into its saveItemTexture and marks it
    /// isSaved. Later LoadMakeUp and LoadCanvas calls then use it as the base, and SaveMakeUp can
    /// persist it.
    /// </summary>
    public void SavePaint(string dressTypeStr)
    {
        E_DressUpType dressType = ConversionDressUpToEnum(dressTypeStr);
        List<MakeUpElement> targetElements = mMakeUpElements[dressType];
        // One blit material is shared by all elements and destroyed after the loop.
        Material customMat = new Material(Shader.Find("Custom/CanvasCleanEffectSave"));
        for (int i = 0; i < targetElements.Count; i++)
        {
            targetElements[i].isSuit = false;

            GameObject targetGO = targetElements[i].target;

            // The shader combines the canvas's main, target and drawn textures, with _BeginDraw
            // set to 1.
            customMat.SetTexture("_MainTex", targetGO.GetComponent<Renderer>().material.GetTexture("_MainTex"));
            customMat.SetTexture("_TargetTex", targetGO.GetComponent<Renderer>().material.GetTexture("_TargetTex"));
            customMat.SetTexture("_DrawTex", targetGO.GetComponent<Renderer>().material.GetTexture("_DrawTex"));
            customMat.SetFloat("_BeginDraw", 1.0f);


            Texture t = targetGO.GetComponent<Renderer>().material.GetTexture("_MainTex");
            // The temporary render target matches the main texture's size. The previous active
            // target is kept so it can be restored after ReadPixels, which copies from the active
            // render texture.
            RenderTexture previous = RenderTexture.active;
            RenderTexture renderTexture = new RenderTexture(t.width, t.height, 0, RenderTextureFormat.ARGB32);
            renderTexture.Create();

            RenderTexture.active = renderTexture;
            GL.PushMatrix();
            // Pixel matrix that covers the whole target, so the rectangle below fills it.
            GL.LoadPixelMatrix(0, renderTexture.width, renderTexture.height, 0);
            Graphics.DrawTexture(new Rect(0, 0, t.width, t.height), t, customMat);
            GL.PopMatrix();

            // saveItemTexture must already exist and be at least this size, since ReadPixels
            // writes into it at (0, 0).
            Texture2D saveTex2D = targetElements[i].saveItemTexture;
            saveTex2D.ReadPixels(new Rect(0, 0, renderTexture.width, renderTexture.height), 0, 0);
            saveTex2D.Apply();

            RenderTexture.active = previous;
            // The temporary texture is released and destroyed on each pass, so none is kept
            // between elements.
            renderTexture.Release();
            Object.Destroy(renderTexture);

            targetElements[i].isSaved = true;
        }
        Object.Destroy(customMat);


    }

    /// <summary>
    /// Writes every element's saveItemTexture to persistent storage, painted or not, under target
    /// name, role key and index. LoadMakeUp and LoadCanvas look up these same names.
    /// </summary>
    public void SaveMakeUp()
    {
        foreach (KeyValuePair<E_DressUpType, List<MakeUpElement>> pair in mMakeUpElements)
        {
            for (int i = 0; i < pair.Value.Count; i++)
            {
                GameUtils.SaveTextureToPersistent(pair.Value[i].saveItemTexture, pair.Value[i].target.name + "_" + mRoleKey + "_" + mDogIndexKey);
            }
        }
    }

    /// <summary>
    /// Deletes the persisted textures of elements marked isSaved. The role key comes from
    /// MainSceneDogTemplate for indexkey, so the names match SaveMakeUp's only when that template's
    /// DogKey equals this dog's mRoleKey.
    /// </summary>
    public void ClearMakeUp(int indexkey)
    {
        string roleKey = MainSceneDogTemplate.Tem(indexkey).DogKey;

        foreach (KeyValuePair<E_DressUpType, List<MakeUpElement>> pair in mMakeUpElements)
        {
            for (int i = 0; i < pair.Value.Count; i++)
            {
                if (pair.Value[i].isSaved)
                {
                    GameUtils.RemoveTextureToPersistent(pair.Value[i].target.name + "_" + roleKey + "_" + indexkey);
                }
            }
        }
    }

    //卸妆
    public void TakeOffMakeUpByMakeSuit()
    {
        // Does nothing without a suit. Otherwise each type from Eyelash to Blusher gets back its
        // snapshot key, and an empty eyelash snapshot becomes Eyelash_02, so eyelashes are
        // reloaded rather than removed. PutOnMakeUp writes each key back to GameProgressData.
        if (mCurrentMakeup[E_DressUpType.MakeSuit] == string.Empty) return;
        mIsAllFaceState = false;
        mCurrentMakeup[E_DressUpType.MakeSuit] = string.Empty;
        GameProgressData.Instance.SetDress(mRoleKey, mDogIndexKey, "MakeSuit", string.Empty);
        for (int i = (int)E_DressUpType.Eyelash; i < (int)E_DressUpType.MakeSuit; i++)
        {
            E_DressUpType type = (E_DressUpType)i;

            string preKey = GameProgressData.Instance.QueryDressBeforeDresses(mRoleKey, mDogIndexKey, type.ToString());

            if (type == E_DressUpType.Eyelash && preKey == string.Empty)
            {
                preKey = "Eyelash_02";
            }
            PutOnMakeUp(type, preKey);
        }
    }

    /// <summary>
    ///Before one Mackup Item
    /// </summary>
    public virtual void SaveMakeUpBeforeMakeSuit()
    {
        // Snapshots the six non-suit make-up keys for TakeOffMakeUpByMakeSuit and clears
        // mIsSaveMakeUp; PutOnMakeUp sets it again.
        mIsSaveMakeUp = false;
        for (int i = (int)E_DressUpType.Eyelash; i < (int)E_DressUpType.MakeSuit; i++)
        {
            E_DressUpType type = (E_DressUpType)i;
            GameProgressData.Instance.SetDressBeforeDresses(mRoleKey, mDogIndexKey, ConversionDressUpToString(type), mCurrentMakeup[type]);
        }
    }



    /// <summary>
    /// 查询妆容
    /// </summary>
    /// <param name="dressType"></param>
    /// <returns>妆容key</returns>
    public string QuerMakeUp(E_DressUpType dressType)
    {
        // Throws for a type that was never given a key. InitMakeUp adds Eyelash through MakeSuit.
        return mCurrentMakeup[dressType];
    }

    public string QuerMakeUp(string dressType)
    {
        return mCurrentMakeup[ConversionDressUpToEnum(dressType)];
    }
    #endregion

    /// <summary>
    /// Case-sensitive. An unknown name throws ArgumentException, and a numeric string such as "3"
    /// parses to the value with that number (Clothes).
    /// </summary>
    public static E_DressUpType ConversionDressUpToEnum(string type)
    {
        return (E_DressUpType)System.Enum.Parse(typeof(E_DressUpType), type);
    }

    public static string ConversionDressUpToString(E_DressUpType type)
    {
        return type.ToString();
    }

    /// <summary>
    /// Starting at 0 covers Hat through Shoes, the five outfit slots, and each of them must exist
    /// in mCurrentDresses.
    /// </summary>
    public void SaveDressUpResetDic()
    {
        for (int i = 0; i <= (int)E_DressUpType.Shoes; i++)
        {
            InitStaticDic.mDressUpResetDic[((E_DressUpType)i).ToString()] = mCurrentDresses[(E_DressUpType)i];
        }
    }

    public void ClearDressUpResetDic()
    {
        for (int i = 0; i <= (int)E_DressUpType.Shoes; i++)
        {
            InitStaticDic.mDressUpResetDic[((E_DressUpType)i).ToString()] = string.Empty;
        }
    }

    /// <summary>
    /// Copies the saved keys of the six non-suit make-up types from GameProgressData into the
    /// shared recover dictionary. ClearMakeUpRecoverDic blanks the same entries.
    /// </summary>
    public void SaveMakeUpRecoverDic()
    {
        for (int i = (int)E_DressUpType.Eyelash; i < (int)E_DressUpType.MakeSuit; i++)
        {
            InitStaticDic.mDMakeUpRecoverDic[((E_DressUpType)i).ToString()] = GameProgressData.Instance.QueryDress(RoleKey, mDogIndexKey, ((E_DressUpType)i).ToString());
        }
    }

    public void ClearMakeUpRecoverDic()
    {
        for (int i = (int)E_DressUpType.Eyelash; i < (int)E_DressUpType.MakeSuit; i++)
        {
            InitStaticDic.mDMakeUpRecoverDic[((E_DressUpType)i).ToString()] = string.Empty;
        }
    }

}
