/*
 * Spawns this scene's Dog from the MainSceneDogTemplate entry for a numeric key and places it at a
 * marker's local position and rotation. The overrides only call the base.
 */
using UnityEngine;
using DG.Tweening;

public class P002Dog : Dog
{
    #region Constructor
    /// <summary>
    /// 工厂方法生成本控件
    /// <param name="index"></param>
    /// <param name="root"></param>
    /// <param name="pos"></param>
    /// </summary>
    public new static P002Dog Generate(string index, GameObject root, GameObject pos)
    {
        // An empty key returns null; a key that is not numeric makes int.Parse throw.
        if (index == string.Empty)
        {
            return null;
        }
        P002Dog ret = null;
        MainSceneDogTemplate mainSceneDogTransformConfig = MainSceneDogTemplate.Tem(int.Parse(index));
        GameObject catObj = WJUtils.InstantiatePrefab(mainSceneDogTransformConfig.PrefabPathName, root);
        ret = catObj.AddComponent<P002Dog>();
        ret.mRoleKey = mainSceneDogTransformConfig.DogKey;
        ret.name = index;
        ret.mDogIndexKey = int.Parse(index);
        // Local values are copied, so the dog lines up with pos only if root and pos's parent
        // share the same space.
        ret.transform.localPosition = pos.transform.localPosition;
        ret.transform.localRotation = pos.transform.localRotation;

        Debug.Log("Generate Dog: " + ret.name + " " + ret.mDogIndexKey);
        return ret;
    }
    #endregion

    #region Override
    protected override void SuperAwake()
    {
        base.SuperAwake();
    }

    protected override void SuperStart()
    {
        base.SuperStart();
    }
    #endregion
}
