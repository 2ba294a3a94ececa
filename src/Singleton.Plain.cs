/*
 * Creates one instance of T when the type is first used, keeps it in a static field and returns it
 * from Instance; T must have a public parameterless constructor.
 */
using UnityEngine;





public class Singleton<T> where T : new()
{
    protected Singleton() { }
    private static T instance = new T();
    public static T Instance
    {
        get
        {
            return instance;
        }
    }
}
