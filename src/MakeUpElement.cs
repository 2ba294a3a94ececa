/*
 * Holds one makeup element's object and its painted and suit textures, with flags for whether it
 * is saved, painted or carries the suit effect.
 */
using Flower.ScrollDepth;
using UnityEngine;

public class MakeUpElement
{
    public GameObject target;               //化妆元素的GameObject

    public Texture2D saveItemTexture;       //用于保存玩家的涂抹痕迹
    public Texture2D saveSuitTexture;       //用于保存玩家的套装效果获得的涂抹痕迹

    public Texture mainTexture;            //用于保存该化妆元素的固有效果,例口红的固有效果

    public bool isSaved;                    //此化妆元素是否已经保存,此化妆元素是否会参与面具的生成
    public bool isPainted;                  //是否拥有玩家的涂抹效果
    public bool isSuit;                     //该化妆元素是否拥有此套装的效果

    public MakeUpElement(GameObject oj, Texture2D texture)
    {
        target = oj;
        saveItemTexture = texture;
        isSaved = false;
    }

    /// <summary>
    /// Reads _MainTex from the renderer's material and allocates blank item and suit textures of
    /// the same size. The other constructor only stores the given texture.
    /// </summary>
    public MakeUpElement(GameObject oj)
    {
        target = oj;
        Texture tex = target.GetComponent<Renderer>().material.GetTexture("_MainTex");        
        mainTexture = tex; 
        saveItemTexture = new Texture2D(tex.width, tex.height);
        saveSuitTexture = new Texture2D(tex.width, tex.height);
        isSaved = false;
        isPainted = false;
        isSuit = false;
    }
}
