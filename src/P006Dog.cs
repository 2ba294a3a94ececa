/*
 * Spawns a dog from a numeric template key and dresses it from that template. GenerateDog
 * instantiates the prefab at a pose and names the object after the key. It adds this component and
 * a P006DogAI, then disables a DogAI component. SuperAwake caches the face and makeup materials,
 * and SuperStart parses the object's name back into the key to load the template. SuperStart then
 * runs InitDress and InitMakeUp, which write clothing and textures onto those cached materials,
 * and hooks a single click to a random sitting animation.
 */
using UnityEngine;
using DG.Tweening;

public class P006Dog : Dog
{
    public enum Type
    {
        upper = 0,
        headwear = 1,
        glasses = 2,
        shoes = 3,
        clothes = 4,
        lash = 5,
        facepaint = 6,
        shadow = 7,
        allface = 8,
        All = 9
    }
    protected MainSceneDogTemplate template;
    protected Material lashL;
    protected Material lashR;
    protected Material shadowL;
    protected Material shadowR;
    protected Material faceMat;
    protected Material eyeL;
    protected Material eyeR;
    protected Material blushL;
    protected Material blushR;
    protected P006DogAI dog;

    public static P006Dog GenerateDog(int key, int index, GameObject parent, GameObject offect,int num)
    {
        return GenerateDog<P006Dog>(key, index, parent, offect,num);
    }

    /// <summary>
    /// Generic so subclasses can spawn their own component type. The object's name is set to the
    /// key because SuperStart parses it back with int.Parse, so renaming the object breaks the
    /// template lookup.
    /// </summary>
    protected static T GenerateDog<T>(int key, int index, GameObject parent, GameObject offect, int num) where T : P006Dog
    {
        GameObject go;
        string prefabPathNamePrefix = MainSceneDogTemplate.Tem(key).PrefabPathName;
        go = WJUtils.InstantiatePrefab(prefabPathNamePrefix, parent);
        go.transform.localPosition = offect.transform.localPosition;
        go.transform.localRotation = offect.transform.localRotation;
        go.name = key.ToString();
        T p006Dog = null;
        p006Dog = go.AddComponent<T>();
        // Set before P006DogAI is added on the next lines, because the AI copies this index from
        // the P006Dog component when it wakes.
        p006Dog.index = num;
        p006Dog.mRoleKey = "" + key;
        p006Dog.mDogIndexKey = index;
        p006Dog.dog = go.AddComponent<P006DogAI>();
        // GetComponent returns the first DogAI-derived component on the object, so which one is
        // disabled depends on what the prefab already carries.
        go.GetComponent<DogAI>().enabled = false;
        return p006Dog;
    }

    public P006DogAI Dog
    {
        get { return dog; }
    }

    protected override void SuperAwake()
    {
        base.SuperAwake();
        // Renderer.material returns a per-renderer instance, so the textures set later change only
        // this dog and not the shared asset.
        lashL = WJUtils.FindComponent<Renderer>(gameObject, "Eyelash_l").material;
        lashR = WJUtils.FindComponent<Renderer>(gameObject, "Eyelash_r").material;
        shadowL = WJUtils.FindComponent<Renderer>(gameObject, "Eyeshadow_l").material;
        shadowR = WJUtils.FindComponent<Renderer>(gameObject, "Eyeshadow_r").material;
        faceMat = WJUtils.FindComponent<Renderer>(gameObject, "Facepaint").material;
        // The Skin renderer needs at least three materials; slots 1 and 2 are the eyes, which only
        // the allface makeup writes to.
        eyeL = WJUtils.FindComponent<Renderer>(gameObject, "Skin").materials[1];
        eyeR = WJUtils.FindComponent<Renderer>(gameObject, "Skin").materials[2];
        blushL = WJUtils.FindComponent<Renderer>(gameObject, "Blusher_l").material;
        blushR = WJUtils.FindComponent<Renderer>(gameObject, "Blusher_r").material;
    }

