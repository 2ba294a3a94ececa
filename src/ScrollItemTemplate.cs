/// <summary>
/// 模板类主要用于加载配置文件中的数据
/// </summary>
public partial class ScrollItemTemplate
{
    public string key;

    public string Type;//道具类型

    public bool CanDrag;//是否可以拖拽

    public bool IsPaintbrush; //工具类型中用到

    public string Icon; //组图片

    public string IconDrag; //拖拽时候的图片

    public string Offset;//拖拽时候图片偏移量

    public string Collision;//拖拽时相机射线方向上能触及到什么


    public string CollisionIcon;//渲染碰撞时所使用的组图片


    public string DesignIcon;//添加物品的图标

    public string LockType;//条目的类型的 解锁类型--老版本（锁定类型）

    public bool IsLocked_cn;//老版本--当前物品是否已被锁定

    public bool CanGetFree_cn;//老版本--物品可以免费获取

    public bool IsLocked;//新版--物品当前处于锁定状态

    public bool CanGetFree;//新版--物品可以免费获取

    public int Costed;//解锁所需要的金币数量
    public string LevelCondition;//等级解锁条件



    public ScrollItemTemplate() { }


    //根据key来获取List
    public static System.Collections.Generic.List<ScrollItemTemplate> Lis(params object[] keys)
    {
        // Dic() is called before msData is read.
        Dic();

        string key = string.Empty;

        foreach (object k in keys)
        {
            // Each key part gets a trailing colon, so keys (3, 1) give "3:1:"; with no keys the
            // prefix stays empty and every entry matches.
            key += k.ToString() + ":";
        }

        System.Collections.Generic.List<ScrollItemTemplate> list = new System.Collections.Generic.List<ScrollItemTemplate>();

        foreach (var pair in msData)
        {
            // Appending ':' to the stored key makes matching stop at whole segments: "3:1" and
            // "3:1:5" match "3:1:", but "3:10" does not.
            if ((pair.Key.ToString() + ":").StartsWith(key))
            {
                list.Add(pair.Value);
            }
        }
        // Entries come back in msData's enumeration order; no match gives an empty list.
        return list;
    }
}
