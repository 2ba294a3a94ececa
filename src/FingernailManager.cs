/*
 * Sets up the nail meshes on two dog hand models and creates a wrapper for each nail that gets
 * painted. Init must run first. It finds four nail roots on each hand and renames them A_1 to A_8.
 * It also gives each root's five shape objects two XMCanvas components, hides them, and records
 * the roots' nail and broken-nail objects in two static lists. ShowFinger then finds a root by its
 * A_ name, shows one shape and wraps it in a FingernailElement. All of this state lives in static
 * fields that every caller shares.
 */
using UnityEngine;
using System.Collections.Generic;
using Entities;
using Enums;
using System;

/// <summary>
/// Holds one visible nail shape together with its two paint canvases, its third renderer material,
/// a nearby ring anchor, and blank textures sized to each canvas's main texture.
/// </summary>
public class FingernailElement
{
    public GameObject ShapeObject;
    public XMCanvas FingerCanvas;
    public XMCanvas TextureCanvas;

    public Material FingerChartlet;

    public GameObject RingBindObject;
    public GameObject ParticleObject;

    public FingernailManager.E_FingernailType FingerType;
    public FingernailManager.E_FingernailShape FingerShape;

    public Texture2D saveTexture;
    public bool isSaved;

    public Texture2D saveTexture_tex;
    public bool isSaved_tex;

    public bool isDirty;

    public string CurWearRing;

    public FingernailElement(GameObject oj, FingernailManager.E_FingernailType type, FingernailManager.E_FingernailShape shape, GameObject particleObj)
    {
        ShapeObject = oj;

        // Component order matters here. Init adds the nail canvas before the texture canvas, so
        // index 0 is the nail layer and index 1 is the texture layer, each paired with the
        // renderer material at the same index.
        FingerCanvas = ShapeObject.GetComponents<XMCanvas>()[0];
        FingerCanvas.CanvasMaterial = ShapeObject.GetComponent<Renderer>().materials[0];
        TextureCanvas = ShapeObject.GetComponents<XMCanvas>()[1];
        TextureCanvas.CanvasMaterial = ShapeObject.GetComponent<Renderer>().materials[1];
        FingerChartlet = ShapeObject.GetComponent<Renderer>().materials[2];

        FingerType = type;
        FingerShape = shape;

        ParticleObject = particleObj;

        string ss = oj.transform.parent.parent.name;
        // The grandparent's name is read as prefix_number. For example, a grandparent named A_3
        // gives 3 + 1 = 4, so the anchor searched for is location_ring_04 under the
        // great-grandparent.
        int num = int.Parse(ss.Split('_')[1]) + 1;

        string st = "location_ring_0" + num;
        RingBindObject = WJUtils.FindGameObjectByName(oj.transform.parent.parent.parent.gameObject, st);
        Texture fingerTex = FingerCanvas.CanvasMaterial.GetTexture("_MainTex");
        saveTexture = new Texture2D(fingerTex.width, fingerTex.height);

        Texture texTex = TextureCanvas.CanvasMaterial.GetTexture("_MainTex");
        saveTexture_tex = new Texture2D(texTex.width, texTex.height);
    }
}

public class FingernailManager
{
    public enum E_FingernailType
    {
        eFinger1 = 0,
        eFinger2,
        eFinger3,
        eFinger4,
        eFinger5,
        eFinger6,
        eFinger7,
        eFinger8,
        Count
    }

    public enum E_FingernailShape
    {
        eShape1 = 0,
        eShape2,
        eShape3,
        eShape4,
        eShape5,
        Count
    }

    /// <summary>
    /// Set by Init. ShowFinger and RefreshMeshCollider both search beneath this object.
    /// </summary>
    public static GameObject mFingerRoot = null;

    /// <summary>
    /// Init rebuilds both lists with eight entries, left hand first, so index i matches the root
    /// renamed A_(i+1).
    /// </summary>
    public static List<GameObject> brokenNailList = new List<GameObject>();
    public static List<GameObject> fingerRootList = new List<GameObject>();