    protected override void SuperStart()
    {
        template = MainSceneDogTemplate.Tem(int.Parse(gameObject.name));
        InitDress();
        InitMakeUp();
        NGUIEventDelegate eventDelegate = this.gameObject.AddComponent<NGUIEventDelegate>();
        eventDelegate.OnSingleClick += AddClickAniamtion;
    }

    /// <summary>
    /// Stays -1 unless GenerateDog assigns the spawn number.
    /// </summary>
    public int index = -1;
    protected void AddClickAniamtion(NGUIEventDelegate sender)
    {
        if (canClick) { 
            // Integer Random.Range excludes the upper bound, so the index is 1 to 9.
            int aniIndex = UnityEngine.Random.Range(1, 10);
            P006DogAI dogai = GetComponent<P006DogAI>();
            // Plays only while the animator's State parameter already equals SitState; clicks on a
            // walking dog are ignored.
            if (dogai.MAnimator.GetInteger("State") == (int)DogAI.E_DogAniType.SitState)
            {
                dogai.SetAnimatorState(DogAI.E_DogAniType.SitState, aniIndex);
            }
       }
    }

    protected void OnWalkExit(DogAI sender)
    {
    }
    /// <summary>
    /// Starts false, so clicks do nothing until it is set true.
    /// </summary>
    public bool canClick = false;
    protected void InitDress()
    {
        DressupTemplate dt = null;
        if (template.upper != string.Empty)
        {
            dt = DressupTemplate.Tem(template.upper);
            // Ear, hair and tail visibility follow the upper garment's flags.
            HideAnimation(dt);
            LoadDress(E_DressUpType.Clothes, dt.ResName, dt.LocationAdjust);
            if (template.upper == "Clothes_07")
            {
                int backGroundHue = 0;
                float hueFactor = 0;
                // An empty Color8 falls back to hue 288; otherwise the template's color string is
                // converted to a hue.
                backGroundHue = ColorChangeTemplate.Tem(template.upper).Color8 == string.Empty ? 288 : GameUtils.ColorStringToHue(ColorChangeTemplate.Tem(template.upper).Color8);
                // A HueFactor8 of 0 is treated as unset and replaced by 0.75.
                hueFactor = ColorChangeTemplate.Tem(template.upper).HueFactor8 == 0 ? 0.75f : ColorChangeTemplate.Tem(template.upper).HueFactor8;
                mClothes.GetComponent<Renderer>().material.SetFloat("_HueFactor", hueFactor);
                mClothes.GetComponent<Renderer>().material.color = WJUtils.Hue2RGB(backGroundHue, 1);
            }
        }
        if (template.headwear != string.Empty)
        {
            dt = DressupTemplate.Tem(template.headwear);
            LoadDress(E_DressUpType.Hat, dt.ResName, dt.LocationAdjust);
        }
        if (template.glasses != string.Empty)
        {
            dt = DressupTemplate.Tem(template.glasses);
            LoadDress(E_DressUpType.Glass, dt.ResName, dt.LocationAdjust);
        }
        if (template.shoes != string.Empty)
        {
            dt = DressupTemplate.Tem(template.shoes);
            LoadDress(E_DressUpType.Shoes, dt.ResName, dt.LocationAdjust);
        }
        if (template.clothes != string.Empty)
        {
            dt = DressupTemplate.Tem(template.clothes);
            if (dt.DressContainKeys != string.Empty)
            {
                // DressContainKeys is a '|' list: the first key is clothes, and if there are more,
                // the second is shoes and the third is hat. For example, "A|B|C" loads A, B and C.
                // Any list longer than one entry needs all three keys.
                string[] strArray = dt.DressContainKeys.Split('|');
                string clothesKey = strArray[0];
                LoadDress(E_DressUpType.Clothes, DressupTemplate.Tem(clothesKey).ResName, string.Empty);
                // The layer visibility comes from the contained clothes entry, not from the outer
                // template entry.
                HideAnimation(DressupTemplate.Tem(clothesKey));
                if (strArray.Length > 1)
                {
                    string shoesKey = strArray[1];
                    string hatKey = strArray[2];
                    LoadDress(E_DressUpType.Shoes, DressupTemplate.Tem(shoesKey).ResName, string.Empty);
                    LoadDress(E_DressUpType.Hat, DressupTemplate.Tem(hatKey).ResName, string.Empty);
                }
            }
        }
    }

