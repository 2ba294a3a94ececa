// Stand-in for the maker's WJ framework: the application object, auto-destroy, the common delegates and the WJ.Util namespace.
using UnityEngine;

namespace WJ.Util
{
    // src imports this namespace without using a type of it; a namespace exists only with a type in it.
    internal static class NamespacePlaceholder
    {
    }
}

public delegate void ED_Void();
public delegate void ED_Void_F(float value);
public delegate void ED_Void_I(int value);

/// <summary>
/// The application object: created on first use and kept across scene loads.
/// </summary>
public class WJApplication : MonoBehaviour
{
    private static WJApplication sInstance;

    public static WJApplication AppInstance
    {
        get
        {
            if (!sInstance)
            {
                GameObject go = new GameObject();
                go.name = "WJApplication";
                DontDestroyOnLoad(go);
                sInstance = go.AddComponent<WJApplication>();
            }
            return sInstance;
        }
    }
}

/// <summary>
/// Destroys its GameObject Delay seconds after it starts.
/// </summary>
public class WJAutoDestroy : MonoBehaviour
{
    public float Delay;

    void Start()
    {
        Destroy(gameObject, Delay);
    }
}
