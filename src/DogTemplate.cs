using System;
using System.Text;
using System.Collections.Generic;

public class DogTemplate
{
    public string key;
    public string Icon;
    public string PrefabPathName;
    public string LockType;
    public bool IsLocked;
    public bool CanGetFree;
    public int Costed;

    /// <summary>
    /// Joins the keys as "k1:k2:" and returns every entry whose key plus ":" starts with that
    /// prefix. With no keys the prefix is empty, so all entries are returned. A null key throws on
    /// ToString.
    /// </summary>
    static public List<DogTemplate> Lis( params object[] keys )
    {
        Dic();
        string tFlag = string.Empty;
        foreach(object k in keys)
        {
            // The trailing ":" makes matching stop at whole segments. For example, "100:" does not
            // match key "1001:", but "1001:" does.
            tFlag += k.ToString() + ":";
        }
        List<DogTemplate> tRet = new List<DogTemplate>();
        foreach( var v in msData )
        {
            if ( ( ( (string)v.Key ).ToString() + ":" ).StartsWith( tFlag ) )
            { tRet.Add( v.Value ); }
        }
        return tRet;
    }

    /// <summary>
    /// Fills the shared table on the first call only and returns the same dictionary on every call
    /// after that.
    /// </summary>
    static public Dictionary<string, DogTemplate> Dic()
    {
        if (msIsInit)
        { return msData; }
        // The flag is set before filling, so calls after this one skip straight to the return.
        msIsInit = true;
        DogTemplate temBean;
        temBean = new DogTemplate();
        temBean.key = "1001";
        temBean.Icon = "PonyIcon_01";
        temBean.PrefabPathName = "Entities/Characters/Prefab/Main/CH_01";
        temBean.LockType = string.Empty;
        temBean.IsLocked = false;
        temBean.CanGetFree = false;
        temBean.Costed = 0;
        msData.Add(temBean.key, temBean);

        temBean = new DogTemplate();
        temBean.key = "1002";
        temBean.Icon = "PonyIcon_02";
        temBean.PrefabPathName = "Entities/Characters/Prefab/Main/CH_02";
        temBean.LockType = string.Empty;
        temBean.IsLocked = false;
        temBean.CanGetFree = false;
        temBean.Costed = 0;
        msData.Add(temBean.key, temBean);

        temBean = new DogTemplate();
        temBean.key = "1003";
        temBean.Icon = "PonyIcon_03";
        temBean.PrefabPathName = "Entities/Characters/Prefab/Main/CH_03";
        temBean.LockType = string.Empty;
        temBean.IsLocked = false;
        temBean.CanGetFree = false;
        temBean.Costed = 0;
        msData.Add(temBean.key, temBean);

        temBean = new DogTemplate();
        temBean.key = "1004";
        temBean.Icon = "PonyIcon_04";
        temBean.PrefabPathName = "Entities/Characters/Prefab/Main/CH_04";
        temBean.LockType = string.Empty;
        temBean.IsLocked = false;
        temBean.CanGetFree = false;
        temBean.Costed = 0;
        msData.Add(temBean.key, temBean);

        return msData;
    }

    /// <summary>
    /// Builds the exact lookup id by joining the keys with ":". For example, Tem(1001) looks up
    /// "1001", while Tem(10, 1) looks up "10:1" and returns null.
    /// </summary>
    static public DogTemplate Tem(params object[] keys)
    {
        Dic();
        // At least one key is required, because an empty array throws here.
        StringBuilder tIdStr = new StringBuilder(keys[0].ToString());
        if (keys.Length>1)
        {
            for (int z = 1; z <= (keys.Length - 1);z++)
            {
                tIdStr.Append(":").Append(keys[z].ToString());
            }
        }
        DogTemplate tTarget = null;
        if (msData.TryGetValue(tIdStr.ToString(), out tTarget))
        {
            return tTarget;
        }
        return null;
    }

    /// <summary>
    /// A static cache shared by Lis, Dic and Tem. It is keyed by each template's key field, so a
    /// duplicate key would make Add throw.
    /// </summary>
    static protected Dictionary<string, DogTemplate> msData = new Dictionary<string, DogTemplate>();
    static protected bool msIsInit = false;

}
