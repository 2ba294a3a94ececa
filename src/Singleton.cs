/*
 * Four lazily created per-type static instances that differ only in where the component comes
 * from. The component is attached to the WJApplication.AppInstance object, added to a fresh empty
 * GameObject, or found in the loaded scene. Unity reports a destroyed component as equal to null,
 * so the next access after destruction creates or searches again.
 */
using UnityEngine;

public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    private static T sInstance;

    public static T Instance
    {
        get 
        {
            if (sInstance == null)
            {
                sInstance = WJApplication.AppInstance.gameObject.AddComponent<T>();
            }
            return sInstance;
        }
    }
}
public class CustomSingleton<T> : MonoBehaviour where T : CustomSingleton<T>
{
    private static T sInstance;

    public static T Instance
    {
        get
        {
            if (sInstance == null)
            {
                GameObject obj = new GameObject();
                sInstance = obj.AddComponent<T>();
            }
            return sInstance;
        }
    }
}

public class PrefabSingleton<T> : MonoBehaviour where T : PrefabSingleton<T>
{
    private static T sInstance;

    public static T Instance
    {
        get
        {
            if (sInstance == null)
            {
				sInstance = FindObjectOfType<T>();
            }

            // When the scene has no such object, an error is logged and null is returned.
            if (!sInstance)
            {
                Debug.LogError("No Instance");
            }
            return sInstance;
        }
    }
}
public class ActivatorSingleton<T> : MonoBehaviour where T : ActivatorSingleton<T>
{
    private static T sInstance;

    public static T Instance
    {
        get
        {
            if (sInstance == null)
            {
                sInstance = new GameObject().AddComponent<T>();
            }
            return sInstance;
        }
    }
}
