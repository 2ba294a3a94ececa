/*
 * Spa-scene dog. Generate builds one from a template prefab, and SuperStart prepares its dress-up
 * table, eye materials and eyelash texture before calling Init. Init places the item set chosen by
 * dogKey under the location_Branch anchors, swaps in the spa animator controller, adds two
 * CustomAnimator components (one for the body, one for the eyes on layer 1) and gathers instanced
 * materials for the dirt and water children. InitSkin bakes the current skinned pose into the Skin
 * MeshCollider, so it must be called again after the pose changes. branchRootList is static, so
 * all instances share it, and each LoadDogBranch replaces it.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;

public class P001Dog : Dog
{

    protected CustomAnimator mCustomAnimator;
    protected P001Scene p001Scene;
    protected string dogKey;

    protected GameObject skin;
    protected GameObject waterRoot;
    protected CustomAnimator eyeAnimator;

    protected string branchPath = "Entities/Items/Prefab/P001_PR_Branch_";
    protected int[] dogBranch_01 = { 5, 4, 5, 10, 5, 8 };
    protected int[] dogBranch_02 = { 7, 9, 7, 7, 10, 8 };
    protected int[] dogBranch_03 = { 4, 6, 10, 4, 5, 8 };
    protected int[] dogBranch_04 = { 6, 4, 6, 10, 6, 8 };
    protected int[] branchArr = new int[6];

    public static List<Transform> branchRootList = null;
    public List<GameObject> branchList = new List<GameObject>();
    protected List<Material> materialList = new List<Material>();
    protected List<Material> waterMatList = new List<Material>();

    protected bool eyeIsOpen = true;

    public static P001Dog Generate(string index, GameObject root, GameObject pos)
    {
        // An empty index yields null; a non-numeric index makes int.Parse throw.
        if(index == string.Empty)
        {
            return null;
        }

        P001Dog dog;
        MainSceneDogTemplate mainSceneDog = MainSceneDogTemplate.Tem(int.Parse(index));
        GameObject obj = WJUtils.InstantiatePrefab(mainSceneDog.PrefabPathName, root);
        dog = obj.AddComponent<P001Dog>();

        dog.dogKey = mainSceneDog.DogKey;
        // The GameObject name becomes the index, which P001Scene later saves as the photo key.
        dog.name = index;
        dog.mDogIndexKey = int.Parse(index);
        dog.mRoleKey = mainSceneDog.DogKey;

        dog.transform.localPosition = pos.transform.position;
        dog.transform.localRotation = pos.transform.rotation;

        Debug.Log("Generate Dog: " + dog.name + " " + dog.dogKey);
        return dog;
    }

    public CustomAnimator MCustonAnimator
    {
        get
        {
            return mCustomAnimator;
        }
    }

    public List<Material> MaterialList
    {
        get
        {
            return materialList;
        }
    }

    public List<Material> WaterMatList
    {
        get
        {
            return waterMatList;
        }
    }

    public GameObject WaterRoot
    {
        get
        {
            return waterRoot;
        }
    }

    //是否以及开眼
    public bool EyeIsOpen
    {
        get
        {
            return eyeIsOpen;
        }

        set
        {
            // Assigning the current value does nothing. Opening plays eye state 2 and zeroes the
            // weight of layer 1 only when that state completes. Closing raises the weight to 1
            // first, so state 1 shows on that layer.
            if( value != eyeIsOpen)
            {
                if (value)
                {
                    eyeAnimator.PlayAnimation("eye", 2, (CustomAnimator a) =>
                    {
                        eyeAnimator.animator.SetLayerWeight(1, 0);
                    });
                }
                else
                {
                    eyeAnimator.animator.SetLayerWeight(1, 1);
                    eyeAnimator.PlayAnimation("eye", 1);
                }
                eyeIsOpen = value;
            }
        }
    }

    protected override void SuperStart()
    {
        // The reset table is built once and then shared. It holds one empty-string entry for each
        // name of enum values 0 to 4.
        if (InitStaticDic.mDressUpResetDic == null)//是否为空 默认为空
        {
            InitStaticDic.mDressUpResetDic = new Dictionary<string, string>();
            for (int i = 0; i <= 4; i++)
            {
                E_DressUpType type = (E_DressUpType)i;
                InitStaticDic.mDressUpResetDic.Add(type.ToString(), string.Empty);
            }
        }
        InitMakeUp();

        mLocationMaterialMat = new Dictionary<E_DressUpType, Material>();
        GameObject go = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Skin");
        // The Skin renderer needs at least three materials; slots 1 and 2 are taken as the left
        // and right eye materials. Reading materials returns instance copies.
        mLocationMaterialMat.Add(E_DressUpType.EyeColors_EyeLeft, (go.GetComponent<Renderer>() as Renderer).materials[1]);
        mLocationMaterialMat.Add(E_DressUpType.EyeColors_EyeRight, (go.GetComponent<Renderer>() as Renderer).materials[2]);

        List<MakeUpElement> mls = mMakeUpElements[Dog.E_DressUpType.Eyelash];
        foreach (MakeUpElement makeUpElement in mls)
        {
            makeUpElement.target.GetComponent<Renderer>().material.SetTexture("_MainTex",
                 Resources.Load<Texture>("Entities/Characters/Texture/Eyelash_01_d"));
        }


        Init();

        // Both box colliders are turned off after Init, by which point InitSkin has given Skin a
        // MeshCollider.
        this.GetComponent<BoxCollider>().enabled=false;
        WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Face").GetComponent<BoxCollider>().enabled=false;
    }

    //初始化参数
    private void Init()
    {
        // LoadDogBranch needs dogKey, which Generate sets, and it ends by calling InitSkin.
        LoadDogBranch();

        Animator animator = GetComponent<Animator>();
        string conPath = "Entities/Characters/Animation/P001Spa";
        animator.runtimeAnimatorController = GameUtils.ResourcesLoadAnimatorContorller(conPath);
        mCustomAnimator = gameObject.AddComponent<CustomAnimator>();
        mCustomAnimator.PlayAnimation("spa", 11);

        // A second CustomAnimator on the same object drives layer 1, so eye states play alongside
        // the body's spa states.
        eyeAnimator = gameObject.AddComponent<CustomAnimator>();
        eyeAnimator.currentLayer = 1;

        InitMat();
    }

    //获得随机刷新狗身上的东东材质
    protected void InitMat()
    {
        // Renderer.material gives each child an instanced material, so edits made through these
        // lists change only this dog.
        GameObject P001_PR_Dirty = WJUtils.FindGameObjectByName(gameObject, "P001_PR_Dirty");
        for (int i = 0; i < P001_PR_Dirty.transform.childCount; i++)
        {
            Material mat = P001_PR_Dirty.transform.GetChild(i).GetComponent<Renderer>().material;
            materialList.Add(mat);
        }

        waterRoot = WJUtils.FindGameObjectByName(gameObject, "P001_PR_Water");
        for (int i = 0; i < waterRoot.transform.childCount; i++)
        {
            Material mat = waterRoot.transform.GetChild(i).GetComponent<Renderer>().material;
            waterMatList.Add(mat);
        }
    }

    public void InitSkin()
    {
        skin = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Skin");
        MeshCollider skinCollider;
        if (skin.GetComponent<MeshCollider>() == null)
        {
            skinCollider = skin.AddComponent<MeshCollider>();
        }
        else
        {
            skinCollider = skin.GetComponent<MeshCollider>();
        }
        SkinnedMeshRenderer skinSkinRdr = skin.GetComponent<SkinnedMeshRenderer>();
        // BakeMesh snapshots the current pose into a fresh Mesh. The collider therefore matches
        // the model only as it stood at this call, and each call allocates a new mesh.
        Mesh bakMesh = new Mesh();
        skinSkinRdr.BakeMesh(bakMesh);
        skinCollider.sharedMesh = bakMesh;
        skin.tag = "skin";

    }

    public void CloseSkinMeshCollider(bool isEnable)
    {
        // Skin is looked up again so this works before InitSkin has stored it, but a MeshCollider
        // must already exist on Skin.
        skin = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Skin");
        skin.GetComponent<MeshCollider>().enabled = isEnable;
    }

    protected void LoadDogBranch()//根据用过了小狗生成随机道具组合
    {
        // The static list is replaced on every call, so it reflects only the latest dog.
        branchRootList = new List<Transform>();
        string branch = "location_Branch_0";
        // An unmatched dogKey leaves branchArr at all zeros, so each anchor gets prefab
        // P001_PR_Branch_00.
        switch (dogKey)
        {
            case "1001":
                ChooseArrary(dogBranch_01);
                break;
            case "1002":
                ChooseArrary(dogBranch_02);
                break;
            case "1003":
                ChooseArrary(dogBranch_03);
                break;
            case "1004":
                ChooseArrary(dogBranch_04);
                break;
        }

        for (int i = 0; i < branchArr.Length; i++)
        {
            GameObject locationBranch = WJUtils.FindGameObjectByNameInAllChildren(gameObject, branch + (i + 1));
            // Example for key "1002": at i = 0 this loads P001_PR_Branch_07 under
            // location_Branch_01, because PadLeft turns 7 into "07" and leaves 10 as "10".
            GameObject obj = WJUtils.InstantiatePrefab(branchPath + branchArr[i].ToString().PadLeft(2, '0'), locationBranch);
            obj.name = "branch" + i;
            branchList.Add(obj);
            branchRootList.Add(locationBranch.transform);
        }
        WJUtils.FindGameObjectByNameInAllChildren(gameObject, "P001_PR_Dirty").SetActive(true);
        InitSkin();
    }

    public void Jump(ED_Void callBack)
    {
        // When state 10 ends, state 100 starts and then callBack runs. This happens independently
        // of when the tweens below finish.
        mCustomAnimator.PlayAnimation("spa", 10, (CustomAnimator a) =>
        {
            mCustomAnimator.PlayAnimation("spa", 100, (CustomAnimator b) =>
            {
            });
            if (callBack != null)
            {
                callBack();
            }
        });
        // X and Z glide to 0 over 0.9 s while Y rises to 0.2 in 0.5 s and falls back in 0.4 s, so
        // the arc also lasts 0.9 s.
        transform.DOLocalMoveX(0, 0.9f);
        transform.DOLocalMoveZ(0, 0.9f);
        transform.DOLocalMoveY(0.2f, 0.5f).SetEase(Ease.OutSine).OnComplete(() =>
        {
            transform.DOLocalMoveY(0.0f, 0.4f).SetEase(Ease.OutSine);
        });
    }

    #region 狗狗洗浴集合系统道具
    protected void ChooseArrary(int[] arr)
    {
        // An array of any other length is ignored, and branchArr keeps its previous values.
        if (arr.Length == branchArr.Length)
        {
            for (int i = 0; i < arr.Length; i++)
            {
                branchArr[i] = arr[i];
            }
        }
    }

    public void SetP001Scnen(P001Scene scene)
    {
        p001Scene = scene;
    }

    public GameObject LoadOilObj()
    {
        GameObject obj;
        // The oil item always uses prefab 04 under location_Branch_03.
        GameObject englishTypeSetting = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "location_Branch_03");
        obj = WJUtils.InstantiatePrefab(branchPath + "04", englishTypeSetting);

        return obj;
    }

    #endregion
}