    /// <summary>
    /// Each flag sets its layer weight to 1 when true and to 0 when false. The left ear uses layer
    /// index 1 directly, while the other three layers are looked up by name.
    /// </summary>
    protected void HideAnimation(DressupTemplate dt)
    {
        mAnimator.SetLayerWeight(1, dt.IsHideLeftEar ? 1 : 0);
        mAnimator.SetLayerWeight(mAnimator.GetLayerIndex("RightEar"), dt.IsHideRightEar ? 1 : 0);
        mAnimator.SetLayerWeight(mAnimator.GetLayerIndex("Hair"), dt.IsHideHair ? 1 : 0);
        mAnimator.SetLayerWeight(mAnimator.GetLayerIndex("Tail"), dt.IsHideTail ? 1 : 0);
    }

    protected void InitMakeUp()
    {
        DressupTemplate dt = null;
        if (template.lash != string.Empty)
        {
            dt = DressupTemplate.Tem(template.lash);
            lashL.SetTexture("_MainTex", Resources.Load<Texture>(dt.ResName));
            lashR.SetTexture("_MainTex", Resources.Load<Texture>(dt.ResName));
        }
        if (template.facepaint != string.Empty)
        {
            dt = DressupTemplate.Tem(template.facepaint);
            faceMat.SetTexture("_MainTex", Resources.Load<Texture>(dt.ResName));
        }
        if (template.shadow != string.Empty)
        {
            dt = DressupTemplate.Tem(template.shadow);
            shadowL.SetTexture("_MainTex", Resources.Load<Texture>(dt.ResName));
            shadowR.SetTexture("_MainTex", Resources.Load<Texture>(dt.ResName));
        }
        // Runs after the single lash, facepaint and shadow entries, so its textures replace any
        // set above.
        if (template.allface != string.Empty)
        {
            dt = DressupTemplate.Tem(template.allface);
            if (dt.DressContainKeys == string.Empty)
            {
                // An allface entry without contained keys leaves the face unchanged.
                return;
            }
            // Expects at least five '|' parts in the order eye, lash, eyeshadow, facepaint, blush.
            // Each texture is loaded once and shared by the left and right materials.
            string[] strArray = dt.DressContainKeys.Split('|');
            string eyeKey = strArray[0];
            string lashKey = strArray[1];
            string eyeshadowKey = strArray[2];
            string facepaintKey = strArray[3];
            string blushKey = strArray[4];
            Texture texture = null;
            texture = Resources.Load<Texture>(DressupTemplate.Tem(eyeshadowKey).ResName);
            shadowL.SetTexture("_MainTex", texture);
            shadowR.SetTexture("_MainTex", texture);
            texture = Resources.Load<Texture>(DressupTemplate.Tem(lashKey).ResName);
            lashL.SetTexture("_MainTex", texture);
            lashR.SetTexture("_MainTex", texture);
            texture = Resources.Load<Texture>(DressupTemplate.Tem(facepaintKey).ResName);
            faceMat.SetTexture("_MainTex", texture);
            texture = Resources.Load<Texture>(DressupTemplate.Tem(eyeKey).ResName);
            eyeL.SetTexture("_MainTex", texture);
            eyeR.SetTexture("_MainTex", texture);
            texture = Resources.Load<Texture>(DressupTemplate.Tem(blushKey).ResName);
            blushL.SetTexture("_MainTex", texture);
            blushR.SetTexture("_MainTex", texture);
        }
    }
}