    public static void Init(GameObject root)
    {
        mFingerRoot = root;
        GameObject DogHand_L = WJUtils.FindGameObjectByName(mFingerRoot, "CH_DogHands_01");
        GameObject DogHand_R = WJUtils.FindGameObjectByName(mFingerRoot, "CH_DogHands_02");

        brokenNailList = new List<GameObject>();
        fingerRootList = new List<GameObject>();

        for (int i = 1; i < 5; i++)
        {
            //DogHand_L
            string s1 = "location_Dognail_0" + i;
            GameObject DogNailRoot = WJUtils.FindGameObjectByNameInAllChildren(DogHand_L, s1);

            fingerRootList.Add(WJUtils.FindGameObjectByName(DogNailRoot, "CH_DogNail"));

            for (int index = 0; index < 5; index++)
            {
                string st = "CH_DogNail_0" + (index + 1);
                GameObject go = WJUtils.FindGameObjectByNameInAllChildren(DogNailRoot, st);

                // The nail canvas must be added before the texture canvas, because GetComponent
                // and GetComponents indexing elsewhere rely on that order.
                XMCanvas xmc2 = go.AddComponent<XMCanvas>();
                xmc2.NailSetDefaultCanvasMaterial();

                XMCanvas xmc = go.AddComponent<XMCanvas>();
                xmc.TextureSetDefaultCanvasMaterial();

                go.SetActive(false);
            }

            // The left hand uses A_1 to A_4 and the right hand continues at A_5, so ShowFinger can
            // map all eight types to distinct names.
            DogNailRoot.name = "A_" + i;

            GameObject brokenNail = WJUtils.FindGameObjectByNameInAllChildren(DogNailRoot, "CH_DogNailbroken");
            brokenNailList.Add(brokenNail);
            MeshCollider mc = brokenNail.AddComponent<MeshCollider>();
        }

        for (int i = 1; i < 5; i++)
        {
            string s2 = "location_Dognail_0" + i;
            GameObject DogNailRoot = WJUtils.FindGameObjectByNameInAllChildren(DogHand_R, s2);
            fingerRootList.Add(WJUtils.FindGameObjectByName(DogNailRoot, "CH_DogNail"));
            //DogHand_R
            for (int index = 0; index < 5; index++)
            {
                string st = "CH_DogNail_0" + (index + 1);
                GameObject go = WJUtils.FindGameObjectByNameInAllChildren(DogNailRoot, st);

                XMCanvas xmc2 = go.AddComponent<XMCanvas>();
                xmc2.NailSetDefaultCanvasMaterial();

                XMCanvas xmc = go.AddComponent<XMCanvas>();
                xmc.TextureSetDefaultCanvasMaterial();

                go.SetActive(false);
            }
            DogNailRoot.name = "A_" + (i + 4);
            GameObject brokenNail = WJUtils.FindGameObjectByNameInAllChildren(DogNailRoot, "CH_DogNailbroken");
            brokenNailList.Add(brokenNail);
            MeshCollider mc = brokenNail.AddComponent<MeshCollider>();
        }
    }

    public static FingernailElement ShowFinger(E_FingernailType type, E_FingernailShape shape)
    {
        FingernailElement fe = null;
        // Enum values start at zero while names start at one. For example, eFinger3 (2) selects
        // A_3 and eShape2 (1) shows CH_DogNail_02.
        int handIndex = (int)type + 1;
        int fingerIndex = (int)shape + 1;

        GameObject hand = mFingerRoot;
        GameObject fingerRoot = WJUtils.FindGameObjectByNameInAllChildren(hand, "A_" + handIndex);
        GameObject particle = fingerRoot;
        for (int i = 0; i < 5; i++)
        {
            string st = "CH_DogNail_0" + (i + 1);
            GameObject fingerObj = WJUtils.FindGameObjectByNameInAllChildren(fingerRoot, st);

            if (i + 1 == fingerIndex)
            {
                fingerObj.SetActive(true);
                // GetComponent returns the first XMCanvas, which is the nail canvas, and resets it
                // before the element binds it.
                fingerObj.GetComponent<XMCanvas>().NailSetDefaultCanvasMaterial();

                fe = new FingernailElement(fingerObj, type, shape, particle);
            }
            else
            {
                fingerObj.SetActive(false);
            }
        }
        // Returns null if no shape matches, as happens with E_FingernailShape.Count.
        return fe;
    }

    public static void RefreshMeshCollider()
    {
        GameObject go = WJUtils.FindGameObjectByName(mFingerRoot, "P003_Hand");
        for (int i = 0; i < 8; i++)
        {
            GameObject handObj = WJUtils.FindGameObjectByName(go, "A_" + (i + 1));
            for (int j = 0; j < 5; j++)
            {
                GameObject shapeObj = WJUtils.FindGameObjectByName(handObj, "shape_0" + (j + 1));
                MeshCollider mc = shapeObj.GetComponent<MeshCollider>();

                SkinnedMeshRenderer smr = shapeObj.GetComponent<SkinnedMeshRenderer>();
                Mesh mesh = new Mesh();
                // Bakes the current deformed pose into a new Mesh on each call, so the collider
                // matches the pose at refresh time.
                smr.BakeMesh(mesh);
                mc.sharedMesh = mesh;
            }
        }
    }
}
