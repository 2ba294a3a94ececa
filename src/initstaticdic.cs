/******************************************/
//相关数值静态化处理 
/*****************************************/
using UnityEngine;
using System.Collections.Generic;

public class InitStaticDic : MonoBehaviour
{
    /// <summary>
    /// Set only by SetScrollItemplete, which replaces it with the result of
    /// ScrollItemTemplate.Dic() each time it is called.
    /// </summary>
    public static Dictionary<string, ScrollItemTemplate> mScrollItemTempleteDic = null;         // name2key 获取 key方式的对应
    public static Dictionary<string, string> mDressUpResetDic;
    public static Dictionary<string, string> mDMakeUpRecoverDic;

    /// <summary>
    /// 静态化 ScrollItemTemplate
    /// </summary>
    public static void SetScrollItemplete()
    {
        Debug.Log("<color=red>  设置ScrollItemTemplate</color>");
        mScrollItemTempleteDic = ScrollItemTemplate.Dic();
    }

    /// <summary>
    /// 静态化 DressUp重置
    /// </summary>
    public static void SetDressUpResetDic()
    {
        // Built once; later calls keep the existing dictionary. It maps the names of
        // Dog.E_DressUpType values 0 to 4 to string.Empty.
        if(mDressUpResetDic == null) {
            mDressUpResetDic = new Dictionary<string, string>();
            for(int i = 0; i <= 4; ++i) {
                Dog.E_DressUpType r = (Dog.E_DressUpType)i;
                mDressUpResetDic.Add(r.ToString(), string.Empty);
            }
        }
    }

    /// <summary>
    /// 静态化 Makeup重置
    /// </summary>
    public static void SetMakeUpCoverDic()
    {
        // Built once in the same way for E_DressUpType values 7 to 12, giving six entries. Values
        // 5 and 6 are in neither dictionary.
        if(mDMakeUpRecoverDic == null) {
            mDMakeUpRecoverDic = new Dictionary<string, string>();
            for(int i = 7; i <= 12; ++i) {
                mDMakeUpRecoverDic.Add(((Dog.E_DressUpType)i).ToString(), string.Empty);
            }
        }
    }
}
