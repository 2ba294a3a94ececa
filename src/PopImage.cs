/*
 * Runs a two-slot image slideshow for a store page. InitImage picks a texture name prefix from the
 * store type and loads the first two of three textures into the Left and Right UITextures. Each
 * side is revealed, starts its Animator and then swaps its texture on a repeating timer; the right
 * side starts 1.9665 s after the left.
 */
using UnityEngine;

public class PopImage : MonoBehaviour
{
    protected Transform mLeftImage;
    protected Transform mRightImage;
    protected Store.StoreType mStoreType;
    protected string[] mImageArray;
    protected string mSence = string.Empty;
    /// <summary>
    /// ChangeLeft and ChangeRight share this index, so each swap moves the sequence on for both
    /// sides. Starting at 2 means the first swap loads the third image, and the index then cycles
    /// 0, 1, 2.
    /// </summary>
    protected int mIndex = 2;

    void Awake()
    {
        mLeftImage = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Left").transform;
        mRightImage = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Right").transform;
        // A near-zero alpha keeps both images hidden until their start timers set alpha to 1.
        mLeftImage.GetComponent<UITexture>().alpha = 0.01f;
        mRightImage.GetComponent<UITexture>().alpha = 0.01f;
    }

    public void InitImage( Store.StoreType storeType)
    {
        mStoreType = storeType;
        Init();
    }

    /// <summary>
    /// 更换图片
    /// </summary>
    /// <param name="imageName"></param>
    /// <param name="Left"></param>
    protected void ChangeImage(string imageName, bool Left)
    {
        if(Left) {
            mLeftImage.GetComponent<UITexture>().mainTexture = Resources.Load<Texture>("Entities/Item/Texture/" + imageName);
            mLeftImage.GetComponent<UITexture>().MakePixelPerfect();
        }
        else {
            mRightImage.GetComponent<UITexture>().mainTexture = Resources.Load<Texture>("Entities/Item/Texture/" + imageName);
            mRightImage.GetComponent<UITexture>().MakePixelPerfect();
        }
    }

    protected void Init()
    {
        mImageArray = new string[3];
        // Only Spa and Nail set a prefix; any other store type keeps mSence's initial value.
        if(mStoreType == Store.StoreType.Spa) {
            mSence = "P002";
        }
        else if(mStoreType == Store.StoreType.Nail) {
            mSence = "P008";
        }

        // For Spa the names are P002_1, P002_2 and P002_3, loaded from Entities/Item/Texture/.
        mImageArray[0] = mSence + "_1";
        mImageArray[1] = mSence + "_2";
        mImageArray[2] = mSence + "_3";
        ChangeImage(mImageArray[0], true);
        ChangeImage(mImageArray[1], false);
        Invoke("StartPlayLeft", 0.5f);
        Invoke("StartPlayRight", 0.5f + 1.9665f);
    }

    protected void StartPlayLeft()
    {
        mLeftImage.GetComponent<UITexture>().alpha = 1;
        mLeftImage.gameObject.GetComponent<Animator>().SetBool("Start", true);
        // The first swap comes 3.8 s after this side starts, then one every 3.933 s.
        InvokeRepeating("ChangeLeft", 3.8f, 3.933f);
    }

    protected void StartPlayRight()
    {
        mRightImage.GetComponent<UITexture>().alpha = 1;
        mRightImage.gameObject.GetComponent<Animator>().SetBool("Start", true);
        InvokeRepeating("ChangeRight", 3.8f, 3.933f);
    }

    protected void ChangeLeft()
    {
        ChangeImage(mImageArray[mIndex], true);
        mIndex = (mIndex + 1) % 3;
    }

    protected void ChangeRight()
    {
        ChangeImage(mImageArray[mIndex], false);
        mIndex = (mIndex + 1) % 3;
    }
}
